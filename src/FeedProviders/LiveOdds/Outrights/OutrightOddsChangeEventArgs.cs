using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Outrights
{
    /// <summary>
    /// Arguments of the event raised for an <see cref="OutrightOddsChange"/>
    /// </summary>
    [Serializable]
    public class OutrightOddsChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OutrightOddsChangeEventArgs"/> class
        /// </summary>
        /// <param name="outright_odds_change">The <see cref="OutrightOddsChange"/></param>
        /// <exception cref="ArgumentNullException"><paramref name="outright_odds_change"/> is null</exception>
        public OutrightOddsChangeEventArgs(OutrightOddsChange outright_odds_change)
        {
            if (outright_odds_change == null)
            {
                throw new ArgumentNullException("outright_odds_change");
            }
            OutrightOddsChange = outright_odds_change;
        }

        /// <summary>
        /// Gets the <see cref="OutrightOddsChange"/>
        /// </summary>
        public OutrightOddsChange OutrightOddsChange { get; private set; }
    }
}
