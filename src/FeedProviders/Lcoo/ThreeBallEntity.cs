using System;
using System.Collections.Generic;
using System.Linq;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
	/// <summary>
    /// Provides information about the three ball betting
    /// </summary>
    [Serializable]
    public class ThreeBallEntity : LcooEntityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThreeBallEntity"/> class
        /// </summary>
        internal ThreeBallEntity()
            : base(null)
        { }

        /// <summary>
        /// Gets the category
        /// </summary>
        public CategoryEntity Category { get; internal set; }

        /// <summary>
        /// Gets information about the fixture
        /// </summary>
        public FixtureEntity Fixture { get; internal set; }

        /// <summary>
        /// Gets the ID of the three ball
        /// </summary>
        public long Id { get; internal set; }

        /// <summary>
        /// Gets the message creation time
        /// </summary>
        /// <value>The message creation time</value>
        public DateTime? MessageTime { get; internal set; }

        /// <summary>
        /// Gets a list of odds
        /// </summary>
        public List<BetEntity> Odds { get; internal set; }

        /// <summary>
        /// Gets the match result and result per period
        /// </summary>
        public ResultEntity Result { get; internal set; }

        /// <summary>
        /// Gets the round
        /// </summary>
        public long? Round { get; internal set; }

        /// <summary>
        /// Gets the sport
        /// </summary>
        public SportEntity Sport { get; internal set; }

        /// <summary>
        /// Gets the tournament
        /// </summary>
        public TournamentEntity Tournament { get; internal set; }

        /// <summary>
        /// Gets the event ID
        /// </summary>
        /// <value>The event ID</value>
        protected internal override long? EventId => Id;

        /// <summary>
        /// Returns a <see cref="string" /> that represents the current <see cref="ThreeBallEntity" />.
        /// </summary>
        /// <returns>A <see cref="string" /> that represents the current <see cref="ThreeBallEntity" />.</returns>
        public override string ToString()
        {
            // Three-ball summaries nest Odds and Result lists, so any rendering failure is caught
            // and replaced by the fallback string.
            try
            {
                // EventId is omitted, since it always equals Id. The base part, carrying FeedType,
                // is appended last, as in MatchEntity, so the two summaries share the same layout.
                return new ToStringBuilder<ThreeBallEntity>(this)
                    // Object properties
                    .Append(m => m.Category)
                    .Append(m => m.Fixture)
                    .Append(m => m.Id)
                    .Append(m => m.MessageTime)
                    .Append(m => m.Odds)
                    .Append(m => m.Result)
                    .Append(m => m.Round)
                    .Append(m => m.Sport)
                    .Append(m => m.Tournament)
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
