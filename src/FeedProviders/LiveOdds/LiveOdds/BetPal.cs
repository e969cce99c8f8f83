using System;
using Renlavan.SDK.FeedProviders.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds
{
    /// <summary>
    /// The BetPal data of a match
    /// </summary>
    [Serializable]
    public class BetPal
    {
        /// <summary>
        /// Gets the BetPal type, or null if not given
        /// </summary>
        public IdNameTuple Type { get; internal set; }
    }
}
