/*
 * Event data carrying only a local timestamp, which can be set only inside this assembly.
 */
using System;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    [Serializable]
    public class ConnectionChangeEventArgs : EventArgs
    {
        public DateTime LocalTimestamp { get; internal set; }
    }
}
