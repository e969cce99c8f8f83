using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Common
{
    /// <summary>
    /// A competitor of a race, in the race's meta data or its result
    /// </summary>
    [Serializable]
    public class RaceCompetitor
    {
        /// <summary>
        /// Gets the finishing position (in a result), or null if not given
        /// </summary>
        public int? Position { get; internal set; }

        /// <summary>
        /// Gets the race time (in a result), or null if not given
        /// </summary>
        public long? Time { get; internal set; }

        /// <summary>
        /// Gets the start box, or null if not given
        /// </summary>
        public int? StartBox { get; internal set; }
    }
}
