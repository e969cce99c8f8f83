using System;
using Renlavan.SDK.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Vdr
{
    /// <summary>
    /// A dog of a Vdr race
    /// </summary>
    [Serializable]
    public class RaceCompetitorVdr : RaceCompetitor
    {
        /// <summary>
        /// Gets the dog's id, or null if not given
        /// </summary>
        public int? DogId { get; internal set; }

        /// <summary>
        /// Gets the dog's name, or null if not given
        /// </summary>
        public LocalizedString DogName { get; internal set; }
    }
}
