using System;
using System.Collections.Generic;
using System.Linq;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.Common;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
	/// <summary>
    /// Represents the LCoO match entity
    /// </summary>
    /// <seealso cref="Renlavan.SDK.FeedProviders.Lcoo.LcooEntityBase" />
    [Serializable]
    public class MatchEntity : LcooEntityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MatchEntity"/> class
        /// </summary>
        internal MatchEntity()
            : base(null)
        { }

        /// <summary>
        /// Gets a list of aamsids
        /// </summary>
        public string Aamsids { get; internal set; }

        /// <summary>
        /// Gets the DalveMex ID of the away team
        /// </summary>
        public long? AwayTeamDalvemexMatchId { get; internal set; }

        /// <summary>
        /// Gets the monitoring match ID of the away team
        /// </summary>
        public long? AwayTeamMonitoringMatchId { get; internal set; }

        /// <summary>
        /// Gets the betdaq identifier
        /// </summary>
        public object BetdaqId { get; internal set; }

        /// <summary>
        /// Gets the Betfair ID data
        /// </summary>
        public BetfairIdEntity BetfairId { get; internal set; }

        /// <summary>
        /// Gets the results for time intervals
        /// </summary>
        public List<BetResultEntity> BetResults { get; internal set; }

        /// <summary>
        /// Gets the cards data
        /// </summary>
        public CardsEntity Cards { get; internal set; }

        /// <summary>
        /// Gets corners data
        /// </summary>
        public CornersEntity Corners { get; internal set; }

        /// <summary>
        /// Gets the category
        /// </summary>
        public CategoryEntity Category { get; internal set; }

        /// <summary>
        /// Gets information about the fixture
        /// </summary>
        public FixtureEntity Fixture { get; internal set; }

        /// <summary>
        /// Gets goals information
        /// </summary>
        public GoalsEntity Goals { get; internal set; }

        /// <summary>
        /// Gets the DalveMex ID of the home team
        /// </summary>
        public long? HomeTeamDalvemexMatchId { get; internal set; }

        /// <summary>
        /// Gets the monitoring part of the match ID of the home team
        /// </summary>
        public long? HomeTeamMonitoringMatchId { get; internal set; }

        /// <summary>
        /// Gets the list of information
        /// </summary>
        public List<TextsEntity> Information { get; internal set; }

        /// <summary>
        /// Gets the addressed match
        /// </summary>
        public long MatchId { get; internal set; }

        /// <summary>
        /// Gets the message creation time
        /// </summary>
        /// <value>The message creation time</value>
        public DateTime? MessageTime { get; internal set; }

        /// <summary>
        /// Gets the monitoring match ID
        /// </summary>
        public string MonitoringMatchId { get; internal set; }

        /// <summary>
        /// Gets a list of odds
        /// </summary>
        public List<BetEntity> Odds { get; internal set; }

        /// <summary>
        /// Gets the names and handiness of the current pitchers
        /// </summary>
        public HomeAway<PitcherEntity> Pitcher { get; internal set; }

        /// <summary>
        /// Gets a list of additional probabilities for specific match time intervals
        /// </summary>
        public List<ProbabilityEntity> Probabilities { get; internal set; }

        /// <summary>
        /// Gets the match result and result per period
        /// </summary>
        public ResultEntity Result { get; internal set; }

        /// <summary>
        /// Gets competitors rotation numbers for matches where is possible to place bets on both sides
        /// </summary>
        public HomeAway<long?> RotationNumber { get; internal set; }

        /// <summary>
        /// Gets the sport
        /// </summary>
        public SportEntity Sport { get; internal set; }

        /// <summary>
        /// Gets the tournament
        /// </summary>
        public TournamentEntity Tournament { get; internal set; }

        /// <summary>
        /// Gets the list of TV channels
        /// </summary>
        public List<TvChannelEntity> TvChannels { get; internal set; }

        /// <summary>
        /// Gets the event ID
        /// </summary>
        /// <value>The event ID</value>
        protected internal override long? EventId => MatchId;

        /// <summary>
        /// Returns a <see cref="string" /> that represents the current <see cref="MatchEntity" />.
        /// </summary>
        /// <returns>A <see cref="string" /> that represents the current <see cref="MatchEntity" />.</returns>
        public override string ToString()
        {
            // MatchEntity has many nested entities and lists, any of which may be null; the guard
            // keeps ToString from throwing whatever the feed filled in.
            try
            {
                // EventId appears here because it always equals MatchId, so the summary shows the
                // same number twice. The base part, carrying FeedType, is appended last, after all
                // match properties. This order differs from LcooBetDataEntity, which appends the
                // base first.
                return new ToStringBuilder<MatchEntity>(this)
                    // Object properties
                    .Append(m => m.Aamsids)
                    .Append(m => m.AwayTeamDalvemexMatchId)
                    .Append(m => m.AwayTeamMonitoringMatchId)
                    .Append(m => m.BetResults)
                    .Append(m => m.BetdaqId)
                    .Append(m => m.BetfairId)
                    .Append(m => m.Cards)
                    .Append(m => m.Category)
                    .Append(m => m.Corners)
                    .Append(m => m.EventId)
                    .Append(m => m.Fixture)
                    .Append(m => m.Goals)
                    .Append(m => m.HomeTeamDalvemexMatchId)
                    .Append(m => m.HomeTeamMonitoringMatchId)
                    .Append(m => m.Information)
                    .Append(m => m.MessageTime)
                    .Append(m => m.MonitoringMatchId)
                    .Append(m => m.Odds)
                    .Append(m => m.Pitcher)
                    .Append(m => m.Probabilities)
                    .Append(m => m.Result)
                    .Append(m => m.RotationNumber)
                    .Append(m => m.Sport)
                    .Append(m => m.Tournament)
                    .Append(m => m.TvChannels)
                    .Append(base.ToString())
                    .ToString();
            }
            catch (Exception)
            {
                // do not throw from ToString function implementation
                return "Error at ToString()";
            }
        }
    }
}
