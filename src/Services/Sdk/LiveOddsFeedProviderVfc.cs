/*
 * Turns incoming VFC live odds protocol responses into SDK odds entities for the
 * live-odds-with-outrights feed provider base class. Convert maps the response's message type to a
 * DalvemexLiveOddsStatus and then to an OddsStatus, and each status selects a VfcEntityFactory
 * builder. For bet start, bet stop, cancel bet, odds change and clear bet, a message with no Match
 * elements is built as an outright entity instead of a match entity. Statuses that build nothing
 * leave the result null, and an OddsStatus without a case is reported through the inherited sdk
 * logger.
 */
namespace Renlavan.SDK.Services.Sdk
{
    using System;
    using System.Linq;
    using Common;
    using Common.Interfaces;
    using Common.Utils;
    using FeedProviders.LiveOdds.Common;
    using FeedProviders.LiveOdds.Internal;
    using FeedProviders.LiveOdds.Internal.Interfaces;
    using ProtocolProviders;
    using ProtocolProviders.ProtocolUnits.Vfc.Incoming;
    using ProtocolProviders.ProtocolUnits.Vfc.Outgoing;
    using SdkLogger;
    using DalvemexLiveOddsStatus = ProtocolProviders.ProtocolUnits.Vfc.Incoming.DalvemexLiveOddsStatus;
    using LogLevel = log4net.Core.Level;
    using OddsStatus = FeedProviders.LiveOdds.Common.OddsStatus;

    public class LiveOddsFeedProviderVfc : LiveOddsWithOutrightsFeedProvider
    {
        private static readonly log4net.ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveOddsFeedProviderVfc));
        /// <summary>
        /// Builder for every entity Convert returns; it is required, so the constructor rejects
        /// null.
        /// </summary>
        private readonly VfcEntityFactory m_entity_factory;

        public LiveOddsFeedProviderVfc(
            IStartable sdk,
            IProtocolProvider proto_provider,
            VfcEntityFactory entity_factory,
            ILiveOddsFeedMonitor feed_monitor,
            ILiveOddsWithOutrightsDispatcher feed_dispatcher,
            ILiveOddsWithOutrightsRequestProducer request_producer,
            IErrorManager error_manager,
            ITimeKeeper server_timekeeper,
            ISdkLogger sdk_logger)

            : base(sdk, proto_provider, feed_monitor, feed_dispatcher, request_producer, error_manager, server_timekeeper, sdk_logger)
        {
            // This check runs after the base constructor has already executed, so a null factory
            // fails construction before any Convert call could dereference it.
            if (entity_factory == null)
            {
                throw new ArgumentNullException("entity_factory");
            }
            m_entity_factory = entity_factory;
        }

        public override ProtocolProviderType ProviderType { get { return ProtocolProviderType.LIVEODDS_VFC; } }

        /// <summary>
        /// Returns null for responses that are not DalvemexLiveOdds and for statuses that build no
        /// entity (ERROR, unsupported, login, translation, unmapped).
        /// </summary>
        protected override OddsEntityBase Convert(IProtocolResponse response)
        {
            // Stays null for every status whose case assigns nothing, which is how ignored
            // messages reach the caller.
            OddsEntityBase entity = null;

            var response_message_odds_feed = response as DalvemexLiveOdds;

            // Responses of any other protocol type are not handled by this provider.
            if (response_message_odds_feed == null)
            {
                return null;
            }

            // Two-step mapping: the raw message type becomes the protocol's
            // DalvemexLiveOddsStatus, and that value is converted to the feed-level OddsStatus the
            // switch works on.
            var msg_status = response.GetMessageType().ConvertEnumByName<DalvemexLiveOddsStatus>();
            var feed_msg_status = msg_status.ConvertEnumByName<DalvemexLiveOddsStatus, OddsStatus>();

            switch (feed_msg_status)
            {
                case OddsStatus.ALIVE:
                    entity = m_entity_factory.BuildAlive(response_message_odds_feed);
                    break;
                // A null or empty Match collection marks an outright message. For example, a
                // BETSTART with no Match elements builds an outright bet start, while one with a
                // match builds a match bet start. The cast gives both branches of the conditional
                // a common type.
                case OddsStatus.BETSTART:
                    //betstart for outright
                    entity = response_message_odds_feed.Match == null || !response_message_odds_feed.Match.Any()
                                 ? (OddsEntityBase)m_entity_factory.BuildOutrightBetStart(response_message_odds_feed)
                                 : m_entity_factory.BuildBetStart(response_message_odds_feed);

                    break;
                // Same match-versus-outright test as BETSTART; CANCELBET, CHANGE and CLEARBET
                // below follow the same rule.
                case OddsStatus.BETSTOP:
                    //betstop for outright
                    entity = response_message_odds_feed.Match == null || !response_message_odds_feed.Match.Any()
                                 ? (OddsEntityBase)m_entity_factory.BuildOutrightBetStop(response_message_odds_feed)
                                 : m_entity_factory.BuildBetStop(response_message_odds_feed);
                    break;
                case OddsStatus.CANCELBET:
                    //cancel bet for outright
                    entity = response_message_odds_feed.Match == null || !response_message_odds_feed.Match.Any()
                                 ? (OddsEntityBase)m_entity_factory.BuildOutrightBetCancel(response_message_odds_feed)
                                 : m_entity_factory.BuildBetCancel(response_message_odds_feed);
                    break;
                case OddsStatus.CHANGE:
                    //odds change for outright
                    entity = response_message_odds_feed.Match == null || !response_message_odds_feed.Match.Any()
                                 ? (OddsEntityBase)m_entity_factory.BuildOutrightOddsChange(response_message_odds_feed)
                                 : m_entity_factory.BuildOddsChange(response_message_odds_feed);
                    break;
                case OddsStatus.CLEARBET:
                    //clear bet for outright
                    entity = response_message_odds_feed.Match == null || !response_message_odds_feed.Match.Any()
                                 ? (OddsEntityBase)m_entity_factory.BuildOutrightBetClear(response_message_odds_feed)
                                 : m_entity_factory.BuildBetClear(response_message_odds_feed);
                    break;
                // ERROR builds no entity; it only logs a warning with the raw status, so null is
                // returned.
                case OddsStatus.ERROR:
                    g_log.WarnFormat("Unknown DalvemexLiveOddsStatus {0}", response_message_odds_feed.status);
                    break;
                case OddsStatus.META:
                    entity = m_entity_factory.buildMeta(response_message_odds_feed);
                    break;
                // Both replay boundary statuses are sent to the same builder.
                case OddsStatus.REPLYSTART:
                case OddsStatus.REPLYEND:
                    entity = m_entity_factory.BuildReplyStartEnd(response_message_odds_feed);
                    break;
                // These statuses are recognised but produce no entity; each is logged as a warning
                // and null is returned.
                case OddsStatus.UNDOCANCELBET:
                case OddsStatus.ROLLBACK:
                case OddsStatus.IRRELEVANTCHANGE:
                    g_log.WarnFormat("Un-supported DalvemexLiveOddsStatus {0}", response_message_odds_feed.status);
                    break;

                // Login and translation messages are dropped silently, with no entity and no log
                // entry.
                case OddsStatus.LOGINOK:

                case OddsStatus.LOGINFAILED:
                case OddsStatus.TRANSLATION:
                    //do nothing
                    break;

                // Reached for any OddsStatus value without a case. The alert includes the raw
                // message type and both converted values so that each mapping step is visible.
                default:
                    m_sdk_logger.LogAlert(LogLevel.Warn, $"Unknown LiveOdds feed message type: {response.GetMessageType()} -> {msg_status} -> {feed_msg_status}", null);
                    break;
            }

            return entity;
        }
    }
}
