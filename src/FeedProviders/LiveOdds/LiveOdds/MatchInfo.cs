using System;
using System.Collections.Generic;
using Renlavan.SDK.FeedProviders.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds
{
    /// <summary>
    /// The meta data of a match: teams, sport, category, tournament, date and coverage
    /// </summary>
    [Serializable]
    public class MatchInfo
    {
        /// <summary>
        /// Gets the home team, or null if not given
        /// </summary>
        public IdNameTuple HomeTeam { get; internal set; }

        /// <summary>
        /// Gets the away team, or null if not given
        /// </summary>
        public IdNameTuple AwayTeam { get; internal set; }

        /// <summary>
        /// Gets the competitors of the home side, or null if there are none
        /// </summary>
        public List<IdNameTuple> HomeCompetitors { get; internal set; }

        /// <summary>
        /// Gets the competitors of the away side, or null if there are none
        /// </summary>
        public List<IdNameTuple> AwayCompetitors { get; internal set; }

        /// <summary>
        /// Gets the sport, or null if not given
        /// </summary>
        public IdNameTuple Sport { get; internal set; }

        /// <summary>
        /// Gets the season, or null if not given (Vfc)
        /// </summary>
        public IdNameTuple Season { get; internal set; }

        /// <summary>
        /// Gets the category, or null if not given
        /// </summary>
        public IdNameTuple Category { get; internal set; }

        /// <summary>
        /// Gets the tournament, or null if not given
        /// </summary>
        public IdNameTuple Tournament { get; internal set; }

        /// <summary>
        /// Gets the round, or null if not given
        /// </summary>
        public IdNameTuple Round { get; internal set; }

        /// <summary>
        /// Gets the start of the match (UTC)
        /// </summary>
        public DateTime DateOfMatch { get; internal set; }

        /// <summary>
        /// Gets the extra information items; empty if there are none
        /// </summary>
        public List<ExtraMatchInfo> ExtraInfo { get; internal set; }

        /// <summary>
        /// Gets the TV channels showing the match; empty if there are none
        /// </summary>
        public List<string> TvChannels { get; internal set; }

        /// <summary>
        /// Gets the streaming channels of the match; empty if there are none
        /// </summary>
        public List<IdNameTuple> StreamingChannels { get; internal set; }

        /// <summary>
        /// Gets the coverage types of the match; empty if there are none
        /// </summary>
        public List<IdNameTuple> CoverageInfo { get; internal set; }

        /// <summary>
        /// Gets where the match is covered from
        /// </summary>
        public CoveredFromType CoveredFrom { get; internal set; }

        /// <summary>
        /// Gets the BetPal data of the match, or null if not given
        /// </summary>
        public BetPal BetPal { get; internal set; }
    }
}
