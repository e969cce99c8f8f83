using System;
using System.Collections.Generic;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    /// <summary>
    /// The line-ups of a match: players, managers and team officials
    /// </summary>
    [Serializable]
    public class Lineups : ScoutEntityBase
    {
        internal Lineups()
        { }

        /// <summary>The match</summary>
        public long MatchId { get; internal set; }
        /// <summary>The players of both teams</summary>
        public List<Player> Players { get; internal set; }
        /// <summary>The managers of both teams</summary>
        public List<Manager> Managers { get; internal set; }
        /// <summary>The officials of both teams</summary>
        public List<TeamOffical> TeamOfficials { get; internal set; }

        protected internal override long? EventId => MatchId;

        protected internal override Priority Priority => Priority.LOW;

        /// <summary>
        /// Gives the match and its people
        /// </summary>
        public override string ToString()
        {
            try
            {
                return new ToStringBuilder<Lineups>(this)
                    .Append(m => m.MatchId)
                    .Append(m => m.Players)
                    .Append(m => m.Managers)
                    .Append(m => m.TeamOfficials)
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
