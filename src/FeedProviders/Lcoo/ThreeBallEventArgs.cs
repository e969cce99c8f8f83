using System;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
    /// <summary>
    /// Class ThreeBallEventArgs
    /// </summary>
    [Serializable]
    public class ThreeBallEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the three ball entity sent from feed
        /// </summary>
        /// <value>The three ball entity</value>
        public ThreeBallEntity ThreeBallEntity { get; internal set; }
    }
}
