/*
 * Builds the soccer roulette live odds feed provider from the components already registered under
 * a given postfix, and registers it in the Windsor container as ILiveOdds. Only this last
 * registration step is replaced here. Registration of the other components comes from the base
 * LiveOddsResolver. The new provider and the postfixed error manager are then both given the
 * container's default IMessageDispatcher.
 */
using Castle.Facilities.Startable;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.FeedProviders.LiveOdds;
using Renlavan.SDK.FeedProviders.LiveOdds.Internal;
using Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.Services.Sdk.WindsorResolvers
{
    public class LiveOddsSoccerRouletteResolver : LiveOddsResolver
    {
        public LiveOddsSoccerRouletteResolver(IWindsorContainer container, ProtocolProviderType provider_type, IProtocolProvider protocol_provider, ISdkConfiguration sdk_config, SdkConfigurationLiveOdds live_odds_config)
            : base(container, provider_type, protocol_provider, sdk_config, live_odds_config)
        {
            // Sets the inherited m_test_manager to null once the base constructor has run.
            m_test_manager = null;
        }

        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveOddsSoccerRouletteResolver));

        /// <summary>
        /// Each dependency is looked up by its type name plus the postfix, so a postfix of "A"
        /// reads "ITimeKeeperA", "IErrorManagerA" and so on. Those names must be registered before
        /// this runs, or Windsor's Resolve throws.
        /// </summary>
        protected override void RegisterLiveOddsFeedProvider(string postfix)
        {
            string service_name = "ILiveOdds" + postfix;
            g_log.Debug("Registering " + service_name);

            var live_odds = new LiveOddsFeedProviderSoccerRoulette(
                m_container.Resolve<IStartable>(),
                m_protocol_provider,
                m_container.Resolve<ILiveOddsFeedMonitor>("ILiveOddsFeedMonitor" + postfix),
                m_container.Resolve<LiveOddsEntityFactory>("LiveOddsEntityFactory" + postfix),
                m_container.Resolve<ILiveOddsTypeProvider>("ILiveOddsTypeProvider" + postfix),
                m_container.Resolve<LiveOddsFeedDispatcher>("LiveOddsFeedDispatcher" + postfix),
                m_container.Resolve<ILiveOddsRequestProducer>("ILiveOddsRequestProducer" + postfix),
                m_container.Resolve<IErrorManager>("IErrorManager" + postfix),
                m_container.Resolve<ITimeKeeper>("ITimeKeeper" + postfix),
                m_sdk_logger);

            m_container.Register(Component.For<ILiveOdds>().Named(service_name).Instance(live_odds));
            live_odds.RegisterMessageDispatcher(m_container.Resolve<IMessageDispatcher>());
            // Resolving by name returns the same error manager instance the provider's constructor
            // received, so the provider and its error manager share one message dispatcher.
            m_container.Resolve<IErrorManager>("IErrorManager" + postfix).RegisterMessageDispatcher(m_container.Resolve<IMessageDispatcher>());
        }
    }
}
