using System;

namespace NodaTime.Annotations
{
    /// <summary>
    /// This attribute is used on classes that are deeply immutable. They cannot be changed directly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    internal sealed class ImmutableAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImmutableAttribute"/> class.
        /// </summary>
        public ImmutableAttribute()
        {
        }
    }
}
