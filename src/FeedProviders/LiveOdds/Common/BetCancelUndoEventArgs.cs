using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Arguments of the event raised for a <see cref="BetCancelUndo"/>
    /// </summary>
    [Serializable]
    public class BetCancelUndoEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the <see cref="BetCancelUndo"/>
        /// </summary>
        public BetCancelUndo BetCancelUndo { get; internal set; }
    }
}
