using System;
using Renlavan.SDK.Common;
using Renlavan.SDK.FeedProviders.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds
{
    /// <summary>
    /// The state of one match as a LiveOdds message gives it (scores, clock, sport specific counters)
    /// </summary>
    [Serializable]
    public class MatchHeader : EventHeader
    {
        /// <summary>
        /// Gets a value indicating whether the match is traded automatically, or null if not given
        /// </summary>
        public bool? AutoTraded { get; internal set; }

        /// <summary>
        /// Gets the balls (baseball), or null if not given
        /// </summary>
        public int? Balls { get; internal set; }

        /// <summary>
        /// Gets the occupied bases (baseball)
        /// </summary>
        public string Bases { get; internal set; }

        /// <summary>
        /// Gets the current batters of each team (baseball)
        /// </summary>
        public HomeAway<int?> Batter { get; internal set; }

        /// <summary>
        /// Gets why betting was stopped, or null if not given
        /// </summary>
        public BetStopReason BetStopReason { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the match is booked, or null if not given
        /// </summary>
        public bool? Booked { get; internal set; }

        /// <summary>
        /// Gets the cleared score
        /// </summary>
        public string ClearedScore { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the match clock is stopped, or null if not given
        /// </summary>
        public bool? ClockStopped { get; internal set; }

        /// <summary>
        /// Gets the corners of each team
        /// </summary>
        public HomeAway<int?> Corners { get; internal set; }

        /// <summary>
        /// Gets the current CT team (wire 1 = home, 2 = away), or null if not given or another value
        /// </summary>
        public Team? CurrentCtTeam { get; internal set; }

        /// <summary>
        /// Gets the current end (bowls, curling), or null if not given
        /// </summary>
        public int? CurrentEnd { get; internal set; }

        /// <summary>
        /// Gets the current delivery (cricket), or null if not given
        /// </summary>
        public int? Delivery { get; internal set; }

        /// <summary>
        /// Gets the dismissals of each team (cricket), or null if not given
        /// </summary>
        public HomeAway<int?> Dismissals { get; internal set; }

        /// <summary>
        /// Gets the early bet status, or null if not given
        /// </summary>
        public OddsMatchEarlyBetStatus? EarlyBetStatus { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the expedite rule is on, or null if not given
        /// </summary>
        public bool? Expedite { get; internal set; }

        /// <summary>
        /// Gets the score of the current game (tennis)
        /// </summary>
        public string GameScore { get; internal set; }

        /// <summary>
        /// Gets the current innings (cricket), or null if not given
        /// </summary>
        public int? Innings { get; internal set; }

        /// <summary>
        /// Gets the leg score (darts)
        /// </summary>
        public string LegScore { get; internal set; }

        /// <summary>
        /// Gets the match time, or null if not given
        /// </summary>
        public long? MatchTime { get; internal set; }

        /// <summary>
        /// Gets the extended match time
        /// </summary>
        public string MatchTimeExtended { get; internal set; }

        /// <summary>
        /// Gets the free text messages of the match, or null if there are none
        /// </summary>
        public string[] Message { get; internal set; }

        /// <summary>
        /// Gets the outs (baseball), or null if not given
        /// </summary>
        public int? Outs { get; internal set; }

        /// <summary>
        /// Gets the current over (cricket), or null if not given
        /// </summary>
        public int? Over { get; internal set; }

        /// <summary>
        /// Gets the penalty runs of each team (cricket), or null if not given
        /// </summary>
        public HomeAway<int?> PenaltyRuns { get; internal set; }

        /// <summary>
        /// Gets the position, or null if not given
        /// </summary>
        public int? Position { get; internal set; }

        /// <summary>
        /// Gets the team in possession (NONE for neither, UNDEFINED for an unknown wire value), or null if not given
        /// </summary>
        public Team? Possession { get; internal set; }

        /// <summary>
        /// Gets the red cards of each team
        /// </summary>
        public HomeAway<int?> RedCards { get; internal set; }

        /// <summary>
        /// Gets the remaining bowls of each team (bowls)
        /// </summary>
        public HomeAway<int?> RemainingBowls { get; internal set; }

        /// <summary>
        /// Gets the remaining reds (snooker), or null if not given
        /// </summary>
        public int? RemainingReds { get; internal set; }

        /// <summary>
        /// Gets the remaining time of the match
        /// </summary>
        public string RemainingTime { get; internal set; }

        /// <summary>
        /// Gets the remaining time of the period
        /// </summary>
        public string RemainingTimeInPeriod { get; internal set; }

        /// <summary>
        /// Gets the score
        /// </summary>
        public string Score { get; internal set; }

        /// <summary>
        /// Gets the server (tennis, volleyball), or null if not given
        /// </summary>
        public int? Server { get; internal set; }

        /// <summary>
        /// Gets the scores of the sets (periods) the feed sent, in order
        /// </summary>
        public string[] SetScores { get; internal set; }

        /// <summary>
        /// Gets the source id of the match
        /// </summary>
        public string SourceId { get; internal set; }

        /// <summary>
        /// Gets the status id, or null if not given
        /// </summary>
        public int? StatusId { get; internal set; }

        /// <summary>
        /// Gets the strikes (baseball), or null if not given
        /// </summary>
        public int? Strikes { get; internal set; }

        /// <summary>
        /// Gets the suspensions of each team
        /// </summary>
        public HomeAway<int?> Suspend { get; internal set; }

        /// <summary>
        /// Gets the throw (darts), or null if not given
        /// </summary>
        public int? Throw { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether a tie break is played, or null if not given
        /// </summary>
        public bool? TieBreak { get; internal set; }

        /// <summary>
        /// Gets the try, or null if not given
        /// </summary>
        public int? Try { get; internal set; }

        /// <summary>
        /// Gets the visit (darts), or null if not given
        /// </summary>
        public int? Visit { get; internal set; }

        /// <summary>
        /// Gets the yards, or null if not given
        /// </summary>
        public int? Yards { get; internal set; }

        /// <summary>
        /// Gets the yellow cards of each team
        /// </summary>
        public HomeAway<int?> YellowCards { get; internal set; }

        /// <summary>
        /// Gets the yellow-red cards of each team
        /// </summary>
        public HomeAway<int?> YellowRedCards { get; internal set; }
    }
}
