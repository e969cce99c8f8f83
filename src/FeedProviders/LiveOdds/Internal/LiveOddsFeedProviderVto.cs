namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    using Renlavan.SDK.Common;
    using Renlavan.SDK.Common.Interfaces;
    using Renlavan.SDK.FeedProviders.LiveOdds.Common;
    using Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds;
    using Renlavan.SDK.ProtocolProviders;
    using Renlavan.SDK.Services.SdkLogger;

    /// <summary>
    /// Class LiveOddsFeedProviderVto - process LiveOdds feed
    /// </summary>
    /// <seealso cref="Renlavan.SDK.FeedProviders.LiveOdds.Common.LiveOddsCommonFeedProvider" />
    /// <seealso cref="ILiveOdds" />
    public class LiveOddsFeedProviderVto : LiveOddsFeedProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LiveOddsFeedProviderVto" /> class.
        /// </summary>
        /// <param name="base_sdk">The base SDK object reference.</param>
        /// <param name="proto_provider">The proto provider used with this message feed.</param>
        /// <param name="feed_monitor">The feed monitor - it holds fresh data snapshot (e.g. subscribed events)</param>
        /// <param name="entity_factory">The factory used to create processed data from message custom data</param>
        /// <param name="live_odds_type_provider">LiveOdds type provider</param>
        /// <param name="feed_dispatcher">The feed dispatcher used to dispatch messages and raise events for external users</param>
        /// <param name="request_producer">The request producer - used to send REST requests</param>
        /// <param name="error_manager">The error manager</param>
        /// <param name="timekeeper">The timekeeper</param>
        /// <param name="sdk_logger">An <see cref="ISdkLogger"/> used for logging</param>
        public LiveOddsFeedProviderVto(IStartable base_sdk, IProtocolProvider proto_provider, ILiveOddsFeedMonitor feed_monitor, LiveOddsEntityFactory entity_factory, ILiveOddsTypeProvider live_odds_type_provider, ILiveOddsFeedDispatcher feed_dispatcher, ILiveOddsRequestProducer request_producer, IErrorManager error_manager, ITimeKeeper timekeeper, ISdkLogger sdk_logger) : 
            base(base_sdk, proto_provider, feed_monitor, entity_factory, live_odds_type_provider, feed_dispatcher, request_producer, error_manager, null, timekeeper, sdk_logger)
        {
        }

        /// <summary>
        /// Gets the feed's provider type.
        /// </summary>
        /// <value>The type of the provider.</value>
        public override ProtocolProviderType ProviderType => ProtocolProviderType.LIVEODDS_VTO;
    }
}
