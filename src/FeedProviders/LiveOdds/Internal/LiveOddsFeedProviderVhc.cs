namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    using System;
    using log4net;
    using Renlavan.SDK.Common;
    using Renlavan.SDK.Common.Interfaces;
    using Renlavan.SDK.FeedProviders.LiveOdds.Common;
    using Renlavan.SDK.ProtocolProviders;
    using Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vhc.Incoming;
    using Renlavan.SDK.Services.SdkLogger;

    /// <summary>
    /// Class LiveOddsFeedProviderVhc - process LiveOdds feed
    /// </summary>
    /// <seealso cref="Renlavan.SDK.FeedProviders.LiveOdds.Common.LiveOddsCommonFeedProvider" />
    /// <seealso cref="ILiveOdds" />
    public class LiveOddsFeedProviderVhc : LiveOddsRaceFeedProvider
    {
        /// <summary>
        /// The factory used for construction processed messages
        /// </summary>
        private readonly VhcEntityFactory m_entity_factory;

        /// <summary>
        /// The g log
        /// </summary>
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveOddsFeedProviderVhc));

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveOddsFeedProviderVhc" /> class.
        /// </summary>
        /// <param name="mSdk">The base SDK object reference.</param>
        /// <param name="mProtoProvider">The proto provider used with this message feed.</param>
        /// <param name="entity_factory">The factory used to create processed data from message custom data</param>
        /// <param name="feed_monitor">The feed monitor - it holds fresh data snapshot (e.g. subscribed events)</param>
        /// <param name="mFeedDispatcher">The feed dispatcher used to dispatch messages and raise events for external users</param>
        /// <param name="mRequestProducer">The request producer - used to send REST requests</param>
        /// <param name="error_manager">The error manager</param>
        /// <param name="timekeeper">The timekeeper</param>
        /// <param name="mSdkLogger">An <see cref="ISdkLogger"/> used for logging</param>
        /// <exception cref="System.ArgumentNullException">entity_factory</exception>
        /// <exception cref="ArgumentNullException">
        /// entity_factory
        /// </exception>
        public LiveOddsFeedProviderVhc(IStartable mSdk, IProtocolProvider mProtoProvider, VhcEntityFactory entity_factory, ILiveOddsFeedMonitor feed_monitor, ILiveOddsFeedDispatcher mFeedDispatcher, ILiveOddsRequestProducer mRequestProducer, IErrorManager error_manager, ITimeKeeper timekeeper, ISdkLogger mSdkLogger)
            : base(mSdk, mProtoProvider, feed_monitor, mFeedDispatcher, mRequestProducer, error_manager, timekeeper, mSdkLogger)
        {
            // This is required because every handled status except error and login goes through
            // this factory.
            if (entity_factory == null)
            {
                throw new ArgumentNullException("entity_factory");
            }

            // This subclass uses its own factory type, distinct from the LiveOdds entity factory
            // of the other feed providers.
            m_entity_factory = entity_factory;
        }

        /// <summary>
        /// Gets the feed's provider type.
        /// </summary>
        /// <value>The type of the provider.</value>
        public override ProtocolProviderType ProviderType => ProtocolProviderType.LIVEODDS_VHC;

        /// <summary>
        /// Converts the received message into corresponding data
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns>OddsEntityBase.</returns>
        protected override OddsEntityBase Convert(IProtocolResponse response)
        {
            // This switches on the raw protocol status, with no OddsStatus mapping. A race result
            // is handled here, which the plain LiveOdds provider does not do.
            OddsEntityBase ret = null;
            var bet_response = response as DalvemexLiveOdds;
            if (bet_response == null)
            {
                return null;
            }

            switch (bet_response.status)
            {
                case DalvemexLiveOddsStatus.alive:
                    ret = m_entity_factory.buildAlive(bet_response);
                    // An alive message also refreshes the active event set. The "as" cast hands
                    // null to SetActiveEvents if the factory returns something that is not Alive.
                    SetActiveEvents(ret as Alive);
                    break;

                case DalvemexLiveOddsStatus.betstart:
                    ret = m_entity_factory.buildBetStart(bet_response);
                    break;

                case DalvemexLiveOddsStatus.betstop:
                    ret = m_entity_factory.buildBetStop(bet_response);
                    break;

                case DalvemexLiveOddsStatus.change:
                    ret = m_entity_factory.buildOddsChange(bet_response);
                    break;

                case DalvemexLiveOddsStatus.cancelbet:
                    ret = m_entity_factory.buildBetCancel(bet_response);
                    break;

                case DalvemexLiveOddsStatus.clearbet:
                    ret = m_entity_factory.buildBetClear(bet_response);
                    break;

                case DalvemexLiveOddsStatus.error:
                    // An error status produces no entity. Only the first message text is logged.
                    g_log.WarnFormat("Unknown DalvemexLiveOddsStatus {0}, message was : {1}", bet_response.status, bet_response.Message != null && bet_response.Message.Length > 0 ? bet_response.Message[0] : "");
                    break;

                case DalvemexLiveOddsStatus.meta:
                    ret = m_entity_factory.buildMetaInfo(bet_response);
                    break;

                case DalvemexLiveOddsStatus.replystart:
                case DalvemexLiveOddsStatus.replyend:
                    ret = m_entity_factory.buildReplyStartEnd(bet_response);
                    break;

                case DalvemexLiveOddsStatus.result:
                    // Race results exist only for race feeds and become a race result entity.
                    ret = m_entity_factory.buildRaceResult(bet_response);
                    break;

                // Login statuses yield null without being logged as unknown.
                case DalvemexLiveOddsStatus.loginok:
                case DalvemexLiveOddsStatus.loginfailed:
                    break;
                default:
                    // A status not covered above is logged as an alert and nothing is dispatched.
                    m_sdk_logger.LogAlert(log4net.Core.Level.Warn, $"Unknown LiveOdds feed message type: {response.GetMessageType()} -> {bet_response.status}");
                    break;
            }

            return ret;
        }
    }
}
