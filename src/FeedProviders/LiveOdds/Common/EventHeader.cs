using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// The state of one event as a message gives it
    /// </summary>
    [Serializable]
    public class EventHeader
    {
        /// <summary>
        /// Gets the id of the event
        /// </summary>
        public long Id { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the event is active
        /// </summary>
        public bool Active { get; internal set; }

        /// <summary>
        /// Gets the bet status of the event, or null if not given
        /// </summary>
        public EventBetStatus? BetStatus { get; internal set; }

        /// <summary>
        /// Gets the status of the event
        /// </summary>
        public EventStatus Status { get; internal set; }

        /// <summary>
        /// Gets the number of the latest message of the event, or null if not given
        /// </summary>
        public long? Msgnr { get; internal set; }

        /// <summary>
        /// Returns the header as e.g. "Id: 42, Status: LIVE, BetStatus: STARTED, Msgnr: 7, Active: True"
        /// </summary>
        public override string ToString()
        {
            return string.Format("Id: {0}, Status: {1}, BetStatus: {2}, Msgnr: {3}, Active: {4}", Id, Status, BetStatus, Msgnr, Active);
        }
    }
}
