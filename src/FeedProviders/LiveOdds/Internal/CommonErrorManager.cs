namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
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
    using Renlavan.SDK.FeedProviders.LiveOdds.Common.Logging;
    using Renlavan.SDK.FeedProviders.LiveOdds.Outrights;
    using Renlavan.SDK.Messages.Interfaces;
    using Renlavan.SDK.Services.SdkConfiguration;

    /// <summary>
    /// Common error manager to be used for error concealment
    /// </summary>
    public abstract class CommonErrorManager : IErrorManager
    {
        /// <summary>
        /// Static, so every error manager instance in the process serializes on this one lock, not
        /// just this instance.
        /// </summary>
        private static readonly object g_lock = new object();
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(CommonErrorManager));

        /// <summary>
        /// The m_active events
        /// </summary>
        protected readonly ISet<long> m_active_events;

        /// <summary>
        /// The m_bad events
        /// </summary>
        protected readonly ISet<long> m_bad_events;

        /// <summary>
        /// The m_current request possible
        /// </summary>
        protected readonly IDictionary<long, bool> m_current_request_possible;

        /// <summary>
        /// The m_entities received during recovery
        /// </summary>
        protected readonly IDictionary<long, List<SingleHeaderEvent>> m_entities_received_during_recovery;

        /// <summary>
        /// The m_error recovery dispatcher
        /// </summary>
        protected readonly IFeedRecoveryDispatcher m_error_recovery_dispatcher;

        /// <summary>
        /// The m_event ids to request id
        /// </summary>
        protected readonly IDictionary<long, long> m_event_ids_to_request_id;

        /// <summary>
        /// The m_event reply timestamp
        /// </summary>
        protected readonly IDictionary<long, DateTime> m_event_reply_timestamp;

        /// <summary>
        /// The m_live odds config
        /// </summary>
        protected readonly SdkConfigurationLiveOdds m_live_odds_config;

        /// <summary>
        /// The m_protocol provider type
        /// </summary>
        protected readonly ProtocolProviderType m_protocol_provider_type;

        /// <summary>
        /// The m_request and responses
        /// </summary>
        protected readonly IDictionary<long, List<SingleHeaderEvent>> m_request_and_responses;

        /// <summary>
        /// The m_request producer
        /// </summary>
        protected readonly ILiveOddsRequestProducer m_request_producer;

        /// <summary>
        /// The m_timekeeper
        /// </summary>
        protected readonly ITimeKeeper m_timekeeper;

        /// <summary>
        /// Is enabling strict error recovery required
        /// </summary>
        protected bool m_enabled;
        /// <summary>
        /// Have we received "alive" message at least once
        /// </summary>
        protected bool m_first_alive;

        /// <summary>
        /// Gets or sets the message dispatcher.
        /// </summary>
        /// <value>The message dispatcher.</value>
        protected IMessageDispatcher m_message_dispatcher;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommonErrorManager" /> class.
        /// </summary>
        /// <param name="feed_monitor">The feed monitor.</param>
        /// <param name="error_recovery_dispatcher">The error recovery dispatcher.</param>
        /// <param name="request_producer">The request producer.</param>
        /// <param name="protocol_provider_type">Type of the protocol provider.</param>
        /// <param name="timekeeper">The timekeeper.</param>
        /// <param name="live_odds_config">The live odds configuration.</param>
        /// <exception cref="System.ArgumentNullException">feed_monitor</exception>
        /// <exception cref="System.ArgumentNullException">error_recovery_dispatcher</exception>
        /// <exception cref="System.ArgumentNullException">request_producer</exception>
        /// <exception cref="System.ArgumentNullException">timekeeper</exception>
        /// <exception cref="System.ArgumentNullException">live_odds_config</exception>
        protected CommonErrorManager(ILiveOddsFeedMonitor feed_monitor,
            IFeedRecoveryDispatcher error_recovery_dispatcher,
            ILiveOddsRequestProducer request_producer,
            ProtocolProviderType protocol_provider_type,
            ITimeKeeper timekeeper,
            SdkConfigurationLiveOdds live_odds_config)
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

            // Hooked before parsing so ProcessEntity can consume an entity before it reaches the
            // client; the dispatched hook drives the re-request bookkeeping.
            feed_monitor.OnBeforeParsedMessageReceived += ProcessEntity;
            feed_monitor.OnAfterMessageDispatched += EntityDispatched;

            feed_monitor.OnDisconnected += HandleDisconnect;
            feed_monitor.OnConnected += HandleConnect;

            m_error_recovery_dispatcher = error_recovery_dispatcher;
            m_request_producer = request_producer;
            m_protocol_provider_type = protocol_provider_type;
            m_timekeeper = timekeeper;
            m_live_odds_config = live_odds_config;

            m_active_events = new SortedSet<long>();

            m_bad_events = new SortedSet<long>();

            var cache_cleanup_max_age = live_odds_config.CleanupMaxAge;
            var cache_cleanup_interval = live_odds_config.CleanupInterval;

            // These caches expire by the configured age, so recovery state for an event whose
            // reply never arrives is dropped rather than kept forever.
            m_event_reply_timestamp = new AutoExpireDictionary<long, DateTime>(cache_cleanup_max_age, cache_cleanup_interval);
            m_event_ids_to_request_id = new AutoExpireDictionary<long, long>(cache_cleanup_max_age, cache_cleanup_interval);
            m_entities_received_during_recovery = new AutoExpireDictionary<long, List<SingleHeaderEvent>>(cache_cleanup_max_age, cache_cleanup_interval);

            // Request and response state lasts only two minutes, checked every five seconds; a
            // current request that has not finished by then loses its collected responses.
            var cache_timeout = TimeSpan.FromMinutes(2);
            var cache_interval = TimeSpan.FromSeconds(5);

            m_request_and_responses = new AutoExpireDictionary<long, List<SingleHeaderEvent>>(cache_timeout, cache_interval);
            m_current_request_possible = new AutoExpireDictionary<long, bool>(cache_timeout, cache_interval);

            m_enabled = true;
            m_first_alive = false;
        }

        /// <summary>
        /// Gets a value indicating whether connection is stable.
        /// </summary>
        /// <value><c>true</c> if connection stable; otherwise, <c>false</c>.</value>
        public virtual bool IsConnectionStable { get; protected set; }

        /// <summary>
        /// Counts the connects and disconnects, so a delayed alive analysis can tell its connection is gone
        /// </summary>
        private int m_connection_nr;

        /// <summary>
        /// Gets or sets the virtual game identifier.
        /// </summary>
        /// <value>The virtual game identifier.</value>
        protected long? VirtualGameId { get; set; }

        /// <summary>
        /// Checks the received entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>long?.</returns>
        protected abstract long? CheckReceivedEntity(SingleHeaderEvent entity);

        /// <summary>
        /// Events the entity dispatched.
        /// </summary>
        /// <param name="entity">The entity.</param>
        protected abstract void EventEntityDispatched(SingleHeaderEvent entity);

        /// <summary>
        /// Processes the alive.
        /// </summary>
        /// <param name="alive">The alive.</param>
        protected abstract void ProcessAlive(Alive alive);

        /// <summary>
        /// Is entity for stashing in line.
        /// </summary>
        /// <param name="last">The last entity.</param>
        /// <param name="current">The current entity.</param>
        /// <returns><c>true</c> if the current entity should be stashed after the last one.</returns>
        ///<remarks>Used in stashing procedure</remarks>
        protected abstract bool IsEntityForStashingInLine(SingleHeaderEvent last, SingleHeaderEvent current);

        /// <summary>
        /// Disables this instance.
        /// </summary>
        public virtual void Disable()
        {
            // Calling Disable or Enable twice in a row throws, so callers must track the current
            // state.
            if (!m_enabled)
            {
                throw new InvalidOperationException("Already disabled");
            }
            m_enabled = false;
        }

        /// <summary>
        /// Enables this instance.
        /// </summary>
        public virtual void Enable()
        {
            if (m_enabled)
            {
                throw new InvalidOperationException("Already enabled");
            }

            m_enabled = true;
        }

        /// <summary>
        /// Registers the message dispatcher.
        /// </summary>
        /// <param name="message_dispatcher">The message dispatcher.</param>
        public virtual void RegisterMessageDispatcher(IMessageDispatcher message_dispatcher)
        {
            m_message_dispatcher = message_dispatcher;
        }

        /// <summary>
        /// Delayeds the alive analysis.
        /// </summary>
        /// <param name="alive">The alive.</param>
        protected virtual void DelayedAliveAnalysis(Alive alive)
        {
            // Runs off the feed thread. Analysis waits ErrorRecoveryDelay, presumably so messages
            // that arrive late can still mark events bad or settle first. An alive of a connection
            // that has since been lost is not analysed.
            int connection_nr = m_connection_nr;
            Task.Factory.StartNew(() =>
            {
                Thread.Sleep(m_live_odds_config.ErrorRecoveryDelay);
                if (connection_nr != m_connection_nr)
                {
                    return;
                }
                // Set only after the delay, so entities received before the first analysis are
                // consumed rather than checked.
                if (!m_first_alive)
                {
                    m_first_alive = true;
                }
                // The sleep happens outside the lock so the feed thread is not blocked while this
                // waits.
                lock (g_lock)
                {
                    ProcessAlive(alive);
                    ProcessBadEvents();
                }
            });
        }

        /// <summary>
        /// Dispatch artificial bet stop for the specified event id.
        /// </summary>
        /// <param name="event_id">The event id.</param>
        protected virtual void DispatchBetStop(long event_id)
        {
            m_error_recovery_dispatcher.DispatchArtificialBetStop(VirtualGameId, event_id);
        }

        /// <summary>
        /// Enqueues all entities to message dispatcher.
        /// </summary>
        /// <param name="entities">The entities.</param>
        protected virtual void EnqueueAll(IEnumerable<SingleHeaderEvent> entities)
        {
            foreach (var entity in entities)
            {
                m_message_dispatcher.EnqueueEntity(m_protocol_provider_type, entity);
            }
        }

        /// <summary>
        /// Entities the dispatched.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="status">The <see cref="DispatchStatus"/>.</param>
        protected virtual void EntityDispatched(OddsEntityBase entity, DispatchStatus status)
        {
            lock (g_lock)
            {
                var single_header_odds_entity = entity as SingleHeaderEvent;
                if (single_header_odds_entity != null)
                {
                    var event_id = single_header_odds_entity.EventHeader.Id;
                    if (m_event_reply_timestamp.ContainsKey(event_id))
                    {
                        // A new current request is allowed only once an entity dispatched after
                        // the reply started is seen, which shows the earlier reply has gone
                        // through the queue.
                        if (single_header_odds_entity.Timestamp > m_event_reply_timestamp[event_id])
                        {
                            m_current_request_possible[event_id] = true;
                        }
                    }
                    else
                    {
                        // With no reply timestamp recorded for the event, any dispatched entity
                        // makes a current request possible again.
                        m_current_request_possible[event_id] = true;
                    }
                    EventEntityDispatched(single_header_odds_entity);
                }
            }
        }

        /// <summary>
        /// Filter input events to those still missed in queue
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>List&lt;System.Int64&gt;.</returns>
        protected virtual List<long> FilterEventsStillInQueue(IEnumerable<long> input)
        {
            // An event with no entry has never been requested, so it qualifies; an entry set to
            // false means a request is still pending and the event is skipped.
            var filtered_bad_events = new List<long>();
            foreach (var eventId in input)
            {
                if (!m_current_request_possible.ContainsKey(eventId))
                {
                    filtered_bad_events.Add(eventId);
                }
                else
                {
                    if (m_current_request_possible[eventId])
                    {
                        filtered_bad_events.Add(eventId);
                    }
                }
            }

            return filtered_bad_events;
        }

        /// <summary>
        /// Flags as consumed.
        /// </summary>
        /// <param name="outcome">The outcome.</param>
        protected virtual void FlagAsConsumed(LiveOddsFeedStatusDelegates.InterceptionOutcome outcome)
        {
            outcome.Outcome = LiveOddsFeedStatusDelegates.InterceptionOutcomeStatus.CONSUMED;
        }

        /// <summary>
        /// Gets the current server time.
        /// </summary>
        /// <returns>DateTime.</returns>
        /// <exception cref="System.InvalidOperationException">There was at least one alive in queue, time should not be null</exception>
        protected DateTime GetCurrentServerTime()
        {
            // Only called while handling a reply, which comes after at least one alive message, so
            // a null server time is treated as an invariant breach.
            var current_time = m_timekeeper.ServerTime;
            if (current_time == null)
            {
                throw new InvalidOperationException("There was at least one alive in queue, time should not be null");
            }

            return current_time.Value;
        }

        /// <summary>
        /// Handles the connect.
        /// </summary>
        /// <param name="time">The time.</param>
        protected virtual void HandleConnect(DateTime? time)
        {
            Interlocked.Increment(ref m_connection_nr);
            IsConnectionStable = false;
            m_first_alive = false;
        }

        /// <summary>
        /// Handles when feed connection is lost.
        /// </summary>
        protected virtual void HandleDisconnect(DateTime? time)
        {
            Interlocked.Increment(ref m_connection_nr);
            IsConnectionStable = false;
            // Every event from the last alive message gets a bet stop before the connection is
            // reported unstable.
            m_error_recovery_dispatcher.DispatchArtificialBetStops(VirtualGameId, m_active_events);
            m_error_recovery_dispatcher.DispatchConnectionUnstable(VirtualGameId);
        }

        /// <summary>
        /// Determines whether received entity has same reply number as registered in outstanding requests
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns><c>true</c> if entity response to registered request, <c>false</c> otherwise.</returns>
        protected virtual bool IsMyRequest(OddsEntityBase entity)
        {
            if ((entity.ReplyType == OddsReplyType.CURRENT) && (entity.ReplyNr.HasValue))
            {
                // Only CURRENT replies whose number matches a request this manager sent count as
                // its own; other replies go through the normal path.
                return m_request_and_responses.ContainsKey(entity.ReplyNr.Value);
            }
            return false;
        }

        /// <summary>
        /// Marks the connection as stable.
        /// </summary>
        /// <param name="virtual_game_id">The event identifier.</param>
        protected virtual void MarkConnectionAsStable(long? virtual_game_id)
        {
            // Stable is announced only on the transition, so repeated clean alive messages do not
            // send the notification again.
            if (!IsConnectionStable)
            {
                IsConnectionStable = true;
                m_error_recovery_dispatcher.DispatchConnectionStable(virtual_game_id);
            }
        }

        /// <summary>
        /// Marks the event as bad.
        /// </summary>
        /// <param name="event_id">The event id.</param>
        protected void MarkEventAsBad(long event_id)
        {
            // The stash is created only when the event first turns bad, so a repeat call does not
            // wipe entities already held back.
            if (!m_bad_events.Contains(event_id))
            {
                m_bad_events.Add(event_id);
                m_entities_received_during_recovery[event_id] = new List<SingleHeaderEvent>();
            }
        }

        /// <summary>
        /// Processes the bad events.
        /// </summary>
        protected void ProcessBadEvents()
        {
            // With no bad events, the connection is treated as stable; otherwise no stable notice
            // is sent until all bad events are resolved.
            if (!m_bad_events.Any())
            {
                MarkConnectionAsStable(VirtualGameId);
                return;
            }

            // Bad events get a bet stop on every alive analysis, even while their current request
            // is still pending.
            foreach (var bad_event in m_bad_events)
            {
                DispatchBetStop(bad_event);
            }

            // Only events sent in this request, which may be limited to the chunk size, are
            // blocked from being re-requested; the rest wait for a later alive message.
            foreach (var event_make_current_request_for in SendCurrentRequests(FilterEventsStillInQueue(m_bad_events)))
            {
                m_current_request_possible[event_make_current_request_for] = false;
            }
        }

        /// <summary>
        /// Processes the incoming entity to look for possible errors.
        /// </summary>
        /// <param name="entity">The <see cref="OddsEntityBase" />.</param>
        /// <param name="outcome">The outcome.</param>
        /// <exception cref="ArgumentNullException">entity</exception>
        protected virtual void ProcessEntity(OddsEntityBase entity, LiveOddsFeedStatusDelegates.InterceptionOutcome outcome)
        {
            lock (g_lock)
            {
                // The check runs before the null check, so a null entity is ignored while disabled
                // or when an earlier interceptor stopped processing.
                if (!m_enabled || outcome.Outcome != LiveOddsFeedStatusDelegates.InterceptionOutcomeStatus.CONTINUE)
                {
                    // do not process disabled strategy or entity parsing stopped
                    return;
                }
                if (entity == null)
                {
                    throw new ArgumentNullException("entity");
                }

                // The first virtual game id seen is kept for good and used for all later bet stops
                // and requests.
                if (!VirtualGameId.HasValue && entity.VirtualGameId != null)
                {
                    VirtualGameId = entity.VirtualGameId;
                }

                if (entity.Status == OddsStatus.ALIVE)
                {
                    var alive_message = (Alive)entity;
                    UpdateActiveEvents(alive_message);
                    DelayedAliveAnalysis(alive_message);
                    return;
                }

                if (IsMyRequest(entity))
                {
                    FlagAsConsumed(outcome);

                    long? reply_number = entity.ReplyNr;
                    var odds_status = entity.Status;
                    switch (odds_status)
                    {
                        case OddsStatus.REPLYSTART:
                            // Each event in this reply records the server time when the reply
                            // started, so EntityDispatched can tell replayed entities from older
                            // ones.
                            foreach (var event_id in m_event_ids_to_request_id.Where(x => x.Value == reply_number))
                            {
                                m_event_reply_timestamp.Add(event_id.Key, GetCurrentServerTime());
                            }

                            break;
                        case OddsStatus.REPLYEND:
                            // Replay order is the reply contents first, then the entities held
                            // back during recovery, so live updates are applied over the fresh
                            // state.
                            EnqueueAll(m_request_and_responses[reply_number.Value]);
                            foreach (var event_id in m_event_ids_to_request_id.Where(x => x.Value == reply_number))
                            {
                                var id = event_id.Key;
                                if (m_entities_received_during_recovery.ContainsKey(id))
                                {
                                    EnqueueAll(m_entities_received_during_recovery[id]);
                                    m_entities_received_during_recovery.Remove(id);
                                }
                                // The event leaves the bad set only when its reply ends; the
                                // request-id mapping stays until its cache entry expires.
                                m_bad_events.Remove(id);
                            }

                            m_request_and_responses.Remove(reply_number.Value);
                            break;
                        default:
                            // Any status between start and end is assumed to be a single header
                            // event and is collected until REPLYEND.
                            var single_header_odds_entity = (SingleHeaderEvent)entity;
                            m_request_and_responses[reply_number.Value].Add(single_header_odds_entity);
                            break;
                    }
                }
                else if (entity is SingleHeaderEvent)
                {
                    // Only unsolicited live messages are checked; replies to requests from other
                    // sources pass through untouched.
                    if (!entity.ReplyType.HasValue)
                    {
                        if (m_first_alive)
                        {
                            var single_header_odds_entity = entity as SingleHeaderEvent;
                            var event_id = single_header_odds_entity.EventHeader.Id;
                            var event_marked_as_bad = m_bad_events.Contains(event_id);

                            // is this entity such type that we need current request to reestablish our knowledge
                            var scout_type = CheckReceivedEntity(single_header_odds_entity);
                            // A message that shows the event is out of sync is consumed instead of
                            // stashed; recovery comes from the current request.
                            if ((scout_type != null) && !event_marked_as_bad)
                            {
                                FlagAsConsumed(outcome);
                                MarkEventAsBad(event_id);
                                return;
                            }

                            // the event is already bad
                            if (event_marked_as_bad)
                            {
                                FlagAsConsumed(outcome);

                                g_log.Info(string.Format("{0} Stashed entity for {1} msgnr {2}",
                                                         GetType().Name, event_id, entity.Msgnr));
                                // event is already known to be bad, stash it in normal manner
                                if (!m_entities_received_during_recovery.ContainsKey(event_id))
                                {
                                    m_entities_received_during_recovery[event_id] = new List<SingleHeaderEvent>();
                                }
                                var collection = m_entities_received_during_recovery[event_id];
                                var last_entity_received_for_event = collection.Any() ? collection.Last() : null;

                                // The subclass decides whether the entity fits after the last
                                // stashed one; if not, it is dropped. The last entity is null when
                                // the stash is empty.
                                if (IsEntityForStashingInLine(last_entity_received_for_event, single_header_odds_entity))
                                {
                                    collection.Add(single_header_odds_entity);
                                }
                            }
                        }
                        else
                        {
                            // if sport monitor is starting, we should consume unfetched messages 
                            FlagAsConsumed(outcome);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Send current request to feed provider
        /// </summary>
        /// <param name="bad_events">The bad events.</param>
        /// <returns>List&lt;System.Int64&gt;.</returns>
        protected virtual List<long> SendCurrentRequests(List<long> bad_events)
        {
            if (!bad_events.Any())
            {
                return new List<long>();
            }

            var max_current_request_size = m_live_odds_config.ErrorRecoveryMaxChunkSize;
            List<long> events;
            // With, say, 250 bad events and a chunk size of 100, only the first 100 are requested
            // now.
            if (bad_events.Count > max_current_request_size)
            {
                g_log.DebugFormat("Too much out of sync events, doing current request for first {0} events", max_current_request_size);
                events = bad_events.GetRange(0, max_current_request_size);
            }
            else
            {
                events = bad_events;
                g_log.DebugFormat("Doing current request for {0} events", bad_events.Count);
            }

            var current_request = m_request_producer.SendCurrentRequest(VirtualGameId, events);
            // Registered before any reply arrives, so IsMyRequest recognizes the reply start.
            m_request_and_responses.Add(current_request, new List<SingleHeaderEvent>());
            foreach (var event_id in events)
            {
                // Add replaces an unexpired mapping from an earlier request.
                m_event_ids_to_request_id.Add(event_id, current_request);
            }

            return events;
        }

        /// <summary>
        /// Updates the active events by using Alive message
        /// </summary>
        /// <param name="alive">The alive.</param>
        protected virtual void UpdateActiveEvents(Alive alive)
        {
            // Each alive message replaces the active set completely; an event missing from it gets
            // no bet stop on disconnect.
            m_active_events.Clear();
            foreach (var header in alive.EventHeaders)
            {
                m_active_events.Add(header.Id);
            }
        }
    }
}
