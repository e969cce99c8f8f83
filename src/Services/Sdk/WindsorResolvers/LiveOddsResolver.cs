using System;
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.DataProviders;
using Renlavan.SDK.FeedProviders.LiveOdds.Internal;
using Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.Services.Sdk.WindsorResolvers
{
    /// <summary>
    /// Initiates all the required classes for the LiveOdds feed
    /// </summary>
    public class LiveOddsResolver
    {
        /// <summary>
        /// The <see cref="ILog"/> used to to log messages for <see cref="LiveOddsResolver"/> class
        /// </summary>
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveOddsResolver));

        /// <summary>
        /// The component container
        /// </summary>
        protected readonly Castle.Windsor.IWindsorContainer m_container;

        /// <summary>
        /// The <see cref="SdkConfigurationLiveOdds"/> used to configure the LiveOdds feed
        /// </summary>
        protected readonly SdkConfigurationLiveOdds m_live_odds_config;

        /// <summary>
        /// The backend <see cref="IProtocolProvider"/> used as backend for the feed 
        /// </summary>
        protected readonly IProtocolProvider m_protocol_provider;

        /// <summary>
        /// The <see cref="ProtocolProviderType"/> determining the feed type
        /// </summary>
        protected readonly ProtocolProviderType m_provider_type;

        /// <summary>
        /// The global <see cref="ISdkConfiguration"/> used to configure the SDK
        /// </summary>
        protected readonly ISdkConfiguration m_sdk_config;

        /// <summary>
        /// The <see cref="ISdkLogger"/> used for logging
        /// </summary>
        protected readonly ISdkLogger m_sdk_logger;

        /// <summary>
        /// The feed dispatcher
        /// </summary>
        protected LiveOddsFeedDispatcher m_feed_dispatcher;

        /// <summary>
        /// The test manager
        /// </summary>
        protected ILiveOddsTestManager m_test_manager;

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveOddsResolver"/> class.
        /// </summary>
        /// <param name="container">The <see cref="Castle.Windsor.IWindsorContainer"/> instance initialized with all mappings</param>
        /// <param name="provider_type">The <see cref="ProtocolProviderType"/> determining the feed type</param>
        /// <param name="protocol_provider">The <see cref="IProtocolProvider"/> to be used as backend provider</param>
        /// <param name="sdk_config">The global sdk <see cref="ISdkConfiguration"/></param>
        /// <param name="live_odds_config">The <see cref="SdkConfigurationLiveOdds"/> used to initialize the feed</param>
        public LiveOddsResolver(Castle.Windsor.IWindsorContainer container, ProtocolProviderType provider_type, IProtocolProvider protocol_provider, ISdkConfiguration sdk_config, SdkConfigurationLiveOdds live_odds_config)
        {
            if (container == null)
                throw new ArgumentNullException("container");
            if (live_odds_config == null)
                throw new ArgumentNullException("live_odds_config");
            if (sdk_config == null)
                throw new ArgumentNullException("sdk_config");
            if (protocol_provider == null)
                throw new ArgumentNullException("protocol_provider");

            m_container = container;
            m_protocol_provider = protocol_provider;
            // The logger is taken from the protocol provider, so every component of this feed logs
            // through the provider's logger rather than a postfix-named one.
            m_sdk_logger = m_protocol_provider.SdkLogger;

            m_live_odds_config = live_odds_config;
            m_sdk_config = sdk_config;
            m_provider_type = provider_type;

            // With Test off the field stays null and the base feed provider receives a null test
            // manager.
            if (m_live_odds_config.Test)
            {
                m_test_manager = new LiveOddsTestManager(m_protocol_provider);
            }
            else
            {
                m_test_manager = null;
            }
        }

        /// <summary>
        /// Initializes and registers all required components
        /// </summary>
        /// <param name="postfix">A <see cref="string" /> to be appended to registered component</param>
        public virtual void RegisterAll(string postfix)
        {
            // Order matters: type provider and time keeper come first because the entity factory,
            // feed monitor and dispatchers resolve them by name.
            RegisterILiveOddsTypeProvider(postfix);
            RegisterITimeKeeper(postfix);
            RegisterLiveOddsEntityFactory(postfix);
            RegisterILiveOddsFeedMonitor(postfix);
            RegisterILiveOddsRequestProducer(postfix);
            // RegisterIFeedDispatcher creates m_feed_dispatcher; the recovery and
            // LiveOddsFeedDispatcher registrations only register that field, so they must follow
            // it or they register null.
            RegisterIFeedDispatcher(postfix);
            RegisterIFeedRecoveryDispatcher(postfix);
            RegisterLiveOddsFeedDispatcher(postfix);
            // The error manager resolves the monitor, LiveOddsFeedDispatcher, producer and time
            // keeper, so it must come after all of them.
            RegisterIErrorManager(postfix);
            RegisterUserRequestManager(postfix);
            // The feed provider resolves nearly every component above and must stay last.
            RegisterLiveOddsFeedProvider(postfix);
        }

        /// <summary>
        /// Registers the error manager.
        /// </summary>
        /// <param name="postfix">The postfix.</param>
        protected virtual void RegisterIErrorManager(string postfix)
        {
            string component_name = "IErrorManager" + postfix;
            g_log.Debug("Registering " + component_name);
            ILiveOddsFeedMonitor feed_monitor = m_container.Resolve<ILiveOddsFeedMonitor>("ILiveOddsFeedMonitor" + postfix);
            LiveOddsFeedDispatcher dispatcher = m_container.Resolve<LiveOddsFeedDispatcher>("LiveOddsFeedDispatcher" + postfix);
            ILiveOddsRequestProducer producer = m_container.Resolve<ILiveOddsRequestProducer>("ILiveOddsRequestProducer" + postfix);
            ITimeKeeper time_keeper = m_container.Resolve<ITimeKeeper>("ITimeKeeper" + postfix);

            IErrorManager new_object = new ErrorManager(feed_monitor, dispatcher, producer, m_provider_type, time_keeper, m_live_odds_config);
            m_container.Register(Castle.MicroKernel.Registration.Component.For<IErrorManager>().Named(component_name).Instance(new_object));
        }

        /// <summary>
        /// Registers the IFeedDispatcher with windsor.
        /// </summary>
        /// <param name="postfix">The postfix.</param>
        protected virtual void RegisterIFeedDispatcher(string postfix)
        {
            string component_name = "IFeedDispatcher" + postfix;
            g_log.Debug("Registering " + component_name);

            ILiveOddsFeedMonitor feed_monitor = m_container.Resolve<ILiveOddsFeedMonitor>("ILiveOddsFeedMonitor" + postfix);
            // The entity factory is registered as ILiveOddsEntityFactory; resolving it as
            // IFakeBetStopFactory relies on Windsor matching the name and casting the instance.
            IFakeBetStopFactory entity_factory = m_container.Resolve<IFakeBetStopFactory>("LiveOddsEntityFactory" + postfix);
            ITimeKeeper time_keeper = m_container.Resolve<ITimeKeeper>("ITimeKeeper" + postfix);
            // One dispatcher object backs IFeedDispatcher, IFeedRecoveryDispatcher and
            // LiveOddsFeedDispatcher for this postfix.
            m_feed_dispatcher = new LiveOddsFeedDispatcher(feed_monitor, m_provider_type, m_sdk_logger, entity_factory, time_keeper);
            m_container.Register(Castle.MicroKernel.Registration.Component.For<IFeedDispatcher>().Named(component_name).Instance(m_feed_dispatcher));
        }

        /// <summary>
        /// Registers the feed recovery dispatcher.
        /// </summary>
        /// <param name="postfix">The postfix.</param>
        protected virtual void RegisterIFeedRecoveryDispatcher(string postfix)
        {
            string component_name = "IFeedRecoveryDispatcher" + postfix;
            g_log.Debug("Registering " + component_name);

            // Registers the instance created in RegisterIFeedDispatcher; calling this earlier
            // would register a null or a previous feed's dispatcher.
            m_container.Register(Castle.MicroKernel.Registration.Component.For<IFeedRecoveryDispatcher>().Named(component_name).Instance(m_feed_dispatcher));
        }

        /// <summary>
        /// Registers the live odds feed monitor.
        /// </summary>
        /// <param name="postfix">The postfix.</param>
        protected virtual void RegisterILiveOddsFeedMonitor(string postfix)
        {
            string component_name = "ILiveOddsFeedMonitor" + postfix;
            g_log.Debug("Registering " + component_name);
            ILiveOddsFeedMonitor new_object = new LiveOddsFeedMonitor();
            // An Instance registration is already a single object, so every resolve for this
            // postfix returns the same monitor.
            m_container.Register(Castle.MicroKernel.Registration.Component.For<ILiveOddsFeedMonitor>().Named(component_name).Instance(new_object).Activator<NonPublicActivator>().LifestyleSingleton());
        }

        /// <summary>
        /// Registers the live odds request producer.
        /// </summary>
        /// <param name="postfix">The postfix.</param>
        protected virtual void RegisterILiveOddsRequestProducer(string postfix)
        {
            string component_name = "ILiveOddsRequestProducer" + postfix;
            g_log.Debug("Registering " + component_name);
            ILiveOddsRequestProducer new_object = new LiveOddsRequestProducer(m_sdk_logger, m_protocol_provider, m_live_odds_config);
            m_container.Register(Castle.MicroKernel.Registration.Component.For<ILiveOddsRequestProducer>().Named(component_name).Instance(new_object));
        }

        /// <summary>
        /// Registers the <see cref="ILiveOddsTypeProvider"/> instance.
        /// </summary>
        /// <param name="postfix">The postfix appended to the component name</param>
        protected virtual void RegisterILiveOddsTypeProvider(string postfix)
        {
            string component_name = "ILiveOddsTypeProvider" + postfix;
            g_log.Debug("Registering " + component_name);

            ILiveOddsTypeProvider new_object = new LiveOddsTypeProvider(m_protocol_provider, m_sdk_config, m_live_odds_config, m_sdk_logger);
            m_container.Register(Castle.MicroKernel.Registration.Component.For<ILiveOddsTypeProvider>().Named(component_name).Instance(new_object));
        }

        /// <summary>
        /// Registers the <see cref="ITimeKeeper"/> instance
        /// </summary>
        /// <param name="postfix">The postfix appended to the component name</param>
        protected virtual void RegisterITimeKeeper(string postfix)
        {
            string component_name = "ITimeKeeper" + postfix;
            g_log.Debug("Registering " + component_name);

            // TimeKeeperMaxSamples and MaxServerTimestampAge come directly from the LiveOdds
            // configuration and are not checked here.
            ITimeKeeper new_object = new TimeKeeper(m_live_odds_config.TimeKeeperMaxSamples, m_live_odds_config.MaxServerTimestampAge);
            m_container.Register(Castle.MicroKernel.Registration.Component.For<ITimeKeeper>().Named(component_name).Instance(new_object));
        }

        /// <summary>
        /// Registers the live odds entity factory.
        /// </summary>
        /// <param name="postfix">The postfix appended to the component name</param>
        protected virtual void RegisterLiveOddsEntityFactory(string postfix)
        {
            string component_name = "LiveOddsEntityFactory" + postfix;
            g_log.Debug("Registering " + component_name);
            ILiveOddsTypeProvider type_provider = m_container.Resolve<ILiveOddsTypeProvider>("ILiveOddsTypeProvider" + postfix);
            ITimeKeeper time_keeper = m_container.Resolve<ITimeKeeper>("ITimeKeeper" + postfix);

            ILiveOddsEntityFactory new_object = new LiveOddsEntityFactory(type_provider, time_keeper, m_live_odds_config);
            m_container.Register(Castle.MicroKernel.Registration.Component.For<ILiveOddsEntityFactory>().Named(component_name).Instance(new_object));
        }

        /// <summary>
        /// Registers the live odds feed dispatcher.
        /// </summary>
        /// <param name="postfix">The postfix.</param>
        protected virtual void RegisterLiveOddsFeedDispatcher(string postfix)
        {
            string component_name = "LiveOddsFeedDispatcher" + postfix;
            g_log.Debug("Registering " + component_name);
            // Reuses m_feed_dispatcher; when RegisterAll runs again with another postfix the field
            // is overwritten, so each set gets the dispatcher created during its own run.
            m_container.Register(Castle.MicroKernel.Registration.Component.For<LiveOddsFeedDispatcher>().Named(component_name).Instance(m_feed_dispatcher));
        }

        /// <summary>
        /// Registers the live odds feed provider
        /// NOTE: This differs between feeds!
        /// </summary>
        /// <param name="postfix">The postfix.</param>
        protected virtual void RegisterLiveOddsFeedProvider(string postfix)
        {
            string component_name = "ILiveOdds" + postfix;
            g_log.Debug("Registering " + component_name);

            ILiveOddsFeedMonitor feed_monitor = m_container.Resolve<ILiveOddsFeedMonitor>("ILiveOddsFeedMonitor" + postfix);
            ILiveOddsEntityFactory entity_factory = m_container.Resolve<ILiveOddsEntityFactory>("LiveOddsEntityFactory" + postfix);
            ILiveOddsTypeProvider type_provider = m_container.Resolve<ILiveOddsTypeProvider>("ILiveOddsTypeProvider" + postfix);
            LiveOddsFeedDispatcher dispatcher = m_container.Resolve<LiveOddsFeedDispatcher>("LiveOddsFeedDispatcher" + postfix);
            ILiveOddsRequestProducer producer = m_container.Resolve<ILiveOddsRequestProducer>("ILiveOddsRequestProducer" + postfix);
            IErrorManager errorManager = m_container.Resolve<IErrorManager>("IErrorManager" + postfix);
            ITimeKeeper time_keeper = m_container.Resolve<ITimeKeeper>("ITimeKeeper" + postfix);
            // m_test_manager is null unless Test was set in the configuration.
            ILiveOdds new_object = new LiveOddsFeedProvider(m_container.Resolve<IStartable>(), m_protocol_provider, feed_monitor, entity_factory, type_provider, dispatcher, producer, errorManager, m_test_manager, time_keeper, m_sdk_logger);
            m_container.Register(Castle.MicroKernel.Registration.Component.For<ILiveOdds>().Named(component_name).Instance(new_object));
            // ReSharper disable once SuspiciousTypeConversion.Global - allowing an external feed to push messages downstream
            ((LiveOddsFeedProvider)new_object).RegisterMessageDispatcher(m_container.Resolve<IMessageDispatcher>());
            // ReSharper disable once SuspiciousTypeConversion.Global - allowing the ALO feed to push messages downstream
            ((IErrorManager)errorManager).RegisterMessageDispatcher(m_container.Resolve<IMessageDispatcher>());
        }

        /// <summary>
        /// Registers the user request manager.
        /// </summary>
        /// <param name="postfix">The postfix.</param>
        protected virtual void RegisterUserRequestManager(string postfix)
        {
            string component_name = "UserRequestManager" + postfix;
            g_log.Debug("Registering " + component_name);

            ILiveOddsRequestProducer producer = m_container.Resolve<ILiveOddsRequestProducer>("ILiveOddsRequestProducer" + postfix);
            ILiveOddsFeedMonitor feed_monitor = m_container.Resolve<ILiveOddsFeedMonitor>("ILiveOddsFeedMonitor" + postfix);
            LiveOddsFeedDispatcher dispatcher = m_container.Resolve<LiveOddsFeedDispatcher>("LiveOddsFeedDispatcher" + postfix);
            // Registered under its concrete type, so it must be resolved as UserRequestManager
            // with this name.
            UserRequestManager new_object = new UserRequestManager(producer, feed_monitor, dispatcher);
            m_container.Register(Castle.MicroKernel.Registration.Component.For<UserRequestManager>().Named(component_name).Instance(new_object));
        }
    }
}
