using System;
using System.Collections.Generic;
using System.Linq;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.Common;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
	/// <summary>
    /// Provides information about an outright
    /// </summary>
    [Serializable]
    public class OutrightEntity : LcooEntityBase
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="OutrightEntity"/> class
        /// </summary>
        internal OutrightEntity()
            : base(null)
        { }

        /// <summary>
        /// Gets a list of aamsids
        /// </summary>
        public string AAmsOutrightIDs { get; internal set; }

        /// <summary>
        /// Gets the category
        /// </summary>
        public CategoryEntity Category { get; internal set; }

        /// <summary>
        /// Gets information about the fixture
        /// </summary>
        public FixtureEntity Fixture { get; internal set; }

        /// <summary>
        /// Gets the ID of the outright
        /// </summary>
        public int Id { get; internal set; }

        /// <summary>
        /// Gets the aams calendar identifier
        /// </summary>
        public int? AamsCalendarId { get; internal set; }

        /// <summary>
        /// Gets the message creation time
        /// </summary>
        /// <value>The message creation time</value>
        public DateTime? MessageTime { get; internal set; }

        /// <summary>
        /// Gets the odds
        /// </summary>
        public BetEntity Odds { get; internal set; }

        /// <summary>
        /// Gets the list of results
        /// </summary>
        public List<OutrightResultEntity> Result { get; internal set; }

        /// <summary>
        /// Gets the sport
        /// </summary>
        public SportEntity Sport { get; internal set; }

        /// <summary>
        /// Gets the stage ID
        /// </summary>
        public long? StageId { get; internal set; }

        /// <summary>
        /// Gets the event ID
        /// </summary>
        /// <value>The event ID</value>
        protected internal override long? EventId => Id;

        /// <summary>
        /// Returns a <see cref="string" /> that represents the current <see cref="OutrightEntity" />.
        /// </summary>
        /// <returns>A <see cref="string" /> that represents the current <see cref="OutrightEntity" />.</returns>
        public override string ToString()
        {
            // Outright summaries nest Odds, Result, Category, Fixture and Sport, so any failure
            // while rendering them is caught to keep ToString from throwing.
            try
            {
                // EventId is not appended, because for an outright it always equals Id. Unlike
                // MatchEntity and ThreeBallEntity, base.ToString is not appended, so FeedType
                // never shows in this summary.
                return new ToStringBuilder<OutrightEntity>(this)
                    // Object properties
                    .Append(m => m.AamsCalendarId)
                    .Append(m => m.AAmsOutrightIDs)
                    .Append(m => m.Category)
                    .Append(m => m.Fixture)
                    .Append(m => m.Id)
                    .Append(m => m.MessageTime)
                    .Append(m => m.Odds)
                    .Append(m => m.Result)
                    .Append(m => m.Sport)
                    .Append(m => m.StageId)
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
