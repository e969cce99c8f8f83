using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Outrights
{
    /// <summary>
    /// Arguments of the event raised for an <see cref="OutrightBetCancel"/>
    /// </summary>
    [Serializable]
    public class OutrightBetCancelEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OutrightBetCancelEventArgs"/> class
        /// </summary>
        /// <param name="outright_bet_cancel">The <see cref="OutrightBetCancel"/></param>
        /// <exception cref="ArgumentNullException"><paramref name="outright_bet_cancel"/> is null</exception>
        public OutrightBetCancelEventArgs(OutrightBetCancel outright_bet_cancel)
        {
            if (outright_bet_cancel == null)
            {
                throw new ArgumentNullException("outright_bet_cancel");
            }
            OutrightBetCancel = outright_bet_cancel;
        }

        /// <summary>
        /// Gets the <see cref="OutrightBetCancel"/>
        /// </summary>
        public OutrightBetCancel OutrightBetCancel { get; private set; }
    }
}
