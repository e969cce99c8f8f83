using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds
{
    /// <summary>
    /// One extra information item of a match
    /// </summary>
    [Serializable]
    public class ExtraMatchInfo
    {
        /// <summary>
        /// Gets the type of the item
        /// </summary>
        public string Type { get; internal set; }

        /// <summary>
        /// Gets the value of the item
        /// </summary>
        public string Value { get; internal set; }
    }
}
