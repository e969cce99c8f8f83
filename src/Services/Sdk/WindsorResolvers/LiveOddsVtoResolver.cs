/*
 * Plugs the Vto feed provider into the common virtual-feed registration. The inherited
 * RegisterLiveOddsFeedProvider resolves the parts under the given postfix and passes them to
 * CreateFeedProvider. It then registers what comes back as ILiveOdds and attaches the message
 * dispatcher.
 */
using Castle.Windsor;
using Renlavan.SDK.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Internal;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.Services.Sdk.WindsorResolvers
{
    /// <summary>
    /// Registers the parts of the Vto LiveOdds feed
    /// </summary>
    public class LiveOddsVtoResolver : LiveOddsVirtualResolver
    {
        /// <summary>
        /// Forwards every argument to the base unchanged, and no test manager is set for this feed.
        /// </summary>
        public LiveOddsVtoResolver(IWindsorContainer container, ProtocolProviderType provider_type, IProtocolProvider protocol_provider, ISdkConfiguration sdk_config, SdkConfigurationLiveOdds live_odds_config)
            : base(container, provider_type, protocol_provider, sdk_config, live_odds_config)
        {
        }

        protected override LiveOddsFeedProvider CreateFeedProvider(IStartable base_sdk, IProtocolProvider proto_provider, ILiveOddsFeedMonitor feed_monitor, LiveOddsEntityFactory entity_factory,
            ILiveOddsTypeProvider live_odds_type_provider, ILiveOddsFeedDispatcher feed_dispatcher, ILiveOddsRequestProducer request_producer, IErrorManager error_manager,
            ITimeKeeper timekeeper, ISdkLogger sdk_logger)
        {
            // The parameters are passed through in the order received, so the Vto provider gets
            // the parts registered under the caller's postfix.
            return new LiveOddsFeedProviderVto(base_sdk, proto_provider, feed_monitor, entity_factory, live_odds_type_provider, feed_dispatcher, request_producer, error_manager, timekeeper, sdk_logger);
        }
    }
}
