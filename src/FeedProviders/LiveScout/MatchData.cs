/*
 * Carries only the match id of a matchdata message. The factory fills MatchId, EventId hands it on
 * as the entity's event id, and the priority is LOW. ToString lists the id and the base text, and
 * turns any exception into a fixed error string.
 */
using System;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    /// <summary>
    /// Data about a match sent outside its match updates
    /// </summary>
    [Serializable]
    public class MatchData : ScoutEntityBase
    {
        internal MatchData()
        { }

        /// <summary>The match</summary>
        public long MatchId { get; internal set; }

        protected internal override long? EventId => MatchId;

        protected internal override Priority Priority => Priority.LOW;

        /// <summary>
        /// Gives the match
        /// </summary>
        public override string ToString()
        {
            try
            {
                return new ToStringBuilder<MatchData>(this)
                    .Append(m => m.MatchId)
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
