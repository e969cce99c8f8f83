using System;

namespace NodaTime.Annotations
{
    /// <summary>
    /// This attribute is used on classes that are the mutable equivalent of an immutable class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    internal sealed class MutableAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MutableAttribute"/> class.
        /// </summary>
        public MutableAttribute()
        {
        }
    }
}
