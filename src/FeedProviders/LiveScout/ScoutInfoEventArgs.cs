/*
 * Event data holding a match id and an array of ScoutInfo entries, both set only inside this
 * assembly.
 */
using System;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    [Serializable]
    public class ScoutInfoEventArgs : EventArgs
    {
        public long MatchId { get; internal set; }
        public ScoutInfo[] ScoutInfos { get; internal set; }
    }
}
