using System;
using Renlavan.SDK.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Common
{
    /// <summary>
    /// A raceday: the day's races on one track
    /// </summary>
    [Serializable]
    public class RaceDay
    {
        /// <summary>
        /// Gets the id of the raceday
        /// </summary>
        public int Id { get; internal set; }

        /// <summary>
        /// Gets the id of the raceday's parent
        /// </summary>
        public int ParentId { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the raceday is active
        /// </summary>
        public bool Active { get; internal set; }

        /// <summary>
        /// Gets the state of the raceday
        /// </summary>
        public EventStatus Status { get; internal set; }

        /// <summary>
        /// Gets the name of the raceday, or null if not given
        /// </summary>
        public LocalizedString Name { get; internal set; }

        /// <summary>
        /// Gets the name of the track, or null if not given
        /// </summary>
        public LocalizedString TrackName { get; internal set; }

        /// <summary>
        /// Gets the surface of the track, or null if not given
        /// </summary>
        public string Surface { get; internal set; }

        /// <summary>
        /// Gets the number of the raceday, or null if not given
        /// </summary>
        public int? RaceDayNumber { get; internal set; }

        /// <summary>
        /// Gets the id of the channel showing the raceday, or null if not given
        /// </summary>
        public int? ChannelId { get; internal set; }

        /// <summary>
        /// Gets the start of the raceday (UTC), or null if not given
        /// </summary>
        public DateTime? StartTime { get; internal set; }

        /// <summary>
        /// Gets the end of the raceday (UTC), or null if not given
        /// </summary>
        public DateTime? EndTime { get; internal set; }
    }
}
