using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Arguments of the event raised for a <see cref="BetClear"/>
    /// </summary>
    [Serializable]
    public class BetClearEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the <see cref="BetClear"/>
        /// </summary>
        public BetClear BetClear { get; internal set; }
    }
}
