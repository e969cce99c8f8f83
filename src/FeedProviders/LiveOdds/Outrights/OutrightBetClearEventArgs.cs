using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Outrights
{
    /// <summary>
    /// Arguments of the event raised for an <see cref="OutrightBetClear"/>
    /// </summary>
    [Serializable]
    public class OutrightBetClearEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OutrightBetClearEventArgs"/> class
        /// </summary>
        /// <param name="outright_bet_clear">The <see cref="OutrightBetClear"/></param>
        /// <exception cref="ArgumentNullException"><paramref name="outright_bet_clear"/> is null</exception>
        public OutrightBetClearEventArgs(OutrightBetClear outright_bet_clear)
        {
            if (outright_bet_clear == null)
            {
                throw new ArgumentNullException("outright_bet_clear");
            }
            OutrightBetClear = outright_bet_clear;
        }

        /// <summary>
        /// Gets the <see cref="OutrightBetClear"/>
        /// </summary>
        public OutrightBetClear OutrightBetClear { get; private set; }
    }
}
