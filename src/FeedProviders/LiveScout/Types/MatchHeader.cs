using System;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveScout.Types
{
    /// <summary>
    /// Whether a match update holds the whole match or only what changed
    /// </summary>
    public enum ScoutFeedType
    {
        /// <summary>The whole match</summary>
        FULL,
        /// <summary>Only what changed since the last update</summary>
        DELTA
    }

    /// <summary>
    /// The attributes of a match message (a value the message did not give is null)
    /// </summary>
    [Serializable]
    public class MatchHeader
    {
        internal MatchHeader()
        { }

        /// <summary>The match id</summary>
        public long MatchId { get; internal set; }
        /// <summary>The match id of an external source</summary>
        public string ExtMatchId { get; internal set; }
        /// <summary>The source's id</summary>
        public string SourceId { get; internal set; }
        /// <summary>Whether the update holds the whole match or only changes</summary>
        public ScoutFeedType? FeedType { get; internal set; }
        /// <summary>The start of the match (UTC)</summary>
        public DateTime? Start { get; internal set; }
        /// <summary>The server's time of the message (UTC)</summary>
        public DateTime? ServerTime { get; internal set; }
        /// <summary>The match clock, e.g. "45:00"</summary>
        public string MatchTime { get; internal set; }
        /// <summary>The teams' ids and names</summary>
        public HomeAway<IdNameTuple> Teams { get; internal set; }
        /// <summary>The teams' abbreviations</summary>
        public HomeAway<string> TeamAbbreviations { get; internal set; }
        /// <summary>The teams' names in natural order</summary>
        public HomeAway<string> TeamNaturalNames { get; internal set; }
        /// <summary>The teams' divisions</summary>
        public HomeAway<string> TeamDivisions { get; internal set; }
        /// <summary>The teams' states (home and away state)</summary>
        public HomeAway<string> TeamStates { get; internal set; }
        /// <summary>The ids of the teams' sub-teams</summary>
        public HomeAway<int?> SubTeamIds { get; internal set; }
        /// <summary>Whether bets are accepted (betstatus started)</summary>
        public bool? BetStarted { get; internal set; }
        /// <summary>Whether the client booked the match</summary>
        public bool? Booked { get; internal set; }
        /// <summary>Whether the match is active</summary>
        public bool? Active { get; internal set; }
        /// <summary>Whether the match is cancelled</summary>
        public bool? IsCancelled { get; internal set; }
        /// <summary>Whether the match clock runs</summary>
        public bool? TimeRunning { get; internal set; }
        /// <summary>Where the scout covers the match from</summary>
        public CoveredFromType? CoveredFrom { get; internal set; }
        /// <summary>The coverage status id</summary>
        public int? CoverageStatusId { get; internal set; }
        /// <summary>The scout's connection status</summary>
        public int? ConnectionStatus { get; internal set; }
        /// <summary>The dc flag</summary>
        public int? Dc { get; internal set; }
        /// <summary>The scout's device</summary>
        public int? Device { get; internal set; }
        /// <summary>The var flag</summary>
        public int? Var { get; internal set; }
        /// <summary>The sport id</summary>
        public int? SportId { get; internal set; }
        /// <summary>The sex of the players</summary>
        public int? Sex { get; internal set; }
        /// <summary>The distance</summary>
        public int? Distance { get; internal set; }
        /// <summary>Extra information code</summary>
        public int? ExtraInfo { get; internal set; }
        /// <summary>The team that served first</summary>
        public Team? FirstServe { get; internal set; }
        /// <summary>The team that served first in the tie-break</summary>
        public Team? FirstServeTieBreak { get; internal set; }
        /// <summary>The team that served first in the golden set</summary>
        public Team? FirstServeGoldenSet { get; internal set; }
        /// <summary>The team that won the jump ball</summary>
        public Team? WonJumpBall { get; internal set; }
        /// <summary>The number of sets</summary>
        public int? NumberOfSets { get; internal set; }
        /// <summary>The set limit</summary>
        public int? SetLimit { get; internal set; }
        /// <summary>Whether the last set has a tie-break (1) or not (0)</summary>
        public int? TieBreakLastSet { get; internal set; }
        /// <summary>Whether the match is part of a team match</summary>
        public bool? TeamMatch { get; internal set; }
        /// <summary>The id of the team match</summary>
        public long? TeamMatchId { get; internal set; }
        /// <summary>The classification of a beach volleyball match (men, women, mixed)</summary>
        public string VbpClassification { get; internal set; }
        /// <summary>The venue</summary>
        public string Venue { get; internal set; }
        /// <summary>The region</summary>
        public string Region { get; internal set; }

        /// <summary>
        /// Gives the match id, teams, start and feed type
        /// </summary>
        public override string ToString()
        {
            try
            {
                return new ToStringBuilder<MatchHeader>(this)
                    .Append(m => m.MatchId)
                    .Append(m => m.FeedType)
                    .Append(m => m.Start)
                    .Append(m => m.Teams)
                    .Append(m => m.MatchTime)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
