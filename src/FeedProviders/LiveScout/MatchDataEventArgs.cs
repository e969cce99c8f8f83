/*
 * Event data wrapping one MatchData object, which can be assigned only inside this assembly.
 */
using System;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    [Serializable]
    public class MatchDataEventArgs : EventArgs
    {
        public MatchData MatchData { get; internal set; }
    }
}
