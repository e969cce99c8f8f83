using System;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.LiveScout.MessageProcessing
{
    /// <summary>
    /// The server stops sending a match
    /// </summary>
    [Serializable]
    public class MatchStop : ScoutEntityBase
    {
        internal MatchStop()
        { }

        /// <summary>The match</summary>
        public long MatchId { get; internal set; }
        /// <summary>Why the server stops</summary>
        public string Reason { get; internal set; }

        protected internal override long? EventId => MatchId;

        protected internal override Priority Priority => Priority.LOW;

        /// <summary>
        /// Gives the match and the reason
        /// </summary>
        public override string ToString()
        {
            try
            {
                return new ToStringBuilder<MatchStop>(this)
                    .Append(m => m.MatchId)
                    .Append(m => m.Reason)
                    .Append(base.ToString())
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
