using System;

namespace Renlavan.SDK.Common.Interfaces
{
    /// <summary>
    /// A message identifier factory
    /// </summary>
    public static class MessageIdentifier
    {
        /// <summary>
        /// Creates the identifier.
        /// </summary>
        /// <returns>IMessageIdentifier.</returns>
        public static IMessageIdentifier CreateIdentifier()
        {
            // Each call returns a new GUID-backed identifier, so two identifiers created here are
            // never the same instance.
            return new GuidIdentifier { Guid = Guid.NewGuid() };
        }
    }
}
