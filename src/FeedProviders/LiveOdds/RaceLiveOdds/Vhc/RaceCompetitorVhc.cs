using System;
using Renlavan.SDK.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Vhc
{
    /// <summary>
    /// A horse and its jockey in a Vhc race
    /// </summary>
    [Serializable]
    public class RaceCompetitorVhc : RaceCompetitor
    {
        /// <summary>
        /// Gets the horse's id, or null if not given
        /// </summary>
        public int? HorseId { get; internal set; }

        /// <summary>
        /// Gets the horse's name, or null if not given
        /// </summary>
        public LocalizedString HorseName { get; internal set; }

        /// <summary>
        /// Gets the jockey's id, or null if not given
        /// </summary>
        public string JockeyId { get; internal set; }

        /// <summary>
        /// Gets the jockey's name, or null if not given
        /// </summary>
        public LocalizedString JockeyName { get; internal set; }
    }
}
