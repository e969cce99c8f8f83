using System;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Common
{
    /// <summary>
    /// The header of a race: its state and the raceday it belongs to
    /// </summary>
    [Serializable]
    public class RaceHeader : EventHeader
    {
        /// <summary>
        /// Gets the id of the raceday the race belongs to
        /// </summary>
        public int ParentId { get; internal set; }
    }
}
