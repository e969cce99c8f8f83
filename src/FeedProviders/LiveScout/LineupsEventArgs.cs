/*
 * Event data wrapping one Lineups object, which only code in this assembly can assign.
 */
using System;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    [Serializable]
    public class LineupsEventArgs : EventArgs
    {
        public Lineups Lineups { get; internal set; }
    }
}
