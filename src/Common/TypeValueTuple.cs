using System;

namespace Renlavan.SDK.Common
{
    /// <summary>
    /// A value with the type that tells what it is
    /// </summary>
    [Serializable]
    public class TypeValueTuple
    {
        /// <summary>
        /// Gets the type of the value
        /// </summary>
        public string Type { get; internal set; }

        /// <summary>
        /// Gets the value
        /// </summary>
        public string Value { get; internal set; }
    }
}
