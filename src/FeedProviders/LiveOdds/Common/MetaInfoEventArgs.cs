using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Arguments of the event raised for a <see cref="MetaInfo"/>
    /// </summary>
    [Serializable]
    public class MetaInfoEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the <see cref="MetaInfo"/>
        /// </summary>
        public MetaInfo MetaInfo { get; internal set; }
    }
}
