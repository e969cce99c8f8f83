using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using log4net;
using log4net.Core;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Exceptions;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.LiveScout.Types;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.ProtocolProviders.LiveScout.Client;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;
using Server = Renlavan.SDK.ProtocolProviders.LiveScout.Server;

namespace Renlavan.SDK.FeedProviders.LiveScout.MessageProcessing
{
    /// <summary>
    /// The LiveScout feed: sends the client's requests through the protocol provider, turns the server's
    /// messages into entities (<see cref="LiveScoutEntityFactory"/>) and queues them, with the connection
    /// changes, on the message dispatcher, whose threads hand them back here (as the feed dispatcher of
    /// LIVESCOUT) to raise the client's events. It keeps the subscribed matches, subscribes them again after
    /// each reconnect, drops those that ended more than MatchExpireMaxAge ago (checked every
    /// MatchExpireCheckInterval) and asks for the server time every ServerTimeSyncInterval.
    /// </summary>
    public class LiveScoutFeedProvider : ILiveScout, IFeedDispatcher
    {
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveScoutFeedProvider));

        private static readonly ScoutMatchStatus[] g_final_statuses =
        {
            ScoutMatchStatus.ENDED, ScoutMatchStatus.ENDED_AFTER_EXTRA_TIME, ScoutMatchStatus.ENDED_AFTER_PENALTIES, ScoutMatchStatus.ENDED_AFTER_OVERTIME,
            ScoutMatchStatus.WALKOVER, ScoutMatchStatus.RETIRED, ScoutMatchStatus.ABANDONED, ScoutMatchStatus.CANCELLED
        };

        private readonly IStartable m_sdk;
        private readonly IProtocolProvider m_proto_provider;
        private readonly LiveScoutEntityFactory m_entity_factory;
        private readonly IMessageDispatcher m_msg_dispatcher;
        private readonly SdkConfigurationLiveScout m_config;
        private readonly ISdkLogger m_sdk_logger;

        // the subscribed matches, each with the time it ended (UTC; null while it has not ended); also the lock of the timers
        private readonly Dictionary<long, DateTime?> m_subscribed = new Dictionary<long, DateTime?>();
        private Timer m_time_sync_timer;
        private Timer m_expire_timer;
        private volatile bool m_is_started;

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveScoutFeedProvider"/> class and subscribes to the protocol provider
        /// </summary>
        /// <param name="base_sdk">The SDK, started together with the feed</param>
        /// <param name="proto_provider">The LiveScout protocol provider</param>
        /// <param name="entity_factory">Builds the entities of the server's messages</param>
        /// <param name="msg_dispatcher">The message dispatcher the entities are queued on</param>
        /// <param name="config">The feed's configuration</param>
        /// <param name="sdk_logger">The logger of the feed</param>
        public LiveScoutFeedProvider(IStartable base_sdk, IProtocolProvider proto_provider, LiveScoutEntityFactory entity_factory, IMessageDispatcher msg_dispatcher, SdkConfigurationLiveScout config, ISdkLogger sdk_logger)
        {
            if (proto_provider == null)
                throw new ArgumentNullException("proto_provider");
            if (entity_factory == null)
                throw new ArgumentNullException("entity_factory");
            if (msg_dispatcher == null)
                throw new ArgumentNullException("msg_dispatcher");
            if (config == null)
                throw new ArgumentNullException("config");
            if (sdk_logger == null)
                throw new ArgumentNullException("sdk_logger");

            m_sdk = base_sdk;
            m_proto_provider = proto_provider;
            m_entity_factory = entity_factory;
            m_msg_dispatcher = msg_dispatcher;
            m_config = config;
            m_sdk_logger = sdk_logger;

            proto_provider.OnConnected += ConnectedHandler;
            proto_provider.OnDisconnected += DisconnectedHandler;
            proto_provider.OnParsedMessageReceived += ParsedMessageReceivedHandler;
            proto_provider.OnInvalidMessageReceived += InvalidMessageReceivedHandler;
        }

        #region Events

        /// <summary>
        /// Occurs when the connection is opened (the server accepted the login)
        /// </summary>
        public event EventHandler<ConnectionChangeEventArgs> OnConnectionOpened;

        /// <summary>
        /// Occurs when the connection is closed (the feed reconnects on its own until stopped)
        /// </summary>
        public event EventHandler<ConnectionChangeEventArgs> OnConnectionClosed;

        /// <summary>
        /// Occurs when the match list asked for with <see cref="GetMatchList"/> arrives
        /// </summary>
        public event EventHandler<MatchListEventArgs> OnMatchList;

        /// <summary>
        /// Occurs when the server adds matches to or changes matches in the match list on its own
        /// </summary>
        public event EventHandler<MatchListEventArgs> OnMatchListUpdate;

        /// <summary>
        /// Occurs when a subscribed match changes
        /// </summary>
        public event EventHandler<MatchUpdateEventArgs> OnMatchUpdate;

        /// <summary>
        /// Occurs when the server answers a booking
        /// </summary>
        public event EventHandler<MatchBookingReplyEventArgs> OnMatchBookingReply;

        /// <summary>
        /// Occurs when the server stops sending a match
        /// </summary>
        public event EventHandler<MatchStopEventArgs> OnMatchStop;

        /// <summary>
        /// Occurs when the scout sends information about a match
        /// </summary>
        public event EventHandler<ScoutInfoEventArgs> OnScoutInfo;

        /// <summary>
        /// Occurs when the line-ups of a match arrive
        /// </summary>
        public event EventHandler<LineupsEventArgs> OnLineups;

        /// <summary>
        /// Occurs when data about a match arrives outside its match updates
        /// </summary>
        public event EventHandler<MatchDataEventArgs> OnMatchData;

        #endregion

        /// <summary>
        /// Gets the feed this dispatcher serves: LIVESCOUT
        /// </summary>
        public ProtocolProviderType ProviderType
        {
            get { return ProtocolProviderType.LIVESCOUT; }
        }

        /// <summary>
        /// Gets the matches subscribed to
        /// </summary>
        public long[] SubscribedEvents
        {
            get
            {
                lock (m_subscribed)
                {
                    return m_subscribed.Keys.ToArray();
                }
            }
        }

        #region Lifecycle

        /// <summary>
        /// Starts the SDK (if not yet started), the connection and the server-time and expiry timers
        /// </summary>
        public void Start()
        {
            m_sdk_logger.LogClientInteraction(Level.Info, "LiveScout.Start");
            if (m_sdk != null)
            {
                m_sdk.Start();
            }
            lock (m_subscribed)
            {
                if (m_time_sync_timer == null)
                {
                    m_time_sync_timer = new Timer(state => SyncServerTime(), null, m_config.ServerTimeSyncInterval, m_config.ServerTimeSyncInterval);
                    m_expire_timer = new Timer(state => ExpireMatches(), null, m_config.MatchExpireCheckInterval, m_config.MatchExpireCheckInterval);
                }
            }
            if (!m_proto_provider.IsStarted)
            {
                m_proto_provider.Start();
            }
            m_is_started = true;
        }

        /// <summary>
        /// Stops the timers and the connection (logs out); the SDK stays started
        /// </summary>
        public void Stop()
        {
            m_sdk_logger.LogClientInteraction(Level.Info, "LiveScout.Stop");
            m_is_started = false;
            lock (m_subscribed)
            {
                m_time_sync_timer?.Dispose();
                m_expire_timer?.Dispose();
                m_time_sync_timer = null;
                m_expire_timer = null;
            }
            m_proto_provider.Stop();
        }

        #endregion

        #region Requests

        /// <summary>
        /// Asks for the matches starting in a window, answered through <see cref="OnMatchList"/>
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="from"/> is after <paramref name="to"/>, or the window is longer than MaxMatchListInterval</exception>
        /// <exception cref="RateLimitingException">The request limit is reached</exception>
        /// <exception cref="DisconnectedStateException">The feed is not connected</exception>
        public void GetMatchList(DateTime from, DateTime to)
        {
            checkStarted();
            m_sdk_logger.LogClientInteraction(Level.Info, $"LiveScout.GetMatchList: {from}, {to}");
            if (from > to)
            {
                m_sdk_logger.LogClientInteraction(Level.Error, "LiveScout.GetMatchList: from > to");
                throw new ArgumentOutOfRangeException("from > to");
            }
            if (to - from > m_config.MaxMatchListInterval)
            {
                m_sdk_logger.LogClientInteraction(Level.Error, $"LiveScout.GetMatchList: match list interval out of range {to - from} > {m_config.MaxMatchListInterval}");
                throw new ArgumentOutOfRangeException("to - from > MaxMatchListInterval");
            }
            m_proto_provider.SendMessage(new matchlist { from = from.ToTimestamp(), to = to.ToTimestamp() }, m_config.MaxRequestTimeAllowance);
        }

        /// <summary>
        /// Books matches, each answered through <see cref="OnMatchBookingReply"/>
        /// </summary>
        /// <exception cref="RateLimitingException">The request limit is reached</exception>
        /// <exception cref="DisconnectedStateException">The feed is not connected</exception>
        public void BookEvents(IEnumerable<long> event_ids)
        {
            var ids = CheckIds(event_ids, "BookEvents");
            foreach (var id in ids)
            {
                m_proto_provider.SendMessage(new bookmatch { matchid = id }, m_config.MaxRequestTimeAllowance);
            }
        }

        /// <summary>
        /// Subscribes to matches; while disconnected they are subscribed when the connection is opened again
        /// </summary>
        /// <exception cref="RateLimitingException">The request limit is reached</exception>
        public void Subscribe(IEnumerable<long> event_ids)
        {
            var ids = CheckIds(event_ids, "Subscribe");
            lock (m_subscribed)
            {
                foreach (var id in ids.Where(i => !m_subscribed.ContainsKey(i)))
                {
                    m_subscribed.Add(id, null);
                }
            }
            // added before sending, so a connection opened meanwhile subscribes them too
            foreach (var id in ids)
            {
                SendIfConnected(new subscribe { matchid = id });
            }
        }

        /// <summary>
        /// Unsubscribes from matches, each answered through <see cref="OnMatchStop"/>
        /// </summary>
        /// <exception cref="RateLimitingException">The request limit is reached</exception>
        public void Unsubscribe(IEnumerable<long> event_ids)
        {
            var ids = CheckIds(event_ids, "Unsubscribe");
            lock (m_subscribed)
            {
                foreach (var id in ids)
                {
                    m_subscribed.Remove(id);
                }
            }
            foreach (var id in ids)
            {
                SendIfConnected(new unsubscribe { matchid = id });
            }
        }

        private long[] CheckIds(IEnumerable<long> event_ids, string name)
        {
            checkStarted();
            if (event_ids == null)
            {
                throw new ArgumentNullException("event_ids");
            }
            var ids = event_ids.ToArray();
            m_sdk_logger.LogClientInteraction(Level.Info, $"LiveScout.{name}: [{string.Join(";", ids)}]");
            return ids;
        }

        /// <summary>
        /// Sends a request at once, or not at all when the feed is not connected
        /// </summary>
        private void SendIfConnected(ClientData request)
        {
            try
            {
                m_proto_provider.SendMessage(request, TimeSpan.Zero);
            }
            catch (DisconnectedStateException)
            {
                g_log.DebugFormat("LIVESCOUT: not connected, {0} not sent", request.GetMessageType());
            }
        }

        private void checkStarted()
        {
            if (!m_is_started)
            {
                throw new NotStartedException("You need to call Start first");
            }
        }

        #endregion

        #region Timers

        /// <summary>
        /// Asks for the server time; the protocol provider checks the reply against the local clock
        /// </summary>
        private void SyncServerTime()
        {
            try
            {
                SendIfConnected(new servertime());
            }
            catch (Exception ex)
            {
                g_log.Warn("LIVESCOUT: server time not requested", ex);
            }
        }

        /// <summary>
        /// Drops the subscribed matches that ended more than MatchExpireMaxAge ago
        /// </summary>
        private void ExpireMatches()
        {
            var limit = DateTime.UtcNow - m_config.MatchExpireMaxAge;
            lock (m_subscribed)
            {
                foreach (var id in m_subscribed.Where(s => s.Value < limit).Select(s => s.Key).ToList())
                {
                    g_log.InfoFormat("LIVESCOUT: match {0} ended at {1}, no longer followed", id, m_subscribed[id]);
                    m_subscribed.Remove(id);
                }
            }
        }

        #endregion

        #region Protocol provider handlers

        private void ConnectedHandler(DateTime? time)
        {
            Enqueue(new ConnectionChange { Opened = true, LocalTimestamp = DateTime.Now });
            try
            {
                foreach (var id in SubscribedEvents)
                {
                    SendIfConnected(new subscribe { matchid = id });
                }
            }
            catch (Exception ex)
            {
                m_sdk_logger.LogAlert(Level.Error, "LiveScout: the subscriptions could not be renewed", ex);
            }
        }

        private void DisconnectedHandler(DateTime? time)
        {
            Enqueue(new ConnectionChange { Opened = false, LocalTimestamp = DateTime.Now });
        }

        /// <summary>
        /// Builds the entity of a message, notes the state of the subscribed matches and queues the entity.
        /// Nothing thrown here reaches the protocol provider (which would take the message for an invalid one).
        /// </summary>
        private void ParsedMessageReceivedHandler(IMessageIdentifier identifier, IProtocolResponse response)
        {
            try
            {
                var entity = m_entity_factory.BuildEntity(response as Server.ServerData);
                if (entity == null)
                {
                    return;
                }
                var update = entity as MatchUpdate;
                var stop = entity as MatchStop;
                lock (m_subscribed)
                {
                    if (update != null && m_subscribed.ContainsKey(update.MatchHeader.MatchId) && ((Server.match)response).Items?.OfType<Server.status>().Any() == true)
                    {
                        m_subscribed[update.MatchHeader.MatchId] = g_final_statuses.Contains(update.MatchStatus) ? update.MatchStatusStart : (DateTime?)null;
                    }
                    if (stop != null)
                    {
                        m_subscribed.Remove(stop.MatchId);
                    }
                }
                Enqueue(entity);
            }
            catch (Exception ex)
            {
                m_sdk_logger.LogAlert(Level.Error, $"LiveScout could not process message {response?.GetMessageType()}", ex);
                g_log.Error($"LIVESCOUT: could not process message {response?.GetMessageType()}", ex);
            }
        }

        private void InvalidMessageReceivedHandler(IMessageIdentifier identifier, string message)
        {
            m_sdk_logger.LogAlert(Level.Warn, "LiveScout: invalid message received " + message);
        }

        private void Enqueue(ScoutEntityBase entity)
        {
            m_msg_dispatcher.EnqueueEntity(ProtocolProviderType.LIVESCOUT, entity);
        }

        #endregion

        #region IFeedDispatcher

        /// <summary>
        /// Raises the client event of an entity (called on a message dispatcher thread)
        /// </summary>
        /// <returns>FAILED if the client's handler threw, else SUCCESSFUL</returns>
        public DispatchStatus DispatchEntity(EntityBase entity)
        {
            switch (entity)
            {
                case ConnectionChange c when c.Opened:
                    return Raise(OnConnectionOpened, new ConnectionChangeEventArgs { LocalTimestamp = c.LocalTimestamp }, "OnConnectionOpened");
                case ConnectionChange c:
                    return Raise(OnConnectionClosed, new ConnectionChangeEventArgs { LocalTimestamp = c.LocalTimestamp }, "OnConnectionClosed");
                case MatchUpdate u:
                    return Raise(OnMatchUpdate, new MatchUpdateEventArgs { MatchUpdate = u }, "OnMatchUpdate");
                case MatchList l:
                    return Raise(OnMatchList, new MatchListEventArgs { MatchList = l.Matches.ToArray(), WasRequested = true }, "OnMatchList");
                case MatchListUpdate l:
                    return Raise(OnMatchListUpdate, new MatchListEventArgs { MatchList = l.Matches.ToArray(), WasRequested = false }, "OnMatchListUpdate");
                case MatchBooking b:
                    return Raise(OnMatchBookingReply, new MatchBookingReplyEventArgs { MatchBooking = b }, "OnMatchBookingReply");
                case MatchStop s:
                    return Raise(OnMatchStop, new MatchStopEventArgs { MatchId = s.MatchId, Reason = s.Reason }, "OnMatchStop");
                case ScoutInfos i:
                    return Raise(OnScoutInfo, new ScoutInfoEventArgs { MatchId = i.MatchId, ScoutInfos = i.Infos.ToArray() }, "OnScoutInfo");
                case Lineups l:
                    return Raise(OnLineups, new LineupsEventArgs { Lineups = l }, "OnLineups");
                case MatchData d:
                    return Raise(OnMatchData, new MatchDataEventArgs { MatchData = d }, "OnMatchData");
                case ConnectionTest _:
                    return DispatchStatus.SUCCESSFUL;
                default:
                    g_log.WarnFormat("LIVESCOUT: no event for {0}", entity);
                    return DispatchStatus.FAILED;
            }
        }

        private DispatchStatus Raise<T>(EventHandler<T> handler, T args, string name) where T : EventArgs
        {
            if (handler == null)
            {
                m_sdk_logger.LogClientInteraction(Level.Warn, "Client not subscribed to LiveScout." + name);
                return DispatchStatus.SUCCESSFUL;
            }
            var watch = Stopwatch.StartNew();
            try
            {
                handler(this, args);
                m_sdk_logger.LogClientInteraction(Level.Info, "LiveScout." + name, watch.Elapsed);
                return DispatchStatus.SUCCESSFUL;
            }
            catch (Exception ex)
            {
                m_sdk_logger.LogClientInteraction(Level.Error, "LiveScout." + name, watch.Elapsed, ex);
                return DispatchStatus.FAILED;
            }
        }

        #endregion
    }
}
