/*
 * Event data naming a match by its long id, together with a free-text Reason string; both are set
 * only inside this assembly.
 */
using System;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    [Serializable]
    public class MatchStopEventArgs : EventArgs
    {
        public long MatchId { get; internal set; }
        public string Reason { get; internal set; }
    }
}
