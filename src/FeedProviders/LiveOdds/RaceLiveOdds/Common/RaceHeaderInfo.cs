using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Common
{
    /// <summary>
    /// A race header with the meta data of the race
    /// </summary>
    [Serializable]
    public class RaceHeaderInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RaceHeaderInfo"/> class
        /// </summary>
        /// <param name="race_header">The header of the race</param>
        /// <param name="race_info">The meta data of the race</param>
        public RaceHeaderInfo(RaceHeader race_header, RaceInfo race_info)
        {
            RaceHeader = race_header;
            RaceInfo = race_info;
        }

        /// <summary>
        /// Gets the header of the race
        /// </summary>
        public RaceHeader RaceHeader { get; private set; }

        /// <summary>
        /// Gets the meta data of the race
        /// </summary>
        public RaceInfo RaceInfo { get; private set; }
    }
}
