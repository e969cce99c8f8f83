using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.Services.SdkConfiguration;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// The error concealment of the feeds whose events are of several kinds (matches and outrights),
    /// each event keyed by its <see cref="EventWrapper.EventWrapperId"/>. Until ErrorRecoveryDelay after
    /// the first alive message of a connection, unsolicited single-event messages are consumed. Then an
    /// event is out of sync when a message number of its live messages is skipped, or when an alive
    /// message tells of a message number not yet seen: it gets an artificial bet stop and a current
    /// request, its live messages are stashed until the reply has ended and then queued after the reply.
    /// </summary>
    public abstract class ErrorManagerBase : IErrorManager
    {
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(ErrorManagerBase));

        private readonly object m_lock = new object();

        /// <summary>
        /// The events of the latest alive message
        /// </summary>
        protected readonly ISet<EventWrapper.EventWrapperId> m_active_events = new HashSet<EventWrapper.EventWrapperId>();

        /// <summary>
        /// Sends the artificial bet stops and the connection stability
        /// </summary>
        protected readonly IFeedRecoveryDispatcher m_error_recovery_dispatcher;

        /// <summary>
        /// The feed's configuration
        /// </summary>
        protected readonly SdkConfigurationLiveOdds m_live_odds_config;

        /// <summary>
        /// The pending current requests of this manager with the entities of their replies so far, by request number
        /// </summary>
        protected readonly IDictionary<long, List<OddsEntityBase>> m_request_and_responses;

        /// <summary>
        /// The request number each event waits for
        /// </summary>
        protected readonly IDictionary<EventWrapper.EventWrapperId, long> m_event_ids_to_request_id;

        private readonly ProtocolProviderType m_protocol_provider_type;
        private readonly ISet<EventWrapper.EventWrapperId> m_bad_events = new HashSet<EventWrapper.EventWrapperId>();
        private readonly Dictionary<EventWrapper.EventWrapperId, List<OddsEntityBase>> m_stashed = new Dictionary<EventWrapper.EventWrapperId, List<OddsEntityBase>>();
        private readonly Dictionary<EventWrapper.EventWrapperId, long> m_last_msgnr = new Dictionary<EventWrapper.EventWrapperId, long>();
        private IMessageDispatcher m_message_dispatcher;
        private bool m_enabled = true;
        private bool m_first_alive;

        /// <summary>
        /// Counts the connects and disconnects, so a delayed alive analysis can tell its connection is gone
        /// </summary>
        private int m_connection_nr;

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorManagerBase"/> class
        /// </summary>
        /// <param name="feed_monitor">The feed monitor whose reports are watched</param>
        /// <param name="error_recovery_dispatcher">Sends the artificial bet stops and the connection stability</param>
        /// <param name="request_producer">Sends the current requests (used by the derived class)</param>
        /// <param name="protocol_provider_type">The feed the recovered entities are queued for</param>
        /// <param name="timekeeper">Gives the server time</param>
        /// <param name="live_odds_config">The feed's configuration</param>
        protected ErrorManagerBase(ILiveOddsFeedMonitor feed_monitor, IFeedRecoveryDispatcher error_recovery_dispatcher, ILiveOddsRequestProducer request_producer, ProtocolProviderType protocol_provider_type, ITimeKeeper timekeeper, SdkConfigurationLiveOdds live_odds_config)
        {
            if (feed_monitor == null)
            {
                throw new ArgumentNullException("feed_monitor");
            }
            if (error_recovery_dispatcher == null)
            {
                throw new ArgumentNullException("error_recovery_dispatcher");
            }
            if (request_producer == null)
            {
                throw new ArgumentNullException("request_producer");
            }
            if (timekeeper == null)
            {
                throw new ArgumentNullException("timekeeper");
            }
            if (live_odds_config == null)
            {
                throw new ArgumentNullException("live_odds_config");
            }
            m_error_recovery_dispatcher = error_recovery_dispatcher;
            m_protocol_provider_type = protocol_provider_type;
            m_live_odds_config = live_odds_config;
            // a request whose reply never comes is forgotten, so its events are requested again
            m_request_and_responses = new AutoExpireDictionary<long, List<OddsEntityBase>>(TimeSpan.FromMinutes(2), TimeSpan.FromSeconds(5));
            m_event_ids_to_request_id = new AutoExpireDictionary<EventWrapper.EventWrapperId, long>(TimeSpan.FromMinutes(2), TimeSpan.FromSeconds(5));

            feed_monitor.OnBeforeParsedMessageReceived += ProcessEntity;
            feed_monitor.OnConnected += HandleConnect;
            feed_monitor.OnDisconnected += time =>
            {
                lock (m_lock)
                {
                    m_connection_nr++;
                    HandleDisconnect(time);
                }
            };
        }

        /// <summary>
        /// Gets a value indicating whether the feed's state is known to be consistent
        /// </summary>
        public bool IsConnectionStable { get; protected set; }

        /// <summary>
        /// Gets or sets the virtual game of the feed (the first one seen)
        /// </summary>
        protected long? VirtualGameId { get; set; }

        /// <summary>
        /// Sets the message dispatcher the recovered entities are queued on
        /// </summary>
        /// <param name="message_dispatcher">The message dispatcher</param>
        public void RegisterMessageDispatcher(IMessageDispatcher message_dispatcher)
        {
            m_message_dispatcher = message_dispatcher;
        }

        /// <summary>
        /// Turns the error recovery on
        /// </summary>
        public void Enable()
        {
            m_enabled = true;
        }

        /// <summary>
        /// Turns the error recovery off
        /// </summary>
        public void Disable()
        {
            m_enabled = false;
        }

        /// <summary>
        /// Handles the loss of the connection: the client is to get artificial bet stops for the active events and the unstable connection
        /// </summary>
        /// <param name="time">The time of the disconnection, if known</param>
        protected abstract void HandleDisconnect(DateTime? time);

        /// <summary>
        /// Sends the client an artificial bet stop for an event out of sync
        /// </summary>
        /// <param name="event_id">The event</param>
        protected abstract void DispatchBetStop(EventWrapper.EventWrapperId event_id);

        /// <summary>
        /// Replaces the active events with those of an alive message
        /// </summary>
        /// <param name="alive">The alive message</param>
        protected abstract void UpdateActiveEvents(Alive alive);

        /// <summary>
        /// Calls <see cref="ProcessEventHeader"/> for each event of an alive message (received ErrorRecoveryDelay ago)
        /// </summary>
        /// <param name="alive">The alive message</param>
        protected abstract void AnalyzeAlive(Alive alive);

        /// <summary>
        /// Sends a current request for (some of) the events out of sync and records them in
        /// <see cref="m_request_and_responses"/> and <see cref="m_event_ids_to_request_id"/>
        /// </summary>
        /// <param name="bad_events">The events out of sync without a pending request (never empty)</param>
        /// <returns>The events requested</returns>
        protected abstract List<EventWrapper.EventWrapperId> SendCurrentRequests(List<EventWrapper.EventWrapperId> bad_events);

        /// <summary>
        /// Marks an event out of sync when the alive message tells of a message number above the highest
        /// one seen; an event seen for the first time takes the number as its starting point
        /// </summary>
        /// <param name="header">The event's header in the alive message</param>
        /// <param name="type">The kind of the event</param>
        protected void ProcessEventHeader(EventHeader header, EventWrapper.HeaderType type)
        {
            if (header == null || !header.Msgnr.HasValue)
            {
                return;
            }
            var key = new EventWrapper.EventWrapperId(header.Id, type);
            long last;
            if (RecordMsgnr(key, header.Msgnr.Value, out last) && header.Msgnr.Value > last)
            {
                g_log.InfoFormat("{0}: alive tells of message {1} of {2}, last seen {3}", m_protocol_provider_type, header.Msgnr.Value, key, last);
                MarkEventAsBad(key);
            }
        }

        /// <summary>
        /// A new connection: unsolicited messages are consumed again until the first alive message is
        /// analysed; the pending requests get no reply any more
        /// </summary>
        private void HandleConnect(DateTime? time)
        {
            lock (m_lock)
            {
                m_connection_nr++;
                IsConnectionStable = false;
                m_first_alive = false;
                m_request_and_responses.Clear();
                m_event_ids_to_request_id.Clear();
            }
        }

        private void MarkEventAsBad(EventWrapper.EventWrapperId key)
        {
            if (m_bad_events.Add(key))
            {
                m_stashed[key] = new List<OddsEntityBase>();
            }
        }

        /// <summary>
        /// Keeps the highest message number seen of an event; tells whether one was seen before (and which)
        /// </summary>
        private bool RecordMsgnr(EventWrapper.EventWrapperId key, long msgnr, out long last)
        {
            var known = m_last_msgnr.TryGetValue(key, out last);
            if (!known || msgnr > last)
            {
                m_last_msgnr[key] = msgnr;
            }
            return known;
        }

        /// <summary>
        /// Analyses an alive message ErrorRecoveryDelay after it was received (so that messages sent
        /// before it have arrived), then recovers the events out of sync or reports a stable connection;
        /// an alive of a connection that has since been lost is not analysed
        /// </summary>
        private void DelayedAliveAnalysis(Alive alive)
        {
            int connection_nr = m_connection_nr;
            Task.Factory.StartNew(() =>
            {
                Thread.Sleep(m_live_odds_config.ErrorRecoveryDelay);
                lock (m_lock)
                {
                    if (connection_nr != m_connection_nr)
                    {
                        return;
                    }
                    m_first_alive = true;
                    AnalyzeAlive(alive);
                    if (!m_bad_events.Any())
                    {
                        if (!IsConnectionStable)
                        {
                            IsConnectionStable = true;
                            m_error_recovery_dispatcher.DispatchConnectionStable(VirtualGameId);
                        }
                        return;
                    }
                    foreach (var bad_event in m_bad_events)
                    {
                        DispatchBetStop(bad_event);
                    }
                    var not_requested = m_bad_events.Where(e => !m_event_ids_to_request_id.ContainsKey(e)).ToList();
                    if (not_requested.Any())
                    {
                        SendCurrentRequests(not_requested);
                    }
                }
            }).ContinueWith(task => g_log.Error(m_protocol_provider_type + ": alive analysis failed", task.Exception), TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Looks at each received entity before it is queued (see the class summary)
        /// </summary>
        private void ProcessEntity(OddsEntityBase entity, LiveOddsFeedStatusDelegates.InterceptionOutcome outcome)
        {
            lock (m_lock)
            {
                if (!m_enabled || entity == null || outcome.Outcome != LiveOddsFeedStatusDelegates.InterceptionOutcomeStatus.CONTINUE)
                {
                    return;
                }
                if (!VirtualGameId.HasValue && entity.VirtualGameId.HasValue)
                {
                    VirtualGameId = entity.VirtualGameId;
                }
                var alive = entity as Alive;
                if (alive != null)
                {
                    UpdateActiveEvents(alive);
                    DelayedAliveAnalysis(alive);
                    return;
                }
                if (entity.ReplyType == OddsReplyType.CURRENT && entity.ReplyNr.HasValue && m_request_and_responses.ContainsKey(entity.ReplyNr.Value))
                {
                    outcome.Outcome = LiveOddsFeedStatusDelegates.InterceptionOutcomeStatus.CONSUMED;
                    ProcessReply(entity, entity.ReplyNr.Value);
                    return;
                }
                EventWrapper wrapper;
                if (entity.ReplyType.HasValue || !EventWrapper.TryCreateFromEntityBase(entity, out wrapper))
                {
                    return;
                }
                if (!m_first_alive)
                {
                    // the state before the first analysed alive message is unknown
                    outcome.Outcome = LiveOddsFeedStatusDelegates.InterceptionOutcomeStatus.CONSUMED;
                    return;
                }
                long last_msgnr;
                var skipped = wrapper.Header.Msgnr.HasValue && RecordMsgnr(wrapper.Key, wrapper.Header.Msgnr.Value, out last_msgnr) && wrapper.Header.Msgnr.Value > last_msgnr + 1;
                if (!m_bad_events.Contains(wrapper.Key))
                {
                    if (skipped)
                    {
                        g_log.InfoFormat("{0}: {1} skipped a message (received {2})", m_protocol_provider_type, wrapper.Key, wrapper.Header.Msgnr);
                        outcome.Outcome = LiveOddsFeedStatusDelegates.InterceptionOutcomeStatus.CONSUMED;
                        MarkEventAsBad(wrapper.Key);
                    }
                    return;
                }
                outcome.Outcome = LiveOddsFeedStatusDelegates.InterceptionOutcomeStatus.CONSUMED;
                List<OddsEntityBase> stash;
                if (!m_stashed.TryGetValue(wrapper.Key, out stash))
                {
                    m_stashed[wrapper.Key] = stash = new List<OddsEntityBase>();
                }
                EventWrapper last;
                if (!stash.Any() || !EventWrapper.TryCreateFromEntityBase(stash.Last(), out last) || !last.Header.Msgnr.HasValue
                    || !wrapper.Header.Msgnr.HasValue || wrapper.Header.Msgnr.Value > last.Header.Msgnr.Value)
                {
                    stash.Add(entity);
                }
            }
        }

        /// <summary>
        /// Collects an entity of the reply to this manager's current request; at the reply's end queues
        /// the reply, then the entities stashed meanwhile, and takes the requested events as recovered
        /// </summary>
        private void ProcessReply(OddsEntityBase entity, long reply_nr)
        {
            if (entity.Status == OddsStatus.REPLYSTART)
            {
                return;
            }
            if (entity.Status != OddsStatus.REPLYEND)
            {
                m_request_and_responses[reply_nr].Add(entity);
                return;
            }
            EnqueueAll(m_request_and_responses[reply_nr]);
            foreach (var event_id in m_event_ids_to_request_id.Where(x => x.Value == reply_nr).Select(x => x.Key).ToList())
            {
                List<OddsEntityBase> stash;
                if (m_stashed.TryGetValue(event_id, out stash))
                {
                    EnqueueAll(stash);
                    m_stashed.Remove(event_id);
                }
                m_bad_events.Remove(event_id);
                m_event_ids_to_request_id.Remove(event_id);
            }
            m_request_and_responses.Remove(reply_nr);
        }

        private void EnqueueAll(IEnumerable<OddsEntityBase> entities)
        {
            foreach (var entity in entities)
            {
                m_message_dispatcher.EnqueueEntity(m_protocol_provider_type, entity);
            }
        }
    }
}
