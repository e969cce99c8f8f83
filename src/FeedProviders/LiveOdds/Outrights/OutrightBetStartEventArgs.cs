using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Outrights
{
    /// <summary>
    /// Arguments of the event raised for an <see cref="OutrightBetStart"/>
    /// </summary>
    [Serializable]
    public class OutrightBetStartEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OutrightBetStartEventArgs"/> class
        /// </summary>
        /// <param name="outright_bet_start">The <see cref="OutrightBetStart"/></param>
        /// <exception cref="ArgumentNullException"><paramref name="outright_bet_start"/> is null</exception>
        public OutrightBetStartEventArgs(OutrightBetStart outright_bet_start)
        {
            if (outright_bet_start == null)
            {
                throw new ArgumentNullException("outright_bet_start");
            }
            OutrightBetStart = outright_bet_start;
        }

        /// <summary>
        /// Gets the <see cref="OutrightBetStart"/>
        /// </summary>
        public OutrightBetStart OutrightBetStart { get; private set; }
    }
}
