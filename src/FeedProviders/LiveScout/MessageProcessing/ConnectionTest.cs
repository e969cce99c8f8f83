using System;
using Renlavan.SDK.Common;

namespace Renlavan.SDK.FeedProviders.LiveScout.MessageProcessing
{
    /// <summary>
    /// The server's connection test (keep-alive); the client gets no event for it
    /// </summary>
    [Serializable]
    public class ConnectionTest : ScoutEntityBase
    {
        internal ConnectionTest()
        { }

        protected internal override Priority Priority => Priority.LOW;
    }

    /// <summary>
    /// The connection to the server was opened (login accepted) or closed; queued so that the client
    /// gets the change on the message dispatcher's thread like every other event
    /// </summary>
    [Serializable]
    internal class ConnectionChange : ScoutEntityBase
    {
        /// <summary>True: opened, false: closed</summary>
        public bool Opened { get; set; }
        /// <summary>The local time of the change</summary>
        public DateTime LocalTimestamp { get; set; }

        protected internal override Priority Priority => Priority.LOW;
    }
}
