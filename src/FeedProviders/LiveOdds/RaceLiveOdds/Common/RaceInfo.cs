using System;
using System.Collections.Generic;
using Renlavan.SDK.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Common
{
    /// <summary>
    /// The meta data of a race: its competitors, track, distance and times
    /// </summary>
    [Serializable]
    public class RaceInfo
    {
        /// <summary>
        /// Gets the competitors (<see cref="Vdr.RaceCompetitorVdr"/> or <see cref="Vhc.RaceCompetitorVhc"/>)
        /// </summary>
        public List<RaceCompetitor> Competitors { get; internal set; }

        /// <summary>
        /// Gets the distance class (short, middle, long), or null if not given
        /// </summary>
        public LocalizedString Distance { get; internal set; }

        /// <summary>
        /// Gets the name of the distance (sprint, middle, stayer, marathon), or null if not given
        /// </summary>
        public LocalizedString DistanceName { get; internal set; }

        /// <summary>
        /// Gets the name of the track, or null if not given
        /// </summary>
        public LocalizedString TrackName { get; internal set; }

        /// <summary>
        /// Gets the start of the race (UTC), or null if not given
        /// </summary>
        public DateTime? StartTime { get; internal set; }

        /// <summary>
        /// Gets the end of the race (UTC), or null if not given
        /// </summary>
        public DateTime? EndTime { get; internal set; }

        /// <summary>
        /// Gets the number of participants, or null if not given
        /// </summary>
        public int? NumParticipants { get; internal set; }

        /// <summary>
        /// Gets the number of the race within its raceday, or null if not given
        /// </summary>
        public int? RaceNumber { get; internal set; }
    }
}
