using System;
using System.Xml;
using Renlavan.SDK.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Base of every entity built from a LiveOdds message: the values of the message envelope
    /// </summary>
    [Serializable]
    public abstract class OddsEntityBase : EntityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OddsEntityBase"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization (the LiveOdds factories pass null)</param>
        protected OddsEntityBase(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }

        /// <summary>
        /// Gets the time the server stamped on the message (UTC)
        /// </summary>
        public DateTime Timestamp { get; internal set; }

        /// <summary>
        /// Gets the id of the virtual game the message belongs to (virtual feeds), or null
        /// </summary>
        public long? VirtualGameId { get; internal set; }

        /// <summary>
        /// Gets the version of the server that sent the message
        /// </summary>
        public string ServerVersion { get; internal set; }

        /// <summary>
        /// Gets the free text messages of the message; empty if there are none
        /// </summary>
        public string[] Messages { get; internal set; }

        /// <summary>
        /// Gets the status (kind) of the message
        /// </summary>
        public OddsStatus Status { get; internal set; }

        /// <summary>
        /// Gets the time value of the message, or null if it has none
        /// </summary>
        public long? Time { get; internal set; }

        /// <summary>
        /// Gets the request a reply answers, or null for an unsolicited message
        /// </summary>
        public OddsReplyType? ReplyType { get; internal set; }

        /// <summary>
        /// Gets the number of the request a reply answers (its request number), or null
        /// </summary>
        public long? ReplyNr { get; internal set; }

        /// <summary>
        /// Gets the kind of server that sent the message, or null if not given
        /// </summary>
        public OddsServerType? ServerType { get; internal set; }

        /// <summary>
        /// Gets the message number of the event, or null (only a message about exactly one event has one)
        /// </summary>
        public long? Msgnr { get; internal set; }
    }
}
