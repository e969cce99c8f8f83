using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Arguments of the event raised for a <see cref="BetClearRollback"/>
    /// </summary>
    [Serializable]
    public class BetClearRollbackEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the <see cref="BetClearRollback"/>
        /// </summary>
        public BetClearRollback BetClearRollback { get; internal set; }
    }
}
