using System;
using System.Collections.Generic;
using System.Linq;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// Passes a LiveOdds feed's reports to the parts subscribed to them and keeps the ids of the
    /// events of the latest alive message
    /// </summary>
    public class LiveOddsFeedMonitor : ILiveOddsFeedMonitor
    {
        private readonly object m_lock = new object();

        private long[] m_active_event_ids = new long[0];

        /// <summary>
        /// Occurs when the feed is connected (login accepted)
        /// </summary>
        public event ConnectionProviderDelegates.ConnectionDelegate OnConnected;

        /// <summary>
        /// Occurs when the feed's connection is lost
        /// </summary>
        public event ConnectionProviderDelegates.ConnectionDelegate OnDisconnected;

        /// <summary>
        /// Occurs for each received entity before it is queued; handlers run in the order they
        /// subscribed and a handler may consume the entity
        /// </summary>
        public event LiveOddsFeedStatusDelegates.MessageInterceptorDelegate OnBeforeParsedMessageReceived;

        /// <summary>
        /// Occurs after an entity has been handed to the client
        /// </summary>
        public event LiveOddsFeedStatusDelegates.MessageDispatchedInterceptorDelegate OnAfterMessageDispatched;

        /// <summary>
        /// Gets the ids of the events listed in the latest alive message
        /// </summary>
        public IEnumerable<long> ActiveEventIds
        {
            get
            {
                lock (m_lock)
                {
                    return m_active_event_ids;
                }
            }
        }

        /// <summary>
        /// Reports that the feed is connected
        /// </summary>
        /// <param name="time">The server time of the connection, if known</param>
        public void Connected(DateTime? time)
        {
            OnConnected?.Invoke(time);
        }

        /// <summary>
        /// Reports that the feed's connection is lost
        /// </summary>
        /// <param name="time">The time of the disconnection, if known</param>
        public void Disconnected(DateTime? time)
        {
            OnDisconnected?.Invoke(time);
        }

        /// <summary>
        /// Reports a received entity before it is queued; an alive message replaces the active events
        /// </summary>
        /// <param name="entity">The entity</param>
        /// <param name="outcome">Tells whether a handler consumed the entity</param>
        public void BeforeParsedMessageReceived(OddsEntityBase entity, LiveOddsFeedStatusDelegates.InterceptionOutcome outcome)
        {
            var alive = entity as Alive;
            if (alive != null && alive.EventHeaders != null)
            {
                var ids = alive.EventHeaders.Select(header => header.Id).ToArray();
                lock (m_lock)
                {
                    m_active_event_ids = ids;
                }
            }
            OnBeforeParsedMessageReceived?.Invoke(entity, outcome);
        }

        /// <summary>
        /// Reports an entity handed to the client
        /// </summary>
        /// <param name="entity">The entity</param>
        /// <param name="status">The outcome of the handover</param>
        public void AfterMessageDispatched(OddsEntityBase entity, DispatchStatus status)
        {
            OnAfterMessageDispatched?.Invoke(entity, status);
        }
    }
}
