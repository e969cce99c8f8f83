using Renlavan.SDK.Common.Utils;
using System;
using System.Collections.Generic;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
    /// <summary>
    /// Class FixtureEntity
    /// </summary>
    [Serializable]
    public class FixtureEntity
    {
        /// <summary>
        /// Gets the aams calendar id.
        /// </summary>
        /// <value>The aams calendar id.</value>
        public int? AamsCalendarId { get; internal set; }

        /// <summary>
        /// Gets the aggregate score.
        /// </summary>
        /// <value>The aggregate score.</value>
        public AggregateScoreEntity AggregateScore { get; internal set; }

        /// <summary>
        /// Gets the austrian district.
        /// </summary>
        /// <value>The austrian district.</value>
        public long? AustrianDistrict { get; internal set; }

        /// <summary>
        /// Gets the competitors.
        /// </summary>
        /// <value>The competitors.</value>
        public CompetitorsEntity Competitors { get; internal set; }

        /// <summary>
        /// Gets the date information.
        /// </summary>
        /// <value>The date information.</value>
        public DateInfoEntity DateInfo { get; internal set; }

        /// <summary>
        /// Gets the event information.
        /// </summary>
        /// <value>The event information.</value>
        public EventInfoEntity EventInfo { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether this instance has statistics.
        /// </summary>
        /// <value><c>true</c> if this instance has statistics; otherwise, <c>false</c>.</value>
        public bool HasStatistics { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether this instance is live multi cast.
        /// </summary>
        /// <value><c>true</c> if this instance is live multi cast; otherwise, <c>false</c>.</value>
        public bool LiveMultiCast { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether this instance is live score.
        /// </summary>
        /// <value><c>true</c> if this instance is live score; otherwise, <c>false</c>.</value>
        public bool LiveScore { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether this instance is neutral ground.
        /// </summary>
        /// <value><c>true</c> if this instance is neutral ground; otherwise, <c>false</c>.</value>
        public bool NeutralGround { get; internal set; }

        /// <summary>
        /// Gets the number of frames.
        /// </summary>
        /// <value>The number of frames.</value>
        public int? NumberOfFrames { get; internal set; }

        /// <summary>
        /// Gets the number of sets.
        /// </summary>
        /// <value>The number of sets.</value>
        public long? NumberOfSets { get; internal set; }

        /// <summary>
        /// Represents descriptions of a round in a competition
        /// </summary>
        /// <value>The round information</value>
        public RoundInfoEntity RoundInfo { get; internal set; }

        /// <summary>
        /// Gets the series result.
        /// </summary>
        /// <value>The series result.</value>
        public SeriesResultEntity SeriesResult { get; internal set; }

        /// <summary>
        /// Gets the status information.
        /// </summary>
        /// <value>The status information.</value>
        public StatusInfoEntity StatusInfo { get; internal set; }

        /// <summary>
        /// Gets the streaming match.
        /// </summary>
        /// <value>The streaming match.</value>
        public List<StreamingMatch> StreamingMatch { get; internal set; }

        /// <summary>
        /// Gets the venue.
        /// </summary>
        /// <value>The venue.</value>
        public VenueEntity Venue { get; internal set; }

        /// <summary>
        /// Gets the players.
        /// </summary>
        /// <value>The players.</value>
        public PlayersEntity Players { get; internal set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Any exception from a nested entity's formatting lands here and gives a fixed error
            // text.
            try
            {
                // AggregateScore is placed first, ahead of the other fields. NumberOfFrames,
                // StatusInfo and StreamingMatch are not included in the text. Each nested entity
                // catches its own errors, so one that fails shows its error text inside this
                // output and does not abort it.
                return new ToStringBuilder<FixtureEntity>(this)
                    .Append(m => m.AggregateScore)
                    .Append(m => m.AamsCalendarId)
                    .Append(m => m.AustrianDistrict)
                    .Append(m => m.Competitors)
                    .Append(m => m.DateInfo)
                    .Append(m => m.EventInfo)
                    .Append(m => m.HasStatistics)
                    .Append(m => m.LiveMultiCast)
                    .Append(m => m.LiveScore)
                    .Append(m => m.NeutralGround)
                    .Append(m => m.NumberOfSets)
                    .Append(m => m.Players)
                    .Append(m => m.RoundInfo)
                    .Append(m => m.SeriesResult)
                    .Append(m => m.Venue)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
