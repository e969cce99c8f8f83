using System;

namespace NodaTime.Annotations
{
    /// <summary>
    /// This attribute is designed to mark methods which are accessible
    /// from test code, even when those methods would not otherwise be considered part of
    /// the API which is exposed from the assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property)]
    internal class VisibleForTestingAttribute : Attribute
    {
        /// <summary>
        /// Takes no arguments. The attribute only marks a member and holds no data.
        /// </summary>
        public VisibleForTestingAttribute()
        {
        }
    }
}
