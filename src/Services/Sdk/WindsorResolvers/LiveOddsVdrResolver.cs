/*
 * Registers in a Windsor container, for one postfix, every component a LiveOddsFeedProviderVdr
 * needs, and then the provider itself as ILiveOddsRace. RegisterAll runs the steps in dependency
 * order: time keeper, entity factory, feed monitor and request producer first; then one
 * LiveOddsFeedDispatcher registered under three service names; then the error manager, user
 * request manager and provider. Each of these steps resolves earlier parts by type name plus
 * postfix. The dispatcher is kept in a field between steps, so the three dispatcher registrations
 * must follow the step that creates it.
 */
using System;
using Castle.Facilities.Startable;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.FeedProviders.LiveOdds;
using Renlavan.SDK.FeedProviders.LiveOdds.Internal;
using Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Common;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.Services.Sdk.WindsorResolvers
{
    /// <summary>
    /// Every step is virtual and most fields are protected, so a subclass can replace a single
    /// registration while RegisterAll keeps the order.
    /// </summary>
    public class LiveOddsVdrResolver
    {
        protected readonly IWindsorContainer m_container;
        protected readonly SdkConfigurationLiveOdds m_live_odds_config;
        protected readonly IProtocolProvider m_protocol_provider;
        private readonly ISdkConfiguration m_sdk_config;
        protected readonly ISdkLogger m_sdk_logger;
        /// <summary>
        /// Set by RegisterIFeedDispatcher and read by the two later dispatcher registrations. Each
        /// RegisterAll call overwrites it with the dispatcher for that call's postfix.
        /// </summary>
        private LiveOddsFeedDispatcher m_feed_dispatcher;

        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveOddsVdrResolver));

        private readonly ProtocolProviderType m_provider_type;

        /// <summary>
        /// Only container is checked for null. protocol_provider is dereferenced at once for its
        /// SdkLogger, so a null one fails here with a NullReferenceException.
        /// </summary>
        public LiveOddsVdrResolver(IWindsorContainer container, ProtocolProviderType provider_type, IProtocolProvider protocol_provider, ISdkConfiguration sdk_config, SdkConfigurationLiveOdds live_odds_config)
        {
            if (container == null) throw new ArgumentNullException("container");

            m_container = container;
            m_protocol_provider = protocol_provider;
            m_sdk_logger = protocol_provider.SdkLogger;
            m_live_odds_config = live_odds_config;
            m_sdk_config = sdk_config;
            m_provider_type = provider_type;
        }

        /// <summary>
        /// Each step resolves components that earlier steps registered under the same postfix;
        /// RegisterIErrorManager, for example, needs the monitor, recovery dispatcher, request
        /// producer and time keeper. Reordering the calls makes a Resolve fail, and calling this
        /// twice with one postfix reuses names already registered.
        /// </summary>
        public virtual void RegisterAll(string postfix)
        {
            RegisterITimeKeeper(postfix);
            RegisterLiveOddsEntityFactory(postfix);
            RegisterILiveOddsFeedMonitor(postfix);
            RegisterILiveOddsRequestProducer(postfix);
            RegisterIFeedDispatcher(postfix);
            RegisterIFeedRecoveryDispatcher(postfix);
            RegisterLiveOddsFeedDispatcher(postfix);
            RegisterIErrorManager(postfix);
            RegisterUserRequestManager(postfix);
            RegisterLiveOddsFeedProvider(postfix);
        }

        protected virtual void RegisterIErrorManager(string postfix)
        {
            string service_name = "IErrorManager" + postfix;
            g_log.Debug("Registering " + service_name);

            IErrorManager ex_man = new ErrorManager(
                m_container.Resolve<ILiveOddsFeedMonitor>("ILiveOddsFeedMonitor" + postfix),
                m_container.Resolve<IFeedRecoveryDispatcher>("IFeedRecoveryDispatcher" + postfix),
                m_container.Resolve<ILiveOddsRequestProducer>("ILiveOddsRequestProducer" + postfix),
                m_provider_type,
                m_container.Resolve<ITimeKeeper>("ITimeKeeper" + postfix),
                m_live_odds_config);

            m_container.Register(Component.For<IErrorManager>().Named(service_name).Instance(ex_man));
        }

        protected virtual void RegisterIFeedDispatcher(string postfix)
        {
            string service_name = "IFeedDispatcher" + postfix;
            g_log.Debug("Registering " + service_name);

            // The lookup is by name, so the VdrEntityFactory registered under
            // "LiveOddsEntityFactory" plus postfix is what comes back as IFakeBetStopFactory.
            m_feed_dispatcher = new LiveOddsFeedDispatcher(
                m_container.Resolve<ILiveOddsFeedMonitor>("ILiveOddsFeedMonitor" + postfix),
                m_provider_type,
                m_sdk_logger,
                m_container.Resolve<IFakeBetStopFactory>("LiveOddsEntityFactory" + postfix),
                m_container.Resolve<ITimeKeeper>("ITimeKeeper" + postfix));

            m_container.Register(Component.For<IFeedDispatcher>().Named(service_name).Instance(m_feed_dispatcher));
        }

        protected virtual void RegisterIFeedRecoveryDispatcher(string postfix)
        {
            string service_name = "IFeedRecoveryDispatcher" + postfix;
            g_log.Debug("Registering " + service_name);

            // Registers the same dispatcher instance again, under another service and name, so
            // recovery and feed dispatch work on one object. This relies on
            // RegisterIFeedDispatcher having already set the field.
            m_container.Register(Component.For<IFeedRecoveryDispatcher>().Named(service_name).Instance(m_feed_dispatcher));
        }

        protected virtual void RegisterILiveOddsFeedMonitor(string postfix)
        {
            string service_name = "ILiveOddsFeedMonitor" + postfix;
            g_log.Debug("Registering " + service_name);

            // Each postfix gets its own monitor. The dispatcher, error manager, user request
            // manager and provider all obtain this one instance through name lookups.
            ILiveOddsFeedMonitor monitor = new LiveOddsFeedMonitor();

            m_container.Register(Component.For<ILiveOddsFeedMonitor>().Named(service_name).Instance(monitor)
                .Activator<NonPublicActivator>()
                .LifestyleSingleton());
        }

        protected virtual void RegisterILiveOddsRequestProducer(string postfix)
        {
            string service_name = "ILiveOddsRequestProducer" + postfix;
            g_log.Debug("Registering " + service_name);

            ILiveOddsRequestProducer producer = new VdrRequestProducer(
                m_sdk_logger,
                m_protocol_provider,
                m_live_odds_config);

            m_container.Register(Component.For<ILiveOddsRequestProducer>().Named(service_name).Instance(producer));
        }

        protected virtual void RegisterITimeKeeper(string postfix)
        {
            string service_name = "ITimeKeeper" + postfix;
            g_log.Debug("Registering " + service_name);

            // Sample count and timestamp age limits come from the live odds configuration. One
            // time keeper is created per postfix, so separate feeds do not share one.
            var time_keeper = new TimeKeeper(m_live_odds_config.TimeKeeperMaxSamples, m_live_odds_config.MaxServerTimestampAge);

            m_container.Register(Component.For<ITimeKeeper>().Named(service_name).Instance(time_keeper));
        }

        protected virtual void RegisterLiveOddsEntityFactory(string postfix)
        {
            string service_name = "LiveOddsEntityFactory" + postfix;
            g_log.Debug("Registering " + service_name);

            // Resolves the time keeper registered with this postfix, the feed's own.
            var factory = new VdrEntityFactory(m_container.Resolve<ITimeKeeper>("ITimeKeeper" + postfix));

            m_container.Register(Component.For<VdrEntityFactory>().Named(service_name).Instance(factory));
        }

        protected virtual void RegisterLiveOddsFeedDispatcher(string postfix)
        {
            string service_name = "LiveOddsFeedDispatcher" + postfix;
            g_log.Debug("Registering " + service_name);
            // A third registration of the same dispatcher, under ILiveOddsFeedDispatcher and the
            // name the user request manager and provider resolve later.
            m_container.Register(Component.For<ILiveOddsFeedDispatcher>().Named(service_name).Instance(m_feed_dispatcher));
        }

        protected virtual void RegisterLiveOddsFeedProvider(string postfix)
        {
            string service_name = "ILiveOdds" + postfix;
            g_log.Debug("Registering " + service_name);

            // The provider resolves the dispatcher as the concrete LiveOddsFeedDispatcher,
            // although it was registered as ILiveOddsFeedDispatcher; the lookup by name returns
            // m_feed_dispatcher either way.
            var live_odds = new LiveOddsFeedProviderVdr(
                m_container.Resolve<IStartable>(),
                m_protocol_provider,
                m_container.Resolve<VdrEntityFactory>("LiveOddsEntityFactory" + postfix),
                m_container.Resolve<ILiveOddsFeedMonitor>("ILiveOddsFeedMonitor" + postfix),
                m_container.Resolve<LiveOddsFeedDispatcher>("LiveOddsFeedDispatcher" + postfix),
                m_container.Resolve<ILiveOddsRequestProducer>("ILiveOddsRequestProducer" + postfix),
                m_container.Resolve<IErrorManager>("IErrorManager" + postfix),
                m_container.Resolve<ITimeKeeper>("ITimeKeeper" + postfix),
                m_sdk_logger);

            // With a postfix of "A", the provider is registered as ILiveOddsRace under the name
            // "ILiveOddsA".
            m_container.Register(Component.For<ILiveOddsRace>().Named(service_name).Instance(live_odds));
            live_odds.RegisterMessageDispatcher(m_container.Resolve<IMessageDispatcher>());
            // The error manager resolved here is the one passed into the provider, so both are
            // wired to the same unnamed IMessageDispatcher.
            m_container.Resolve<IErrorManager>("IErrorManager" + postfix).RegisterMessageDispatcher(m_container.Resolve<IMessageDispatcher>());
        }

        protected virtual void RegisterUserRequestManager(string postfix)
        {
            string service_name = "UserRequestManager" + postfix;
            g_log.Debug("Registering " + service_name);

            // Comes after the error manager in RegisterAll, but it needs only the request
            // producer, monitor and dispatcher registered earlier.
            var uman = new UserRequestManager(
                m_container.Resolve<ILiveOddsRequestProducer>("ILiveOddsRequestProducer" + postfix),
                m_container.Resolve<ILiveOddsFeedMonitor>("ILiveOddsFeedMonitor" + postfix),
                m_container.Resolve<ILiveOddsFeedDispatcher>("LiveOddsFeedDispatcher" + postfix));

            m_container.Register(Component.For<UserRequestManager>().Named(service_name).Instance(uman));
        }
    }
}
