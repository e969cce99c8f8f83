using System;
using System.Collections.Generic;
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// Collects the replies to the client's requests (event status, event messages): each entity
    /// between the replystart and the replyend carrying the request's number is consumed and kept,
    /// and at the replyend the collected reply is handed to the feed dispatcher
    /// </summary>
    public class UserRequestManager
    {
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(UserRequestManager));

        /// <summary>
        /// How long a request waits for its reply before it is forgotten
        /// </summary>
        private static readonly TimeSpan g_request_max_age = TimeSpan.FromMinutes(10);

        private readonly object m_lock = new object();

        private readonly ILiveOddsFeedDispatcher m_feed_dispatcher;

        /// <summary>
        /// The requests waiting for their reply, by request (= reply) number
        /// </summary>
        private readonly IDictionary<long, PendingRequest> m_pending;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserRequestManager"/> class
        /// </summary>
        /// <param name="request_producer">Tells of each client request sent</param>
        /// <param name="feed_monitor">Tells of each received entity</param>
        /// <param name="feed_dispatcher">Hands the collected replies to the client</param>
        public UserRequestManager(ILiveOddsRequestProducer request_producer, ILiveOddsFeedMonitor feed_monitor, ILiveOddsFeedDispatcher feed_dispatcher)
        {
            if (request_producer == null)
            {
                throw new ArgumentNullException("request_producer");
            }
            if (feed_monitor == null)
            {
                throw new ArgumentNullException("feed_monitor");
            }
            if (feed_dispatcher == null)
            {
                throw new ArgumentNullException("feed_dispatcher");
            }
            m_feed_dispatcher = feed_dispatcher;
            m_pending = new AutoExpireDictionary<long, PendingRequest>(g_request_max_age, TimeSpan.FromMinutes(1));

            request_producer.OnRequestAdded += RequestAdded;
            feed_monitor.OnBeforeParsedMessageReceived += EntityReceived;
            feed_monitor.OnDisconnected += Disconnected;
        }

        /// <summary>
        /// Starts waiting for the reply to a request
        /// </summary>
        /// <param name="reply_nr">The request's number</param>
        private void RequestAdded(long reply_nr)
        {
            lock (m_lock)
            {
                m_pending[reply_nr] = new PendingRequest();
            }
        }

        /// <summary>
        /// Consumes and collects an entity of a pending request's reply; hands the reply over at its end
        /// </summary>
        private void EntityReceived(OddsEntityBase entity, LiveOddsFeedStatusDelegates.InterceptionOutcome outcome)
        {
            if (entity == null || outcome.Outcome != LiveOddsFeedStatusDelegates.InterceptionOutcomeStatus.CONTINUE || !entity.ReplyNr.HasValue)
            {
                return;
            }
            var reply_nr = entity.ReplyNr.Value;
            PendingRequest pending;
            lock (m_lock)
            {
                if (!m_pending.TryGetValue(reply_nr, out pending))
                {
                    return;
                }
                outcome.Outcome = LiveOddsFeedStatusDelegates.InterceptionOutcomeStatus.CONSUMED;
                if (entity.ReplyType.HasValue)
                {
                    pending.ReplyType = entity.ReplyType;
                }
                var marker = entity as ReplyStartEnd;
                if (marker == null)
                {
                    pending.Request.List.Add(entity);
                    return;
                }
                if (marker.IsStart)
                {
                    return;
                }
                m_pending.Remove(reply_nr);
            }
            g_log.DebugFormat("Reply {0} ({1}) complete: {2} entities", reply_nr, pending.ReplyType, pending.Request.List.Count);
            m_feed_dispatcher.DispatchUserRequest(pending.Request, pending.ReplyType, reply_nr);
        }

        /// <summary>
        /// Forgets the pending requests: their replies do not come after a disconnection
        /// </summary>
        private void Disconnected(DateTime? time)
        {
            lock (m_lock)
            {
                if (m_pending.Count > 0)
                {
                    g_log.InfoFormat("Disconnected: {0} requests left without reply", m_pending.Count);
                }
                m_pending.Clear();
            }
        }

        /// <summary>
        /// A request waiting for its reply
        /// </summary>
        private class PendingRequest
        {
            public readonly UserRequest Request = new UserRequest();

            public OddsReplyType? ReplyType;
        }
    }
}
