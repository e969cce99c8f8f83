/*
 * Holds one snapshot of a match's scout state: per-side counters as HomeAway pairs, scores,
 * events, header, status, conditions and team details. Each property stays null or at its default
 * unless code in this assembly sets it. Deriving from ScoutEntityBase, it takes its EventId from
 * the MatchHeader match id and always reports low priority. ToString writes each appended property
 * in turn, then the base class text, and falls back to a fixed string if any step throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.Common;
using Renlavan.SDK.FeedProviders.Common.Enum;
using Renlavan.SDK.FeedProviders.Common.UtilityResolver;
using Renlavan.SDK.FeedProviders.LiveScout.Types;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    [Serializable]
    public class MatchUpdate : ScoutEntityBase
    {
        /// <summary>
        /// With an internal constructor, instances are built only inside this assembly, so outside
        /// callers receive them already filled.
        /// </summary>
        internal MatchUpdate()
        { }

        /// <summary>
        /// This and the other HomeAway&lt;int&gt; counters hold one int per side, home and away.
        /// </summary>
        public HomeAway<int> Attacks { get; internal set; }

        public HomeAway<int> BlackCards { get; internal set; }

        public Behinds Behinds { get; internal set; }

        public IdNameTuple Category { get; internal set; }

        public HomeAway<int> Corners { get; internal set; }
        public Court Court { get; internal set; }

        public SubTeam SubTeam { get; internal set; }

        public HomeAway<int> DangerousAttacks { get; internal set; }
        public HomeAway<int> DirectFoulsPeriod { get; internal set; }
        public HomeAway<int> DirectFreeKicks { get; internal set; }

        public List<ScoutEvent> Events { get; internal set; }

        public HomeAway<int> FreeKicks { get; internal set; }
        public HomeAway<int> FreeThrows { get; internal set; }
        public HomeAway<int> GoalkeeperSaves { get; internal set; }

        public HomeAway<int> GoalKicks { get; internal set; }

        public Goals Goals { get; internal set; }

        public Gold Gold { get; internal set; }

        /// <summary>
        /// Nullable, so null means no ice condition was set rather than some enum value.
        /// </summary>
        public IceConditions? IceConditions { get; internal set; }

        public HomeAway<int> Injuries { get; internal set; }

        public List<Innings> Innings { get; internal set; }

        public bool? IsTieBreak { get; internal set; }

        public List<Jersey> Jerseys { get; internal set; }

        /// <summary>
        /// Each kickoff and opening-faceoff team is a nullable Team, so an unset value stays null
        /// instead of falling back to Team's zero value.
        /// </summary>
        public Team? KickoffTeam { get; internal set; }

        public Team? KickoffTeamFirstHalf { get; internal set; }

        public Team? KickoffTeamOt { get; internal set; }

        public Team? KickoffTeamSecondHalf { get; internal set; }

        public List<Format> MatchFormat { get; internal set; }

        public MatchHeader MatchHeader { get; internal set; }

        /// <summary>
        /// The MatchStatus object and the numeric MatchStatusId below are separate properties, and
        /// nothing in this class keeps them in step.
        /// </summary>
        public ScoutMatchStatus MatchStatus { get; internal set; }

        public Networth Networth { get; internal set; }

        public int MatchStatusId { get; internal set; }

        /// <summary>
        /// A non-nullable DateTime, so an unset start reads as DateTime.MinValue.
        /// </summary>
        public DateTime MatchStatusStart { get; internal set; }

        public HomeAway<int> Offsides { get; internal set; }

        public Team? OpeningFaceoff1StPeriod { get; internal set; }

        public Team? OpeningFaceoff2NdPeriod { get; internal set; }

        public Team? OpeningFaceoff3RdPeriod { get; internal set; }

        public Team? OpeningFaceoffOvertime { get; internal set; }

        public HomeAway<int> Penalties { get; internal set; }

        public PitchConditions PitchConditions { get; internal set; }

        public Team PossessionTeam { get; internal set; }

        /// <summary>
        /// Unlike the int counters, each side's value here is an int? and can be null on its own.
        /// </summary>
        public HomeAway<int?> Possession { get; internal set; }

        public HomeAway<int> RedCards { get; internal set; }

        /// <summary>
        /// Marked obsolete, so code that uses it gets a compiler warning pointing to Scores; it
        /// still maps string keys to pairs of doubles.
        /// </summary>
        [Obsolete("Use List<Score> Scores instead. It may contain SubScores - i.e. for tennis tie breaks")]
        public IDictionary<string, HomeAway<double>> Score { get; internal set; }

        public List<Score> Scores { get; internal set; }

        public Scout Scout { get; internal set; }

        public Team Serve { get; internal set; }

        public HomeAway<int> ShotsBlocked { get; internal set; }
        public HomeAway<int> ShotsOffTarget { get; internal set; }
        public HomeAway<int> ShotsOnTarget { get; internal set; }

        public IdNameTuple Sport { get; internal set; }

        public SurfaceType SurfaceType { get; internal set; }

        public Suspensions Suspensions { get; internal set; }

        public HomeAway<int> Throwins { get; internal set; }
        public IdNameTuple Tournament { get; internal set; }

        public WeatherConditions WeatherConditions { get; internal set; }

        public HomeAway<int> YellowCards { get; internal set; }
        public List<MatchProperty> Properties { get; internal set; }
        public List<MatchTeam> Teams { get; internal set; }

        public HomeAway<int> GreenCards { get; internal set; }

        /// <summary>
        /// The null-conditional access makes EventId null when no MatchHeader is set, instead of
        /// throwing a NullReferenceException.
        /// </summary>
        protected internal override long? EventId => MatchHeader?.MatchId;

        /// <summary>
        /// Priority is fixed at low for every match update, whatever its content.
        /// </summary>
        protected internal override Priority Priority => Priority.LOW;

        public override string ToString()
        {
            // Any exception from a property getter or from the builder is caught below, so
            // formatting never fails the caller.
            try
            {
                // Properties appear in this fixed order, which mostly follows declaration order.
                // Only properties listed here show up in the text, so a new property needs its own
                // Append call. AdditionalData is inherited, and the base class text comes last.
                return new ToStringBuilder<MatchUpdate>(this)
                        .Append(m => m.AdditionalData)
                        .Append(m => m.Attacks)
                        .Append(m => m.BlackCards)
                        .Append(m => m.Behinds)
                        .Append(m => m.Category)
                        .Append(m => m.Corners)
                        .Append(m => m.Court)
                        .Append(m => m.SubTeam)
                        .Append(m => m.DangerousAttacks)
                        .Append(m => m.DirectFoulsPeriod)
                        .Append(m => m.DirectFreeKicks)
                        .Append(m => m.Events)
                        .Append(m => m.FreeKicks)
                        .Append(m => m.FreeThrows)
                        .Append(m => m.GoalKicks)
                        .Append(m => m.GoalkeeperSaves)
                        .Append(m => m.Goals)
                        .Append(m => m.Gold)
                        .Append(m => m.IceConditions)
                        .Append(m => m.Injuries)
                        .Append(m => m.Innings)
                        .Append(m => m.IsTieBreak)
                        .Append(m => m.Jerseys)
                        .Append(m => m.KickoffTeam)
                        .Append(m => m.MatchFormat)
                        .Append(m => m.MatchHeader)
                        .Append(m => m.MatchStatus)
                        .Append(m => m.MatchStatusId)
                        .Append(m => m.MatchStatusStart)
                        .Append(m => m.Networth)
                        .Append(m => m.Offsides)
                        .Append(m => m.OpeningFaceoff1StPeriod)
                        .Append(m => m.OpeningFaceoff2NdPeriod)
                        .Append(m => m.OpeningFaceoff3RdPeriod)
                        .Append(m => m.OpeningFaceoffOvertime)
                        .Append(m => m.Penalties)
                        .Append(m => m.PitchConditions)
                        .Append(m => m.PossessionTeam)
                        .Append(m => m.Possession)
                        .Append(m => m.RedCards)
                        .Append(m => m.Score)
                        .Append(m => m.Scores)
                        .Append(m => m.Scout)
                        .Append(m => m.Serve)
                        .Append(m => m.ShotsBlocked)
                        .Append(m => m.ShotsOffTarget)
                        .Append(m => m.ShotsOnTarget)
                        .Append(m => m.Sport)
                        .Append(m => m.SurfaceType)
                        .Append(m => m.Suspensions)
                        .Append(m => m.Throwins)
                        .Append(m => m.Tournament)
                        .Append(m => m.WeatherConditions)
                        .Append(m => m.YellowCards)
                        .Append(m => m.Properties)
                        .Append(m => m.Teams)
                        .Append(m => m.GreenCards)
                        .Append(base.ToString())
                        .ToString();
            }
            catch (Exception)
            {
                // A fixed fallback; the details of the failure are discarded.
                return "Error at ToString()";
            }
        }
    }
}
