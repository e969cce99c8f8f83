using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Arguments of the event raised for a <see cref="ScoreCardSummary"/>
    /// </summary>
    [Serializable]
    public class ScoreCardSummaryEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the <see cref="ScoreCardSummary"/>
        /// </summary>
        public ScoreCardSummary ScoreCardSummary { get; internal set; }
    }
}
