/*
 * Event data holding an array of MatchUpdate items together with the WasRequested flag.
 */
using System;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    [Serializable]
    public class MatchListEventArgs : EventArgs
    {
        public MatchUpdate[] MatchList { get; internal set; }
        public bool WasRequested { get; internal set; }
    }
}
