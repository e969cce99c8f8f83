using System;

namespace Renlavan.SDK.Common
{
    /// <summary>
    /// Identifies a bet type by its type id and optional sub type; equal keys name the same bet type
    /// </summary>
    [Serializable]
    public class BetTypeKey : IEquatable<BetTypeKey>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BetTypeKey"/> class
        /// </summary>
        /// <param name="type_id">The bet type id (the wire typeid)</param>
        /// <param name="sub_type">The sub type, or null if the bet type has none</param>
        public BetTypeKey(int type_id, int? sub_type)
        {
            TypeId = type_id;
            SubType = sub_type;
        }

        /// <summary>
        /// Gets the bet type id (the wire typeid)
        /// </summary>
        public int TypeId { get; private set; }

        /// <summary>
        /// Gets the sub type, or null if the bet type has none
        /// </summary>
        public int? SubType { get; private set; }

        /// <summary>
        /// Determines whether the other key names the same bet type
        /// </summary>
        public bool Equals(BetTypeKey other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            return TypeId == other.TypeId && SubType == other.SubType;
        }

        /// <summary>
        /// Determines whether the object is a key naming the same bet type
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as BetTypeKey);
        }

        /// <summary>
        /// Gets a hash code built from the type id and the sub type
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return (TypeId * 397) ^ SubType.GetHashCode();
            }
        }

        /// <summary>
        /// Returns the key as "TypeId/SubType", e.g. "10/3" or "10/" without a sub type
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}/{1}", TypeId, SubType);
        }
    }
}
