using System;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    /// <summary>
    /// The server's reply to a match booking
    /// </summary>
    [Serializable]
    public class MatchBooking : ScoutEntityBase
    {
        internal MatchBooking()
        { }

        /// <summary>The booked match</summary>
        public long MatchId { get; internal set; }
        /// <summary>Whether the booking succeeded (result "valid")</summary>
        public bool IsValid { get; internal set; }
        /// <summary>The server's explanation, if any</summary>
        public string Message { get; internal set; }

        protected internal override long? EventId => MatchId;

        protected internal override Priority Priority => Priority.LOW;

        /// <summary>
        /// Gives the match, result and message
        /// </summary>
        public override string ToString()
        {
            try
            {
                return new ToStringBuilder<MatchBooking>(this)
                    .Append(m => m.MatchId)
                    .Append(m => m.IsValid)
                    .Append(m => m.Message)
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
