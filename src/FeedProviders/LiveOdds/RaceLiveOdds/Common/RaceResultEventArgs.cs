using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Common
{
    /// <summary>
    /// Arguments of the event raised for a <see cref="RaceResult"/>
    /// </summary>
    [Serializable]
    public class RaceResultEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the <see cref="RaceResult"/>
        /// </summary>
        public RaceResult RaceResult { get; internal set; }
    }
}
