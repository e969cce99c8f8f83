using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Arguments of the event raised for a <see cref="BetStart"/>
    /// </summary>
    [Serializable]
    public class BetStartEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the <see cref="BetStart"/>
        /// </summary>
        public BetStart BetStart { get; internal set; }
    }
}
