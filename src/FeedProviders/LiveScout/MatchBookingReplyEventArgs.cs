/*
 * Event data wrapping one MatchBooking, which can be assigned only inside this assembly.
 */
using System;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    [Serializable]
    public class MatchBookingReplyEventArgs : EventArgs
    {
        public MatchBooking MatchBooking { get; internal set; }
    }
}
