/*
 * Event data wrapping a single MatchUpdate, which can be assigned only inside this assembly.
 */
using System;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    [Serializable]
    public class MatchUpdateEventArgs : EventArgs
    {
        public MatchUpdate MatchUpdate { get; internal set; }
    }
}
