using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Arguments of the event raised for an <see cref="OddsChange"/>
    /// </summary>
    [Serializable]
    public class OddsChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the <see cref="OddsChange"/>
        /// </summary>
        public OddsChange OddsChange { get; internal set; }
    }
}
