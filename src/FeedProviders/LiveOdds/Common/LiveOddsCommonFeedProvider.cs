using System;
using System.Collections.Generic;
using log4net;
using log4net.Core;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Exceptions;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.FeedProviders.LiveOdds.Internal;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// The base of the LiveOdds-family feeds: joins the protocol provider, the feed monitor, the
    /// feed dispatcher and the message dispatcher. Each parsed message is converted into an entity
    /// (<see cref="Convert"/>), shown to the monitor's interceptors (error manager, user request
    /// manager) and, unless one of them consumed it, queued on the message dispatcher, whose thread
    /// hands it to the feed dispatcher and so to the client's handlers.
    /// </summary>
    public abstract class LiveOddsCommonFeedProvider : ILiveOddsCommon
    {
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveOddsCommonFeedProvider));

        /// <summary>
        /// The protocol provider the feed's messages come from and its requests go to
        /// </summary>
        protected IProtocolProvider m_proto_provider;

        /// <summary>
        /// The hub the feed reports connection changes and entities to
        /// </summary>
        protected ILiveOddsFeedMonitor m_feed_monitor;

        /// <summary>
        /// Raises the client events
        /// </summary>
        protected ILiveOddsFeedDispatcher m_feed_dispatcher;

        /// <summary>
        /// Builds and sends the requests
        /// </summary>
        protected ILiveOddsRequestProducer m_request_producer;

        /// <summary>
        /// Watches the feed for lost messages
        /// </summary>
        protected IErrorManager m_error_manager;

        /// <summary>
        /// Estimates the server time; fed with the time of each alive message
        /// </summary>
        protected ITimeKeeper m_timekeeper;

        /// <summary>
        /// The logger of the feed
        /// </summary>
        protected ISdkLogger m_sdk_logger;

        /// <summary>
        /// The SDK, started together with the feed
        /// </summary>
        protected IStartable m_sdk;

        /// <summary>
        /// Whether the feed is started
        /// </summary>
        protected volatile bool m_is_started;

        /// <summary>
        /// The languages of the latest meta information; also the lock of its readers and writers
        /// </summary>
        protected readonly HashSet<string> m_meta_translation_languages = new HashSet<string>();

        /// <summary>
        /// The message dispatcher the entities are queued on
        /// </summary>
        protected IMessageDispatcher m_msg_dispatcher;

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveOddsCommonFeedProvider"/> class and
        /// subscribes to the protocol provider and the feed dispatcher (a missing part is left for
        /// the derived class to report)
        /// </summary>
        /// <param name="base_sdk">The SDK, started together with the feed</param>
        /// <param name="proto_provider">The protocol provider of the feed</param>
        /// <param name="feed_monitor">The feed monitor</param>
        /// <param name="feed_dispatcher">The feed dispatcher</param>
        /// <param name="request_producer">The request producer</param>
        /// <param name="error_manager">The error manager</param>
        /// <param name="timekeeper">The server time keeper</param>
        /// <param name="sdk_logger">The logger of the feed</param>
        protected LiveOddsCommonFeedProvider(IStartable base_sdk, IProtocolProvider proto_provider, ILiveOddsFeedMonitor feed_monitor, ILiveOddsFeedDispatcher feed_dispatcher, ILiveOddsRequestProducer request_producer, IErrorManager error_manager, ITimeKeeper timekeeper, ISdkLogger sdk_logger)
        {
            m_sdk = base_sdk;
            m_proto_provider = proto_provider;
            m_feed_monitor = feed_monitor;
            m_feed_dispatcher = feed_dispatcher;
            m_request_producer = request_producer;
            m_error_manager = error_manager;
            m_timekeeper = timekeeper;
            m_sdk_logger = sdk_logger;

            if (proto_provider != null)
            {
                proto_provider.OnParsedMessageReceived += ParsedMessageReceivedHandler;
                proto_provider.OnInvalidMessageReceived += InvalidMessageReceivedHandler;
                proto_provider.OnConnected += ConnectedHandler;
                proto_provider.OnDisconnected += DisconnectedHandler;
            }
            if (feed_dispatcher != null)
            {
                feed_dispatcher.AfterMessageDispatched += MessageDispatchedHandler;
            }
        }

        #region Events

        /// <summary>
        /// Occurs when an alive message is received
        /// </summary>
        public virtual event EventHandler<AliveEventArgs> OnAlive
        {
            add { LogSubscription("OnAlive", true); m_feed_dispatcher.OnAlive += value; }
            remove { LogSubscription("OnAlive", false); m_feed_dispatcher.OnAlive -= value; }
        }

        /// <summary>
        /// Occurs when betting on an event starts
        /// </summary>
        public virtual event EventHandler<BetStartEventArgs> OnBetStart
        {
            add { LogSubscription("OnBetStart", true); m_feed_dispatcher.OnBetStart += value; }
            remove { LogSubscription("OnBetStart", false); m_feed_dispatcher.OnBetStart -= value; }
        }

        /// <summary>
        /// Occurs when betting on an event stops (also sent by the SDK itself when it cannot trust an event's state)
        /// </summary>
        public virtual event EventHandler<BetStopEventArgs> OnBetStop
        {
            add { LogSubscription("OnBetStop", true); m_feed_dispatcher.OnBetStop += value; }
            remove { LogSubscription("OnBetStop", false); m_feed_dispatcher.OnBetStop -= value; }
        }

        /// <summary>
        /// Occurs when bets are cancelled
        /// </summary>
        public virtual event EventHandler<BetCancelEventArgs> OnBetCancel
        {
            add { LogSubscription("OnBetCancel", true); m_feed_dispatcher.OnBetCancel += value; }
            remove { LogSubscription("OnBetCancel", false); m_feed_dispatcher.OnBetCancel -= value; }
        }

        /// <summary>
        /// Occurs when a bet cancellation is undone
        /// </summary>
        public virtual event EventHandler<BetCancelUndoEventArgs> OnBetCancelUndo
        {
            add { LogSubscription("OnBetCancelUndo", true); m_feed_dispatcher.OnBetCancelUndo += value; }
            remove { LogSubscription("OnBetCancelUndo", false); m_feed_dispatcher.OnBetCancelUndo -= value; }
        }

        /// <summary>
        /// Occurs when bets are cleared (settled)
        /// </summary>
        public virtual event EventHandler<BetClearEventArgs> OnBetClear
        {
            add { LogSubscription("OnBetClear", true); m_feed_dispatcher.OnBetClear += value; }
            remove { LogSubscription("OnBetClear", false); m_feed_dispatcher.OnBetClear -= value; }
        }

        /// <summary>
        /// Occurs when a bet clearing is rolled back
        /// </summary>
        public virtual event EventHandler<BetClearRollbackEventArgs> OnBetClearRollback
        {
            add { LogSubscription("OnBetClearRollback", true); m_feed_dispatcher.OnBetClearRollback += value; }
            remove { LogSubscription("OnBetClearRollback", false); m_feed_dispatcher.OnBetClearRollback -= value; }
        }

        /// <summary>
        /// Occurs when odds change
        /// </summary>
        public virtual event EventHandler<OddsChangeEventArgs> OnOddsChange
        {
            add { LogSubscription("OnOddsChange", true); m_feed_dispatcher.OnOddsChange += value; }
            remove { LogSubscription("OnOddsChange", false); m_feed_dispatcher.OnOddsChange -= value; }
        }

        /// <summary>
        /// Occurs when meta information is received
        /// </summary>
        public virtual event EventHandler<MetaInfoEventArgs> OnMetaInfo
        {
            add { LogSubscription("OnMetaInfo", true); m_feed_dispatcher.OnMetaInfo += value; }
            remove { LogSubscription("OnMetaInfo", false); m_feed_dispatcher.OnMetaInfo -= value; }
        }

        /// <summary>
        /// Occurs when the reply to <see cref="GetEventStatus"/> is complete
        /// </summary>
        public virtual event EventHandler<EventDataReceivedEventArgs> OnEventStatus
        {
            add { LogSubscription("OnEventStatus", true); m_feed_dispatcher.OnEventStatus += value; }
            remove { LogSubscription("OnEventStatus", false); m_feed_dispatcher.OnEventStatus -= value; }
        }

        /// <summary>
        /// Occurs when the reply to <see cref="GetEventMessages"/> is complete
        /// </summary>
        public virtual event EventHandler<EventDataReceivedEventArgs> OnEventMessages
        {
            add { LogSubscription("OnEventMessages", true); m_feed_dispatcher.OnEventMessages += value; }
            remove { LogSubscription("OnEventMessages", false); m_feed_dispatcher.OnEventMessages -= value; }
        }

        /// <summary>
        /// Occurs when the feed reports an error (disconnection, unparsable message)
        /// </summary>
        public virtual event EventHandler<FeedErrorEventArgs> OnFeedError
        {
            add { LogSubscription("OnFeedError", true); m_feed_dispatcher.OnFeedError += value; }
            remove { LogSubscription("OnFeedError", false); m_feed_dispatcher.OnFeedError -= value; }
        }

        /// <summary>
        /// Occurs when the feed's state is known to be consistent
        /// </summary>
        public virtual event EventHandler OnConnectionStable
        {
            add { LogSubscription("OnConnectionStable", true); m_feed_dispatcher.OnConnectionStable += value; }
            remove { LogSubscription("OnConnectionStable", false); m_feed_dispatcher.OnConnectionStable -= value; }
        }

        /// <summary>
        /// Occurs when the feed's state can no longer be trusted (e.g. after a disconnection)
        /// </summary>
        public virtual event EventHandler OnConnectionUnstable
        {
            add { LogSubscription("OnConnectionUnstable", true); m_feed_dispatcher.OnConnectionUnstable += value; }
            remove { LogSubscription("OnConnectionUnstable", false); m_feed_dispatcher.OnConnectionUnstable -= value; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the languages translations are available in
        /// </summary>
        public virtual string[] AvailableTranslations
        {
            get
            {
                lock (m_meta_translation_languages)
                {
                    return new List<string>(m_meta_translation_languages).ToArray();
                }
            }
        }

        /// <summary>
        /// Gets the feed's provider type
        /// </summary>
        public abstract ProtocolProviderType ProviderType { get; }

        /// <summary>
        /// Gets the events currently followed
        /// </summary>
        public abstract long[] SubscribedEvents { get; }

        /// <summary>
        /// Gets the languages of the latest meta information: the set itself, which its readers and
        /// writers lock
        /// </summary>
        protected HashSet<string> AvailableMetadataTranslations
        {
            get { return m_meta_translation_languages; }
        }

        #endregion

        #region Lifecycle

        /// <summary>
        /// Sets the message dispatcher the entities are queued on
        /// </summary>
        /// <param name="msg_dispatcher">The message dispatcher</param>
        public void RegisterMessageDispatcher(IMessageDispatcher msg_dispatcher)
        {
            m_msg_dispatcher = msg_dispatcher;
        }

        /// <summary>
        /// Starts the SDK (if not yet started) and the feed's connection
        /// </summary>
        public virtual void Start()
        {
            m_sdk_logger.LogClientInteraction(Level.Info, $"Odds[{ProviderType}].Start");
            if (m_sdk != null)
            {
                m_sdk.Start();
            }
            if (!m_proto_provider.IsStarted)
            {
                m_proto_provider.Start();
            }
            m_is_started = true;
        }

        /// <summary>
        /// Stops the feed's connection (the SDK stays started)
        /// </summary>
        public virtual void Stop()
        {
            m_sdk_logger.LogClientInteraction(Level.Info, $"Odds[{ProviderType}].Stop");
            m_is_started = false;
            m_proto_provider.Stop();
        }

        /// <summary>
        /// Throws unless the feed is started
        /// </summary>
        /// <exception cref="NotStartedException">The feed is not started</exception>
        protected void checkStarted()
        {
            if (!m_is_started)
            {
                throw new NotStartedException("You need to call Start first");
            }
        }

        #endregion

        #region Requests

        /// <summary>
        /// Requests the list of events (meta information), answered through <see cref="OnMetaInfo"/>
        /// </summary>
        /// <param name="from">The start of the time window (given together with <paramref name="to"/>, or neither)</param>
        /// <param name="to">The end of the time window</param>
        /// <param name="event_ids">The events to list (null: all)</param>
        /// <param name="include_available">Whether events available for booking are included (null: the server's default)</param>
        /// <returns>The request's number (0: nothing was sent)</returns>
        public virtual long GetEventList(DateTime? from, DateTime? to, IEnumerable<long> event_ids = null, bool? include_available = null)
        {
            checkStarted();
            return Execute(m_request_producer.PrepareGetEventList(from, to, PreparationRequest.SYNC_VARIANT, event_ids, include_available));
        }

        /// <summary>
        /// Subscribes to events
        /// </summary>
        /// <param name="event_ids">The events' ids</param>
        public virtual void Subscribe(IEnumerable<long> event_ids)
        {
            checkStarted();
            Execute(m_request_producer.PrepareSubscribe(event_ids, PreparationRequest.SYNC_VARIANT));
        }

        /// <summary>
        /// Unsubscribes from events
        /// </summary>
        /// <param name="event_ids">The events' ids</param>
        public virtual void Unsubscribe(IEnumerable<long> event_ids)
        {
            checkStarted();
            Execute(m_request_producer.PrepareUnsubscribe(event_ids, PreparationRequest.SYNC_VARIANT));
        }

        /// <summary>
        /// Books events
        /// </summary>
        /// <param name="event_ids">The events' ids</param>
        public virtual void BookEvents(IEnumerable<long> event_ids)
        {
            checkStarted();
            Execute(m_request_producer.PrepareBook(event_ids, PreparationRequest.SYNC_VARIANT));
        }

        /// <summary>
        /// Requests an event's current state, answered through <see cref="OnEventStatus"/>
        /// </summary>
        /// <param name="event_id">The event's id</param>
        /// <param name="from">The time the state is asked from (null: the current state)</param>
        /// <returns>The request's number, the key of the reply (0: nothing was sent)</returns>
        public virtual long GetEventStatus(long event_id, DateTime? from = null)
        {
            checkStarted();
            return Execute(m_request_producer.PrepareGetEventStatus(event_id, from, PreparationRequest.SYNC_VARIANT, true));
        }

        /// <summary>
        /// Requests an event's past messages, answered through <see cref="OnEventMessages"/>
        /// </summary>
        /// <param name="event_id">The event's id</param>
        /// <param name="from">The first message number (null: 1)</param>
        /// <param name="to">The last message number (null: the latest)</param>
        /// <returns>The request's number, the key of the reply (0: nothing was sent)</returns>
        public virtual long GetEventMessages(long event_id, long? from = null, long? to = null)
        {
            checkStarted();
            return Execute(m_request_producer.PrepareGetEventMessages(event_id, from, to, PreparationRequest.SYNC_VARIANT, true));
        }

        /// <summary>
        /// Sends a prepared request
        /// </summary>
        /// <returns>The request's number, or 0 if nothing was prepared</returns>
        private static long Execute(PreparationResult prep)
        {
            if (prep == null)
            {
                return 0;
            }
            prep.Execute();
            return prep.ReplyNumber;
        }

        #endregion

        #region Message handling

        /// <summary>
        /// Records the languages of received meta information
        /// </summary>
        /// <param name="meta">The meta information</param>
        protected abstract void ConsiderMetaTranslations(MetaInfo meta);

        /// <summary>
        /// Converts a parsed message into an entity
        /// </summary>
        /// <param name="response">The parsed message</param>
        /// <returns>The entity, or null if the message yields none</returns>
        protected abstract OddsEntityBase Convert(IProtocolResponse response);

        /// <summary>
        /// Converts a parsed message, shows the entity to the interceptors and queues it unless one
        /// of them consumed it. Nothing thrown here reaches the protocol provider (which would take
        /// the message for an invalid one).
        /// </summary>
        protected virtual void ParsedMessageReceivedHandler(IMessageIdentifier identifier, IProtocolResponse response)
        {
            try
            {
                var entity = Convert(response);
                if (entity == null)
                {
                    return;
                }
                if (entity is Alive)
                {
                    m_timekeeper?.NewTime(entity.Timestamp);
                }
                var meta = entity as MetaInfo;
                if (meta != null)
                {
                    ConsiderMetaTranslations(meta);
                }

                var outcome = new LiveOddsFeedStatusDelegates.InterceptionOutcome { Outcome = LiveOddsFeedStatusDelegates.InterceptionOutcomeStatus.CONTINUE };
                m_feed_monitor.BeforeParsedMessageReceived(entity, outcome);
                if (outcome.Outcome != LiveOddsFeedStatusDelegates.InterceptionOutcomeStatus.CONTINUE)
                {
                    return;
                }
                // The reply markers only delimit replies; the client has no event for them.
                if (entity is ReplyStartEnd)
                {
                    g_log.DebugFormat("{0}: dropping {1} of reply {2} nobody waits for", ProviderType, entity.Status, entity.ReplyNr);
                    return;
                }
                if (m_msg_dispatcher == null)
                {
                    m_sdk_logger.LogAlert(Level.Error, $"Odds[{ProviderType}] no message dispatcher registered, {entity.Status} dropped");
                    return;
                }
                m_msg_dispatcher.EnqueueEntity(ProviderType, entity);
            }
            catch (Exception ex)
            {
                m_sdk_logger.LogAlert(Level.Error, $"Odds[{ProviderType}] could not process message {response?.GetMessageType()}", ex);
                g_log.Error($"{ProviderType}: could not process message {response?.GetMessageType()}", ex);
            }
        }

        /// <summary>
        /// Reports a message that could not be parsed to the client
        /// </summary>
        protected virtual void InvalidMessageReceivedHandler(IMessageIdentifier identifier, string message)
        {
            try
            {
                m_feed_dispatcher.DispatchParseError(identifier, message);
            }
            catch (Exception ex)
            {
                g_log.Error($"{ProviderType}: could not report a parse error", ex);
            }
        }

        /// <summary>
        /// Reports the connection (login accepted) to the feed monitor
        /// </summary>
        protected virtual void ConnectedHandler(DateTime? time)
        {
            try
            {
                m_feed_monitor.Connected(time);
            }
            catch (Exception ex)
            {
                g_log.Error($"{ProviderType}: error while handling the connection", ex);
            }
        }

        /// <summary>
        /// Reports the loss of the connection to the feed monitor
        /// </summary>
        protected virtual void DisconnectedHandler(DateTime? time)
        {
            try
            {
                m_feed_monitor.Disconnected(time);
            }
            catch (Exception ex)
            {
                g_log.Error($"{ProviderType}: error while handling the disconnection", ex);
            }
        }

        /// <summary>
        /// Reports a dispatched entity to the feed monitor
        /// </summary>
        protected virtual void MessageDispatchedHandler(OddsEntityBase entity, DispatchStatus status)
        {
            try
            {
                m_feed_monitor.AfterMessageDispatched(entity, status);
            }
            catch (Exception ex)
            {
                g_log.Error($"{ProviderType}: error after dispatching {entity?.Status}", ex);
            }
        }

        #endregion

        /// <summary>
        /// Logs a client's subscription to an event
        /// </summary>
        protected void LogSubscription(string event_name, bool subscribed)
        {
            m_sdk_logger.LogClientInteraction(Level.Info, $"Client {(subscribed ? "subscribed to" : "unsubscribed from")} LiveOdds.{event_name}");
        }
    }
}
