using Castle.MicroKernel.Registration;
using Castle.Windsor;
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.FeedProviders.LiveOdds.Internal;
using Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Common;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.Services.SdkConfiguration;

namespace Renlavan.SDK.Services.Sdk.WindsorResolvers
{
    /// <summary>
    /// Registers the parts of the Vhc (horse race) feed: those of the Vdr feed, but for the entity factory,
    /// the request producer and the feed provider
    /// </summary>
    public class LiveOddsVhcResolver : LiveOddsVdrResolver
    {
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveOddsVhcResolver));

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveOddsVhcResolver"/> class
        /// </summary>
        /// <param name="container">The container the parts are registered in</param>
        /// <param name="provider_type">The feed's provider type</param>
        /// <param name="protocol_provider">The feed's protocol provider</param>
        /// <param name="sdk_config">The SDK's configuration</param>
        /// <param name="live_odds_config">The feed's configuration</param>
        public LiveOddsVhcResolver(IWindsorContainer container, ProtocolProviderType provider_type, IProtocolProvider protocol_provider, ISdkConfiguration sdk_config, SdkConfigurationLiveOdds live_odds_config)
            : base(container, provider_type, protocol_provider, sdk_config, live_odds_config)
        {
        }

        /// <summary>
        /// Registers the <see cref="VhcEntityFactory"/>, built with the feed's time keeper
        /// </summary>
        protected override void RegisterLiveOddsEntityFactory(string postfix)
        {
            g_log.Debug("Registering LiveOddsEntityFactory" + postfix);
            m_container.Register(Component.For<VhcEntityFactory>().Named("LiveOddsEntityFactory" + postfix)
                .Instance(new VhcEntityFactory(Resolve<ITimeKeeper>("ITimeKeeper", postfix))));
        }

        /// <summary>
        /// Registers the <see cref="VhcRequestProducer"/>
        /// </summary>
        protected override void RegisterILiveOddsRequestProducer(string postfix)
        {
            g_log.Debug("Registering ILiveOddsRequestProducer" + postfix);
            m_container.Register(Component.For<ILiveOddsRequestProducer>().Named("ILiveOddsRequestProducer" + postfix)
                .Instance(new VhcRequestProducer(m_sdk_logger, m_protocol_provider, m_live_odds_config)));
        }

        /// <summary>
        /// Registers the <see cref="LiveOddsFeedProviderVhc"/> as <see cref="ILiveOddsRace"/> and hands it and
        /// the error manager the message dispatcher
        /// </summary>
        protected override void RegisterLiveOddsFeedProvider(string postfix)
        {
            g_log.Debug("Registering ILiveOdds" + postfix);
            var error_manager = Resolve<IErrorManager>("IErrorManager", postfix);
            var live_odds = new LiveOddsFeedProviderVhc(m_container.Resolve<IStartable>(), m_protocol_provider, Resolve<VhcEntityFactory>("LiveOddsEntityFactory", postfix),
                Resolve<ILiveOddsFeedMonitor>("ILiveOddsFeedMonitor", postfix), Resolve<ILiveOddsFeedDispatcher>("LiveOddsFeedDispatcher", postfix),
                Resolve<ILiveOddsRequestProducer>("ILiveOddsRequestProducer", postfix), error_manager, Resolve<ITimeKeeper>("ITimeKeeper", postfix), m_sdk_logger);
            m_container.Register(Component.For<ILiveOddsRace>().Named("ILiveOdds" + postfix).Instance(live_odds));
            var message_dispatcher = m_container.Resolve<IMessageDispatcher>();
            live_odds.RegisterMessageDispatcher(message_dispatcher);
            error_manager.RegisterMessageDispatcher(message_dispatcher);
        }

        private T Resolve<T>(string service, string postfix)
        {
            return m_container.Resolve<T>(service + postfix);
        }
    }
}
