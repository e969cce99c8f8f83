using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Arguments of the event raised for a <see cref="BetCancel"/>
    /// </summary>
    [Serializable]
    public class BetCancelEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the <see cref="BetCancel"/>
        /// </summary>
        public BetCancel BetCancel { get; internal set; }
    }
}
