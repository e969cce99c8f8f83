using System;
using Renlavan.SDK.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// One outcome of event odds with its odds value
    /// </summary>
    [Serializable]
    public class EventOddsField
    {
        /// <summary>
        /// Gets the outcome name with its translations
        /// </summary>
        public LocalizedString Type { get; internal set; }

        /// <summary>
        /// Gets the outcome type id, or null if not given
        /// </summary>
        public int? TypeId { get; internal set; }

        /// <summary>
        /// Gets the position of the outcome in the feed's order
        /// </summary>
        public int ViewIndex { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the outcome is active
        /// </summary>
        public bool Active { get; internal set; }

        /// <summary>
        /// Gets the result of the outcome (true = won), or null if not given
        /// </summary>
        public bool? Outcome { get; internal set; }

        /// <summary>
        /// Gets the odds value, or null if none was given
        /// </summary>
        public decimal? Value { get; internal set; }

        /// <summary>
        /// Gets the void factor, or null if not given
        /// </summary>
        public double? VoidFactor { get; internal set; }

        /// <summary>
        /// Gets the id of the player the outcome is about, or null
        /// </summary>
        public long? PlayerId { get; internal set; }

        /// <summary>
        /// Gets the probability of the outcome, or null if not given
        /// </summary>
        public double? Probability { get; internal set; }
    }
}
