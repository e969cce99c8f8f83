using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Arguments of the event raised for an <see cref="Alive"/>
    /// </summary>
    [Serializable]
    public class AliveEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the <see cref="Alive"/>
        /// </summary>
        public Alive Alive { get; internal set; }
    }
}
