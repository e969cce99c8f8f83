using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Arguments of the event raised for a <see cref="BetStop"/>
    /// </summary>
    [Serializable]
    public class BetStopEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the <see cref="BetStop"/>
        /// </summary>
        public BetStop BetStop { get; internal set; }
    }
}
