using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Outrights
{
    /// <summary>
    /// Arguments of the event raised for an <see cref="OutrightBetStop"/>
    /// </summary>
    [Serializable]
    public class OutrightBetStopEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OutrightBetStopEventArgs"/> class
        /// </summary>
        /// <param name="outright_bet_stop">The <see cref="OutrightBetStop"/></param>
        /// <exception cref="ArgumentNullException"><paramref name="outright_bet_stop"/> is null</exception>
        public OutrightBetStopEventArgs(OutrightBetStop outright_bet_stop)
        {
            if (outright_bet_stop == null)
            {
                throw new ArgumentNullException("outright_bet_stop");
            }
            OutrightBetStop = outright_bet_stop;
        }

        /// <summary>
        /// Gets the <see cref="OutrightBetStop"/>
        /// </summary>
        public OutrightBetStop OutrightBetStop { get; private set; }
    }
}
