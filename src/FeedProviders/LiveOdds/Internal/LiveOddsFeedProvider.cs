namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using log4net;
    using Renlavan.SDK.Common;
    using Renlavan.SDK.Common.Exceptions;
    using Renlavan.SDK.Common.Interfaces;
    using Renlavan.SDK.Common.Utils;
    using Renlavan.SDK.FeedProviders.LiveOdds.Common;
    using Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds;
    using Renlavan.SDK.ProtocolProviders;
    using Renlavan.SDK.ProtocolProviders.ProtocolUnits.LiveOdds.Incoming;
    using Renlavan.SDK.Services.SdkLogger;
    using BetValue = Renlavan.SDK.Common.BetValue;

    /// <summary>
    /// Class LiveOddsFeedProvider - process LiveOdds feed
    /// </summary>
    /// <seealso cref="Renlavan.SDK.FeedProviders.LiveOdds.Common.LiveOddsCommonFeedProvider" />
    /// <seealso cref="ILiveOdds" />
    public class LiveOddsFeedProvider : LiveOddsCommonFeedProvider, ILiveOdds
    {
        /// <summary>
        /// The factory used for construction processed messages
        /// </summary>
        private readonly ILiveOddsEntityFactory m_entity_factory;
        /// <summary>
        /// Looked up for bet types and their translations. It is set once in the constructor and
        /// never null after it returns.
        /// </summary>
        private readonly ILiveOddsTypeProvider m_live_odds_type_provider;

        /// <summary>
        /// The g log
        /// </summary>
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveOddsFeedProvider));

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveOddsFeedProvider" /> class.
        /// </summary>
        /// <param name="base_sdk">The base SDK object reference.</param>
        /// <param name="proto_provider">The proto provider used with this message feed.</param>
        /// <param name="feed_monitor">The feed monitor - it holds fresh data snapshot (e.g. subscribed events)</param>
        /// <param name="entity_factory">The factory used to create processed data from message custom data</param>
        /// <param name="live_odds_type_provider">LiveOdds type provider</param>
        /// <param name="feed_dispatcher">The feed dispatcher used to dispatch messages and raise events for external users</param>
        /// <param name="request_producer">The request producer - used to send REST requests</param>
        /// <param name="error_manager">The error manager</param>
        /// <param name="test_manager">The test manager</param>
        /// <param name="timekeeper">The timekeeper</param>
        /// <param name="sdk_logger">An <see cref="ISdkLogger"/> used for logging</param>
        /// <exception cref="System.ArgumentException">
        /// not  LiveOdds
        /// or
        /// entity_factory
        /// </exception>
        public LiveOddsFeedProvider(IStartable base_sdk, IProtocolProvider proto_provider, ILiveOddsFeedMonitor feed_monitor, ILiveOddsEntityFactory entity_factory, ILiveOddsTypeProvider live_odds_type_provider, ILiveOddsFeedDispatcher feed_dispatcher, ILiveOddsRequestProducer request_producer, IErrorManager error_manager, ILiveOddsTestManager test_manager, ITimeKeeper timekeeper, ISdkLogger sdk_logger)
            : base(base_sdk, proto_provider, feed_monitor, feed_dispatcher, request_producer, error_manager, timekeeper, sdk_logger)
        {
            // This checks the protocol provider as set by the base constructor. A null value
            // aborts construction before any field of this class is assigned.
            if (m_proto_provider == null)
            {
                throw new ArgumentException("Expecting LiveOddsProtocolProvider");
            }

            // The entity factory is required because Convert calls it for almost every message
            // status.
            if (entity_factory == null)
            {
                throw new ArgumentException("entity_factory");
            }

            // This must be non-null: AvailableTranslations, GetAllBetTypes, GetBetType, Start and
            // Stop all call it without a null check.
            if (live_odds_type_provider == null)
            {
                throw new ArgumentNullException("live_odds_type_provider");
            }

            // The logger is needed before anything else runs. The event accessors and the bet type
            // methods log every client call through it.
            if (sdk_logger == null) throw new ArgumentNullException("sdk_logger");
            if (request_producer == null) throw new ArgumentNullException("request_producer");

            // The provider is not started until Start is called, so GetAllBetTypes and
            // GetBetType fail their start check before that.
            m_is_started = false;
            m_sdk_logger = sdk_logger;
            m_sdk = base_sdk;

            // The type provider has its own lifecycle, which Start and Stop drive after the base
            // lifecycle.
            m_live_odds_type_provider = live_odds_type_provider;

            m_proto_provider = proto_provider;
            m_feed_monitor = feed_monitor;
            m_feed_dispatcher = feed_dispatcher;

            m_request_producer = request_producer;

            // Kept in this class because the base class only knows the shared collaborators, not
            // the LiveOdds specific factory.
            m_entity_factory = entity_factory;
            // The derived feed providers pass null here, so TestManager may be null for them.
            TestManager = test_manager;
        }

        /// <summary>
        /// Occurs when processed Score card summary is dispatched (for external users)
        /// </summary>
        /// <seealso cref="ILiveOddsCommon"/>
        /// <seealso cref="Renlavan.SDK.FeedProviders.LiveOdds.Common.ScoreCardSummary"/>
        public virtual event EventHandler<ScoreCardSummaryEventArgs> OnScoreCardSummary
        {
            // Subscribers are stored on the dispatcher, not here. Adding the same handler twice
            // means it is called twice per dispatched score card.
            add
            {
                m_sdk_logger.LogClientInteraction(log4net.Core.Level.Info, "Client subscribed to LiveOdds.OnScoreCardSummary");
                m_feed_dispatcher.OnScoreCard += value;
            }
            // Removing a handler that was never added changes nothing on the dispatcher, but the
            // call is still logged.
            remove
            {
                m_sdk_logger.LogClientInteraction(log4net.Core.Level.Info, "Client unsubscribed from LiveOdds.OnScoreCardSummary");
                m_feed_dispatcher.OnScoreCard -= value;
            }
        }

        /// <summary>
        /// Gets the available betting type translation.
        /// </summary>
        /// <value>The available betting type translation.</value>
        public virtual string[] AvailableBetTypeTranslations
        {
            get
            {
                // An empty array is returned instead of null so callers can enumerate the result
                // directly.
                return m_live_odds_type_provider != null ? m_live_odds_type_provider.AvailableTranslations.ToArray() : new string[0];
            }
        }

        /// <summary>
        /// Gets the available translations.
        /// </summary>
        /// <value>The available translations.</value>
        public override string[] AvailableTranslations
        {
            get
            {
                // The lock guards against the metadata languages changing while the union is
                // built. It locks only the metadata set, not the type provider's list.
                lock (AvailableMetadataTranslations)
                {
                    // The set removes languages present in both sources. For example, bet types
                    // {en, de} and metadata {de, fr} give three entries.
                    HashSet<string> translations = new HashSet<string>(m_live_odds_type_provider.AvailableTranslations);
                    translations.UnionWith(AvailableMetadataTranslations);
                    return translations.ToArray();
                }
            }
        }

        /// <summary>
        /// Gets the feed's provider type.
        /// </summary>
        /// <value>The type of the provider.</value>
        public override ProtocolProviderType ProviderType => ProtocolProviderType.LIVEODDS;

        /// <summary>
        /// Gets the events subscribed for processing.
        /// </summary>
        public override long[] SubscribedEvents
        {
            // A fresh array is built on every call, so changing it does not affect the monitor.
            get { return m_feed_monitor.ActiveEventIds.ToArray(); }
        }

        /// <summary>
        /// Gets the test manager.
        /// </summary>
        public ILiveOddsTestManager TestManager { get; private set; }

        /// <summary>
        /// Gets all available bet types.
        /// </summary>
        /// <returns>List of available bet types</returns>
        /// <exception cref="NotStartedException"></exception>
        public BetValue[] GetAllBetTypes()
        {
            // This throws while the provider is not started; construction alone does not mark it
            // as started.
            if (!m_is_started)
            {
                throw new NotStartedException("You need to call Start first");
            }
            m_sdk_logger.LogClientInteraction(log4net.Core.Level.Info, $"Odds[{ProviderType}].GetAllBetTypes");
            return m_live_odds_type_provider.GetAllBetTypes();
        }

        /// <summary>
        /// Gets the bet type.
        /// </summary>
        /// <param name="key">The bet type key.</param>
        /// <returns>BetValue of available bet type</returns>
        /// <exception cref="System.ArgumentNullException">keys</exception>
        /// <exception cref="NotStartedException"></exception>
        public BetValue GetBetType(BetTypeKey key)
        {
            if (!m_is_started)
            {
                throw new NotStartedException("You need to call Start first");
            }
            // The call is logged before the key is validated, so a null key shows up as two log
            // entries: the call and the error.
            m_sdk_logger.LogClientInteraction(log4net.Core.Level.Info, $"Odds[{ProviderType}].GetBetType: {key}");
            if (key == null)
            {
                m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"Odds[{ProviderType}].GetBetType: null key");
                throw new ArgumentNullException("key");
            }

            return m_live_odds_type_provider.GetBetType(key);
        }

        /// <summary>
        /// Gets the score and card summary.
        /// </summary>
        /// <param name="match_id">The match id.</param>
        /// <returns>Reply number for score and card summary request</returns>
        public long GetScoreAndCardSummary(long match_id)
        {
            // Sent synchronously. Zero means no request could be prepared; otherwise the reply
            // number identifies the answer.
            var prep = m_request_producer.PrepareGetScoreAndCardSummary(match_id, PreparationRequest.SYNC_VARIANT);
            if (prep != null)
            {
                prep.Execute();
                return prep.ReplyNumber;
            }

            return 0;
        }

        /// <summary>
        /// Registers the bet types ids for a given list of match ids
        /// </summary>
        /// <param name="betTypes">The registration object</param>
        public virtual void RegisterBetTypes(IEnumerable<RegisterUnregisterBetType> betTypes)
        {
            // This throws if the provider is not started, before any request is prepared.
            checkStarted();
            // A null preparation means nothing is sent, and the caller gets no error.
            var prep = m_request_producer.PrepareRegisterBetTypes(betTypes, PreparationRequest.SYNC_VARIANT);
            if (prep != null)
            {
                prep.Execute();
            }
        }

        public override void Start()
        {
            // The base lifecycle starts first, so the feed is running before bet types are loaded.
            base.Start();
            m_live_odds_type_provider.Start();
        }

        public override void Stop()
        {
            // The base stops before the type provider, mirroring the order in Start.
            base.Stop();
            m_live_odds_type_provider.Stop();
        }

        /// <summary>
        /// Unregisters the betting type ids
        /// </summary>
        /// <param name="betTypes">The betting types to unregister</param>
        public virtual void UnregisterBetTypes(IEnumerable<RegisterUnregisterBetType> betTypes)
        {
            checkStarted();
            // Same flow as registration. A null preparation silently skips sending.
            var prep = m_request_producer.PrepareUnregisterBetTypes(betTypes, PreparationRequest.SYNC_VARIANT);
            if (prep != null)
            {
                prep.Execute();
            }
        }

        /// <summary>
        /// Rebuilds the metadata language set from scratch out of the team, category, sport and
        /// tournament names of every match header.
        /// </summary>
        protected override void ConsiderMetaTranslations(MetaInfo meta)
        {
            // The cast assumes LiveOdds metadata. Any other container type throws
            // InvalidCastException here.
            var metaTyped = (LiveOddsMetaData)meta.MetaInfoDataContainer;
            lock (m_meta_translation_languages) // meta translations can change over time (if somebody retranslates something during runtime)
            {
                // The set is cleared first so that languages no longer present in the newest
                // metadata drop out. The clear and the refill happen under one lock, so readers
                // never see a half-built set.
                m_meta_translation_languages.Clear();
                foreach (MatchHeaderInfo hdr in metaTyped.MatchHeaderInfos)
                {
                    // Headers without match info, and names that are null, add no languages
                    // instead of failing.
                    if (hdr.MatchInfo != null)
                    {
                        if (hdr.MatchInfo.AwayTeam != null && hdr.MatchInfo.AwayTeam.Name != null)
                        {
                            m_meta_translation_languages.UnionWith(hdr.MatchInfo.AwayTeam.Name.AvailableTranslationLanguages);
                        }
                        if (hdr.MatchInfo.HomeTeam != null && hdr.MatchInfo.HomeTeam.Name != null)
                        {
                            m_meta_translation_languages.UnionWith(hdr.MatchInfo.HomeTeam.Name.AvailableTranslationLanguages);
                        }
                        if (hdr.MatchInfo.Category != null && hdr.MatchInfo.Category.Name != null)
                        {
                            m_meta_translation_languages.UnionWith(hdr.MatchInfo.Category.Name.AvailableTranslationLanguages);
                        }
                        if (hdr.MatchInfo.Sport != null && hdr.MatchInfo.Sport.Name != null)
                        {
                            m_meta_translation_languages.UnionWith(hdr.MatchInfo.Sport.Name.AvailableTranslationLanguages);
                        }
                        if (hdr.MatchInfo.Tournament != null && hdr.MatchInfo.Tournament.Name != null)
                        {
                            m_meta_translation_languages.UnionWith(hdr.MatchInfo.Tournament.Name.AvailableTranslationLanguages);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps one protocol message to an odds entity. Null means nothing should be dispatched:
        /// either the response is of another type, or the status carries no entity, or the status
        /// is unknown.
        /// </summary>
        protected override OddsEntityBase Convert(IProtocolResponse response)
        {
            OddsEntityBase ret = null;
            var bet_response = response as DalvemexLiveOdds;
            if (bet_response == null)
            {
                return null;
            }

            // The message type is converted by enum name twice, first to the protocol status and
            // then to OddsStatus. Both enums therefore need matching member names.
            var status = bet_response.GetMessageType().ConvertEnumByName<DalvemexLiveOddsStatus>();
            var odds_feed = status.ConvertEnumByName<DalvemexLiveOddsStatus, OddsStatus>();
            switch (odds_feed)
            {
                case OddsStatus.ALIVE:
                    ret = m_entity_factory.BuildAlive(bet_response);
                    break;

                case OddsStatus.BETSTART:
                    ret = m_entity_factory.BuildBetStart(bet_response);
                    break;

                case OddsStatus.BETSTOP:
                    ret = m_entity_factory.BuildBetStop(bet_response);
                    break;

                case OddsStatus.CANCELBET:
                    ret = m_entity_factory.BuildBetCancel(bet_response);
                    break;

                // Score and card messages both become a score card summary, which is then raised
                // through OnScoreCardSummary.
                case OddsStatus.SCORE:
                case OddsStatus.CARDS:
                    ret = m_entity_factory.BuildScoreCardSummary(bet_response);
                    break;

                case OddsStatus.CHANGE:
                    ret = m_entity_factory.BuildOddsChange(bet_response);
                    break;

                case OddsStatus.CLEARBET:
                    ret = m_entity_factory.BuildBetClear(bet_response);
                    break;

                case OddsStatus.ERROR:
                    // An error status produces no entity. Only the first message text, or an empty
                    // string, is logged.
                    g_log.WarnFormat("Unknown DalvemexLiveOddsStatus {0}, message was : {1}", bet_response.status, bet_response.Message != null && bet_response.Message.Length > 0 ? bet_response.Message[0] : "");
                    break;

                case OddsStatus.IRRELEVANTCHANGE:
                    ret = m_entity_factory.BuildIrrelevantOddsChange(bet_response);
                    break;

                case OddsStatus.META:
                    ret = m_entity_factory.BuildMetaInfo(bet_response);
                    break;

                // Reply start and reply end share one builder. The resulting entity is expected to
                // tell the two apart.
                case OddsStatus.REPLYSTART:
                case OddsStatus.REPLYEND:
                    ret = m_entity_factory.BuildReplyStartEnd(bet_response);
                    break;

                case OddsStatus.ROLLBACK:
                    ret = m_entity_factory.BuildBetClearRollback(bet_response);
                    break;

                case OddsStatus.UNDOCANCELBET:
                    ret = m_entity_factory.BuildBetCancelUndo(bet_response);
                    break;

                // These statuses are expected but produce no entity, so they are not logged as
                // unknown.
                case OddsStatus.LOGINOK:
                case OddsStatus.LOGINFAILED:
                case OddsStatus.TRANSLATION:
                    break;
                default:
                    // Any status not listed is reported as an alert, with every conversion step
                    // shown, and yields null.
                    m_sdk_logger.LogAlert(log4net.Core.Level.Warn, $"Unknown LiveOdds feed message type: {response.GetMessageType()} -> {status} -> {odds_feed}");
                    break;
            }

            return ret;
        }
    }
}
