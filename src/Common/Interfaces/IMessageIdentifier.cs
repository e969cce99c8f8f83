using System;

namespace Renlavan.SDK.Common.Interfaces
{
    /// <summary>
    /// Identifies one received message
    /// </summary>
    public interface IMessageIdentifier
    {
    }

    /// <summary>
    /// A message identifier backed by a GUID
    /// </summary>
    public class GuidIdentifier : IMessageIdentifier
    {
        /// <summary>
        /// Gets or sets the GUID
        /// </summary>
        public Guid Guid { get; set; }

        public override string ToString()
        {
            return Guid.ToString();
        }
    }
}
