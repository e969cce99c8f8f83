/*
 * Builds and registers the LiveOdds feed provider for the virtual feeds on top of the
 * LiveOddsResolver registration, leaving only the provider's concrete type to each subclass.
 * RegisterLiveOddsFeedProvider resolves every part by its service name plus the postfix and hands
 * them to CreateFeedProvider. It registers the result as ILiveOdds, then connects the message
 * dispatcher to both the provider and the error manager. Those parts must already be registered
 * under that postfix, since Windsor throws when no component has a requested name.
 */
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.FeedProviders.LiveOdds.Internal;
using Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.Services.Sdk.WindsorResolvers
{
    /// <summary>
    /// The resolver of a virtual LiveOdds feed whose provider has the constructor of <see cref="LiveOddsFeedProviderVbl"/>
    /// (Vfl, Vto): registers the parts of <see cref="LiveOddsResolver"/> and the feed provider the subclass creates
    /// </summary>
    public abstract class LiveOddsVirtualResolver : LiveOddsResolver
    {
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveOddsVirtualResolver));

        /// <summary>
        /// Runs after the base constructor, so m_test_manager ends up null for every subclass.
        /// </summary>
        protected LiveOddsVirtualResolver(IWindsorContainer container, ProtocolProviderType provider_type, IProtocolProvider protocol_provider, ISdkConfiguration sdk_config, SdkConfigurationLiveOdds live_odds_config)
            : base(container, provider_type, protocol_provider, sdk_config, live_odds_config)
        {
            // No test manager is wired for these products.
            m_test_manager = null;
        }

        /// <summary>
        /// Creates the feed provider from its parts
        /// </summary>
        protected abstract LiveOddsFeedProvider CreateFeedProvider(IStartable base_sdk, IProtocolProvider proto_provider, ILiveOddsFeedMonitor feed_monitor, LiveOddsEntityFactory entity_factory,
            ILiveOddsTypeProvider live_odds_type_provider, ILiveOddsFeedDispatcher feed_dispatcher, ILiveOddsRequestProducer request_producer, IErrorManager error_manager,
            ITimeKeeper timekeeper, ISdkLogger sdk_logger);

        /// <summary>
        /// With postfix "_2", for example, the parts are looked up as "ILiveOddsFeedMonitor_2",
        /// "ITimeKeeper_2" and so on, and the provider is registered as "ILiveOdds_2".
        /// </summary>
        protected override void RegisterLiveOddsFeedProvider(string postfix)
        {
            string service_name = "ILiveOdds" + postfix;
            g_log.Debug("Registering " + service_name);

            // The dispatcher is resolved by its concrete LiveOddsFeedDispatcher type but passed on
            // as ILiveOddsFeedDispatcher.
            var live_odds = CreateFeedProvider(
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
            // The IMessageDispatcher is resolved without a name, so it is the container's default
            // one rather than a postfixed part of this feed.
            live_odds.RegisterMessageDispatcher(m_container.Resolve<IMessageDispatcher>());
            // The error manager is looked up again by the same name as the one handed to the
            // provider.
            m_container.Resolve<IErrorManager>("IErrorManager" + postfix).RegisterMessageDispatcher(m_container.Resolve<IMessageDispatcher>());
        }
    }
}
