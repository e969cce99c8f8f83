using System;
using System.Collections.Generic;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Exceptions;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.FeedProviders.Lcoo;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds;
using Renlavan.SDK.FeedProviders.LiveOdds.Outrights;
using Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveScout;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.ReliableLog;
using Renlavan.SDK.Services.PersistentStateBuffer;
using Renlavan.SDK.Services.PriorityQueue;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkConfigurationManipulation;
using Renlavan.SDK.Services.Sdk.WindsorResolvers;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.Services.Sdk
{
    /// <summary>
    /// The entry point of the SDK: builds the configured feeds and the services they share, and starts and stops them
    /// </summary>
    public class Sdk : IStartable, IDisposable
    {
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(Sdk));
        private static readonly Sdk g_instance = new Sdk();

        private readonly object m_lock = new object();
        private WindsorContainer m_container;
        private ISdkConfiguration m_config;
        private ISdkLogger m_sdk_logger;
        private QueueSupervisor m_queue_supervisor;
        private IMessageDispatcher m_message_dispatcher;
        private IPersistentStateBuffer m_persistent_state;
        private HttpRequester m_http_requester;
        private readonly List<IFeedDispatcher> m_feed_dispatchers = new List<IFeedDispatcher>();
        private readonly List<IConnectionProvider> m_connection_providers = new List<IConnectionProvider>();
        private readonly List<ILiveOddsCommon> m_live_odds_feeds = new List<ILiveOddsCommon>();
        private bool m_is_initialized;
        private bool m_is_started;

        private Sdk()
        {
        }

        /// <summary>
        /// Gets the one SDK of the process
        /// </summary>
        public static Sdk Instance
        {
            get { return g_instance; }
        }

        /// <summary>
        /// Gets the configuration the SDK was initialized with
        /// </summary>
        /// <exception cref="NotInitializedException">The SDK is not initialized</exception>
        public ISdkConfiguration Configuration
        {
            get
            {
                CheckInitialized();
                return m_config;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the SDK is initialized
        /// </summary>
        public bool IsInitialized
        {
            get { return m_is_initialized; }
        }

        /// <summary>
        /// Gets a value indicating whether the SDK is started
        /// </summary>
        public bool IsStarted
        {
            get { return m_is_started; }
        }

        /// <summary>
        /// Gets the LiveOdds feed, or null when it is not configured
        /// </summary>
        public ILiveOdds LiveOdds { get; private set; }

        /// <summary>
        /// Gets the BetPal feed, or null when it is not configured
        /// </summary>
        public ILiveOdds BetPal { get; private set; }

        /// <summary>
        /// Gets the LivePlex feed, or null when it is not configured
        /// </summary>
        public ILiveOdds LivePlex { get; private set; }

        /// <summary>
        /// Gets the Soccer Roulette feed, or null when it is not configured
        /// </summary>
        public ILiveOdds SoccerRoulette { get; private set; }

        /// <summary>
        /// Gets the Vbl feed, or null when it is not configured
        /// </summary>
        public ILiveOdds LiveOddsVbl { get; private set; }

        /// <summary>
        /// Gets the Vfl feed, or null when it is not configured
        /// </summary>
        public ILiveOdds LiveOddsVfl { get; private set; }

        /// <summary>
        /// Gets the Vto feed, or null when it is not configured
        /// </summary>
        public ILiveOdds LiveOddsVto { get; private set; }

        /// <summary>
        /// Gets the Lcoo feed, or null when it is not configured
        /// </summary>
        public ILcoo Lcoo { get; private set; }

        /// <summary>
        /// Gets the Vfc feed (matches and outrights), or null when it is not configured
        /// </summary>
        public ILiveOddsWithOutrights LiveOddsVfc { get; private set; }

        /// <summary>
        /// Gets the Vhc (horse races) feed, or null when it is not configured
        /// </summary>
        public ILiveOddsRace LiveOddsVhc { get; private set; }

        /// <summary>
        /// Gets the Vdr (dog races) feed, or null when it is not configured
        /// </summary>
        public ILiveOddsRace LiveOddsVdr { get; private set; }

        /// <summary>
        /// Gets the LiveScout feed, or null when it is not configured
        /// </summary>
        public ILiveScout LiveScout { get; private set; }

        /// <summary>
        /// Initializes the SDK from the application configuration's <c>Sdk</c> section
        /// </summary>
        public void Initialize()
        {
            Initialize(null);
        }

        /// <summary>
        /// Initializes the SDK
        /// </summary>
        /// <param name="config_factory">Builds the configuration (null: the application configuration's <c>Sdk</c> section)</param>
        /// <param name="dead_letter_queue">Receives the entities the client failed to process (null: they are dropped)</param>
        /// <param name="client_state">The client's store of the SDK's state (null: none)</param>
        /// <param name="log_interceptor">Receives every SDK log line (null: none)</param>
        /// <exception cref="InitException">The SDK is already initialized</exception>
        public void Initialize(IConfigFactory config_factory, IDeadLetterQueue dead_letter_queue = null, IClientPersistentState client_state = null, ILogInterceptor log_interceptor = null)
        {
            lock (m_lock)
            {
                if (m_is_initialized)
                {
                    throw new InitException("The SDK is already initialized");
                }
                Logging.Init(log_interceptor);
                m_config = (config_factory ?? AppConfigFactory.FromSection()).BuildConfig();
                bool safe_mode = m_config.Common.SafeMode;
                g_log.InfoFormat("Initializing SDK {0}{1}", Common.Utils.CommonUtils.GetVersion(GetType()), safe_mode ? " in safe mode" : string.Empty);

                m_container = new WindsorContainer();
                m_container.Register(Component.For<IStartable>().Instance(this));
                m_container.Register(Component.For<ISdkConfiguration>().Instance(m_config));

                if (safe_mode || !m_config.Common.Logging)
                {
                    m_sdk_logger = new SafeSdkLogger();
                }
                else
                {
                    m_sdk_logger = new SdkLogger.SdkLogger(m_config, new LoggerData { LoggingFeedName = "Sdk" }, log_interceptor);
                }
                dead_letter_queue = dead_letter_queue ?? new DummyDeadLetterQueue();

                m_queue_supervisor = new QueueSupervisor();
                if (safe_mode)
                {
                    m_message_dispatcher = new MessageDispatcher.SafeMessageDispatcher(m_config, new SafePriorityQueue());
                    m_persistent_state = new SafePersistentStateBuffer();
                }
                else
                {
                    var queues = new List<ILimitedPriorityQueue>();
                    for (int i = 0; i < m_config.MessageDispatcher.NumDispatchers; i++)
                    {
                        var queue = new LimitedPriorityQueue(m_sdk_logger, m_config);
                        queue.OnLimits += m_queue_supervisor.LimitReachedHandler;
                        queues.Add(queue);
                    }
                    m_message_dispatcher = new MessageDispatcher.MessageDispatcher(m_config, dead_letter_queue, m_sdk_logger, queues);
                    m_persistent_state = new PersistentStateBuffer.PersistentStateBuffer(client_state ?? new DummyPersistentState(), m_config, m_sdk_logger);
                }
                m_container.Register(Component.For<IMessageDispatcher>().Instance(m_message_dispatcher));
                m_container.Register(Component.For<IPersistentStateBuffer>().Instance(m_persistent_state));

                if (m_config.Dynamic.IsInitialized)
                {
                    m_http_requester = new HttpRequester(m_sdk_logger, m_config, true);
                    m_http_requester.GetNewConfig();
                }

                var provider_factory = new ProviderFactory();
                LiveOdds = BuildLiveOddsFeed<ILiveOdds>(provider_factory, ProtocolProviderType.LIVEODDS, c => c.LiveOdds, "LiveOdds", log_interceptor,
                    (provider, postfix) => new LiveOddsResolver(m_container, ProtocolProviderType.LIVEODDS, provider, m_config, m_config.LiveOdds).RegisterAll(postfix));
                BetPal = BuildLiveOddsFeed<ILiveOdds>(provider_factory, ProtocolProviderType.LIVEODDS_BETPAL, c => c.BetPal, "BetPal", log_interceptor,
                    (provider, postfix) => new LiveOddsBetpalResolver(m_container, ProtocolProviderType.LIVEODDS_BETPAL, provider, m_config, m_config.BetPal).RegisterAll(postfix));
                LivePlex = BuildLiveOddsFeed<ILiveOdds>(provider_factory, ProtocolProviderType.LIVEODDS_LIVEPLEX, c => c.LivePlex, "LivePlex", log_interceptor,
                    (provider, postfix) => new LiveOddsLivePlexResolver(m_container, ProtocolProviderType.LIVEODDS_LIVEPLEX, provider, m_config, m_config.LivePlex).RegisterAll(postfix));
                SoccerRoulette = BuildLiveOddsFeed<ILiveOdds>(provider_factory, ProtocolProviderType.LIVEODDS_SOCCER_ROULETTE, c => c.SoccerRoulette, "SoccerRoulette", log_interceptor,
                    (provider, postfix) => new LiveOddsSoccerRouletteResolver(m_container, ProtocolProviderType.LIVEODDS_SOCCER_ROULETTE, provider, m_config, m_config.SoccerRoulette).RegisterAll(postfix));
                LiveOddsVbl = BuildLiveOddsFeed<ILiveOdds>(provider_factory, ProtocolProviderType.LIVEODDS_VBL, c => c.LiveOddsVbl, "LiveOddsVbl", log_interceptor,
                    (provider, postfix) => new LiveOddsVblResolver(m_container, ProtocolProviderType.LIVEODDS_VBL, provider, m_config, m_config.LiveOddsVbl).RegisterAll(postfix));
                LiveOddsVfl = BuildLiveOddsFeed<ILiveOdds>(provider_factory, ProtocolProviderType.LIVEODDS_VFL, c => c.LiveOddsVfl, "LiveOddsVfl", log_interceptor,
                    (provider, postfix) => new LiveOddsVflResolver(m_container, ProtocolProviderType.LIVEODDS_VFL, provider, m_config, m_config.LiveOddsVfl).RegisterAll(postfix));
                LiveOddsVto = BuildLiveOddsFeed<ILiveOdds>(provider_factory, ProtocolProviderType.LIVEODDS_VTO, c => c.LiveOddsVto, "LiveOddsVto", log_interceptor,
                    (provider, postfix) => new LiveOddsVtoResolver(m_container, ProtocolProviderType.LIVEODDS_VTO, provider, m_config, m_config.LiveOddsVto).RegisterAll(postfix));
                if (m_config.Lcoo.IsInitialized)
                {
                    new LcooResolver(m_container, m_config, m_config.Lcoo, FeedConfig.LoggerData[FeedConfig.ServerType.LCOO], log_interceptor).RegisterAll("Lcoo");
                    Lcoo = m_container.Resolve<ILcoo>("ILcooLcoo");
                    m_feed_dispatchers.Add(m_container.Resolve<IFeedDispatcher>("ILcooFeedDispatcherLcoo"));
                }
                LiveOddsVfc = BuildLiveOddsFeed<ILiveOddsWithOutrights>(provider_factory, ProtocolProviderType.LIVEODDS_VFC, c => c.LiveOddsVfc, "LiveOddsVfc", log_interceptor,
                    (provider, postfix) => new LiveOddsVfcResolver(m_container, ProtocolProviderType.LIVEODDS_VFC, provider, m_config, m_config.LiveOddsVfc).RegisterAll(postfix));
                LiveOddsVhc = BuildLiveOddsFeed<ILiveOddsRace>(provider_factory, ProtocolProviderType.LIVEODDS_VHC, c => c.LiveOddsVhc, "LiveOddsVhc", log_interceptor,
                    (provider, postfix) => new LiveOddsVhcResolver(m_container, ProtocolProviderType.LIVEODDS_VHC, provider, m_config, m_config.LiveOddsVhc).RegisterAll(postfix));
                LiveOddsVdr = BuildLiveOddsFeed<ILiveOddsRace>(provider_factory, ProtocolProviderType.LIVEODDS_VDR, c => c.LiveOddsVdr, "LiveOddsVdr", log_interceptor,
                    (provider, postfix) => new LiveOddsVdrResolver(m_container, ProtocolProviderType.LIVEODDS_VDR, provider, m_config, m_config.LiveOddsVdr).RegisterAll(postfix));
                LiveScout = BuildLiveScoutFeed(provider_factory, log_interceptor);

                if (m_feed_dispatchers.Count > 0)
                {
                    m_message_dispatcher.RegisterFeedDispatchers(m_feed_dispatchers);
                }
                m_queue_supervisor.RegisterConnectionProviders(m_connection_providers);
                m_is_initialized = true;
            }
        }

        /// <summary>
        /// Starts the SDK's services; a repeated call does nothing
        /// </summary>
        /// <exception cref="NotInitializedException">The SDK is not initialized</exception>
        public void Start()
        {
            lock (m_lock)
            {
                CheckInitialized();
                if (m_is_started)
                {
                    return;
                }
                g_log.Info("Starting SDK");
                ((IStartable)m_persistent_state).Start();
                ((IStartable)m_message_dispatcher).Start();
                if (m_http_requester != null)
                {
                    m_http_requester.Start();
                }
                // set before the feeds start, since a feed's Start starts the SDK too
                m_is_started = true;
                m_live_odds_feeds.ForEach(feed => feed.Start());
                if (Lcoo != null)
                {
                    Lcoo.Start();
                }
                LiveScout?.Start();
            }
        }

        /// <summary>
        /// Stops the SDK's services; a call on a stopped SDK does nothing
        /// </summary>
        /// <exception cref="NotInitializedException">The SDK is not initialized</exception>
        public void Stop()
        {
            lock (m_lock)
            {
                CheckInitialized();
                if (!m_is_started)
                {
                    return;
                }
                g_log.Info("Stopping SDK");
                m_live_odds_feeds.ForEach(feed => feed.Stop());
                if (Lcoo != null)
                {
                    Lcoo.Stop();
                }
                LiveScout?.Stop();
                if (m_http_requester != null)
                {
                    m_http_requester.Stop();
                }
                ((IStartable)m_message_dispatcher).Stop();
                var buffer = m_persistent_state as PersistentStateBuffer.PersistentStateBuffer;
                if (buffer != null)
                {
                    buffer.Flush();
                }
                ((IStartable)m_persistent_state).Stop();
                m_is_started = false;
            }
        }

        /// <summary>
        /// Stops the SDK and releases what it built; it can then be initialized again
        /// </summary>
        public void Dispose()
        {
            lock (m_lock)
            {
                if (!m_is_initialized)
                {
                    return;
                }
                Stop();
                m_is_initialized = false;
                m_container.Dispose();
                m_container = null;
                m_http_requester = null;
                m_feed_dispatchers.Clear();
                m_connection_providers.Clear();
                m_live_odds_feeds.Clear();
                LiveOdds = null;
                BetPal = null;
                LivePlex = null;
                SoccerRoulette = null;
                LiveOddsVbl = null;
                LiveOddsVfl = null;
                LiveOddsVto = null;
                Lcoo = null;
                LiveOddsVfc = null;
                LiveOddsVhc = null;
                LiveOddsVdr = null;
                LiveScout = null;
            }
        }

        /// <summary>
        /// Builds a LiveOdds-family feed when its configuration element is present: its protocol provider,
        /// then its parts through its resolver, each named with the feed's postfix
        /// </summary>
        private T BuildLiveOddsFeed<T>(ProviderFactory provider_factory, ProtocolProviderType type, Func<ISdkConfiguration, SdkConfigurationLiveFeed> get_config,
            string postfix, ILogInterceptor log_interceptor, Action<IProtocolProvider, string> register) where T : class, ILiveOddsCommon
        {
            var protocol_provider = provider_factory.BuildLiveOddsProvider(m_config, type, get_config, log_interceptor);
            if (protocol_provider == null)
            {
                return null;
            }
            register(protocol_provider, postfix);
            var feed = m_container.Resolve<T>("ILiveOdds" + postfix);
            m_live_odds_feeds.Add(feed);
            m_feed_dispatchers.Add(m_container.Resolve<IFeedDispatcher>("IFeedDispatcher" + postfix));
            m_connection_providers.Add(((AbstractProtocolProvider)protocol_provider).ConnectionProvider);
            return feed;
        }

        /// <summary>
        /// Builds the LiveScout feed when its configuration element is present: its protocol provider, then
        /// its parts through its resolver, named with the postfix "LiveScout"
        /// </summary>
        private ILiveScout BuildLiveScoutFeed(ProviderFactory provider_factory, ILogInterceptor log_interceptor)
        {
            const string postfix = "LiveScout";
            var protocol_provider = provider_factory.BuildLiveScoutProvider(m_config, ProtocolProviderType.LIVESCOUT, c => c.LiveScout, log_interceptor);
            if (protocol_provider == null)
            {
                return null;
            }
            new LiveScoutResolver(m_container, ProtocolProviderType.LIVESCOUT, protocol_provider, m_config, m_config.LiveScout).RegisterAll(postfix);
            m_feed_dispatchers.Add(m_container.Resolve<IFeedDispatcher>("IFeedDispatcher" + postfix));
            m_connection_providers.Add(((AbstractProtocolProvider)protocol_provider).ConnectionProvider);
            return m_container.Resolve<ILiveScout>("ILiveScout" + postfix);
        }

        private void CheckInitialized()
        {
            if (!m_is_initialized)
            {
                throw new NotInitializedException("The SDK is not initialized; call Initialize first");
            }
        }
    }
}
