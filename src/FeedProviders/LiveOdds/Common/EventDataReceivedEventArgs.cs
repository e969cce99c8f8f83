using System;
using System.Collections.Generic;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Arguments of the event raised with the reply to a user request (event status, event messages)
    /// </summary>
    [Serializable]
    public class EventDataReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EventDataReceivedEventArgs"/> class
        /// </summary>
        /// <param name="key">The number of the request the data answers (returned when the request was made)</param>
        /// <param name="event_data">The entities of the reply (the list itself is kept, not copied)</param>
        public EventDataReceivedEventArgs(long key, IList<OddsEntityBase> event_data)
        {
            Key = key;
            EventData = event_data;
        }

        /// <summary>
        /// Gets the number of the request the data answers (returned when the request was made)
        /// </summary>
        public long Key { get; private set; }

        /// <summary>
        /// Gets the entities of the reply, in the order received
        /// </summary>
        public IList<OddsEntityBase> EventData { get; private set; }
    }
}
