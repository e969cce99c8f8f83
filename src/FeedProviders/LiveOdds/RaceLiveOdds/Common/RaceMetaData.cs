using System;
using System.Collections.Generic;

namespace Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Common
{
    /// <summary>
    /// The meta data a race feed's meta message carries (the MetaInfo data container of the race feeds)
    /// </summary>
    [Serializable]
    public class RaceMetaData
    {
        /// <summary>
        /// Gets the races with their meta data; empty if there are none
        /// </summary>
        public List<RaceHeaderInfo> RaceHeaderInfos { get; internal set; }

        /// <summary>
        /// Gets the racedays; empty if there are none
        /// </summary>
        public List<RaceDay> RaceDays { get; internal set; }
    }
}
