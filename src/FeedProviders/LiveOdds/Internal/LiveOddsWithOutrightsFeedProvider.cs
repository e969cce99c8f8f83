using System;
using System.Collections.Generic;
using System.Linq;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.FeedProviders.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Internal.Interfaces;
using Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds;
using Renlavan.SDK.FeedProviders.LiveOdds.Outrights;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// The base of the feeds with outrights (Vfc): the common LiveOdds feed plus the outrights' events
    /// and requests; the derived class converts the messages
    /// </summary>
    public abstract class LiveOddsWithOutrightsFeedProvider : LiveOddsCommonFeedProvider, ILiveOddsWithOutrights
    {
        private readonly ILiveOddsWithOutrightsDispatcher m_outright_dispatcher;
        private readonly ILiveOddsWithOutrightsRequestProducer m_outright_request_producer;

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveOddsWithOutrightsFeedProvider"/> class
        /// </summary>
        /// <param name="sdk">The SDK, started together with the feed</param>
        /// <param name="proto_provider">The protocol provider of the feed</param>
        /// <param name="feed_monitor">The feed monitor</param>
        /// <param name="feed_dispatcher">The feed dispatcher</param>
        /// <param name="request_producer">The request producer</param>
        /// <param name="error_manager">The error manager</param>
        /// <param name="server_timekeeper">The server time keeper</param>
        /// <param name="sdk_logger">The logger of the feed</param>
        protected LiveOddsWithOutrightsFeedProvider(IStartable sdk, IProtocolProvider proto_provider, ILiveOddsFeedMonitor feed_monitor, ILiveOddsWithOutrightsDispatcher feed_dispatcher, ILiveOddsWithOutrightsRequestProducer request_producer, IErrorManager error_manager, ITimeKeeper server_timekeeper, ISdkLogger sdk_logger)
            : base(sdk, proto_provider, feed_monitor, feed_dispatcher, request_producer, error_manager, server_timekeeper, sdk_logger)
        {
            if (proto_provider == null) throw new ArgumentNullException("proto_provider");
            if (feed_monitor == null) throw new ArgumentNullException("feed_monitor");
            if (feed_dispatcher == null) throw new ArgumentNullException("feed_dispatcher");
            if (request_producer == null) throw new ArgumentNullException("request_producer");
            if (sdk_logger == null) throw new ArgumentNullException("sdk_logger");
            m_outright_dispatcher = feed_dispatcher;
            m_outright_request_producer = request_producer;
        }

        /// <summary>
        /// Occurs when an alive message (matches and outrights) is received
        /// </summary>
        public event EventHandler<AliveWithOutrightsEventArgs> OnAliveWithOutrights
        {
            add { LogSubscription("OnAliveWithOutrights", true); m_outright_dispatcher.OnAliveWithOutrights += value; }
            remove { LogSubscription("OnAliveWithOutrights", false); m_outright_dispatcher.OnAliveWithOutrights -= value; }
        }

        /// <summary>
        /// Occurs when bets on an outright are cancelled
        /// </summary>
        public event EventHandler<OutrightBetCancelEventArgs> OnOutrightBetCancel
        {
            add { LogSubscription("OnOutrightBetCancel", true); m_outright_dispatcher.OnOutrightBetCancel += value; }
            remove { LogSubscription("OnOutrightBetCancel", false); m_outright_dispatcher.OnOutrightBetCancel -= value; }
        }

        /// <summary>
        /// Occurs when bets on an outright are cleared (settled)
        /// </summary>
        public event EventHandler<OutrightBetClearEventArgs> OnOutrightBetClear
        {
            add { LogSubscription("OnOutrightBetClear", true); m_outright_dispatcher.OnOutrightBetClear += value; }
            remove { LogSubscription("OnOutrightBetClear", false); m_outright_dispatcher.OnOutrightBetClear -= value; }
        }

        /// <summary>
        /// Occurs when betting on an outright starts
        /// </summary>
        public event EventHandler<OutrightBetStartEventArgs> OnOutrightBetStart
        {
            add { LogSubscription("OnOutrightBetStart", true); m_outright_dispatcher.OnOutrightBetStart += value; }
            remove { LogSubscription("OnOutrightBetStart", false); m_outright_dispatcher.OnOutrightBetStart -= value; }
        }

        /// <summary>
        /// Occurs when betting on an outright stops (also sent by the SDK itself when it cannot trust an outright's state)
        /// </summary>
        public event EventHandler<OutrightBetStopEventArgs> OnOutrightBetStop
        {
            add { LogSubscription("OnOutrightBetStop", true); m_outright_dispatcher.OnOutrightBetStop += value; }
            remove { LogSubscription("OnOutrightBetStop", false); m_outright_dispatcher.OnOutrightBetStop -= value; }
        }

        /// <summary>
        /// Occurs when odds of an outright change
        /// </summary>
        public event EventHandler<OutrightOddsChangeEventArgs> OnOutrightOddsChange
        {
            add { LogSubscription("OnOutrightOddsChange", true); m_outright_dispatcher.OnOutrightOddsChange += value; }
            remove { LogSubscription("OnOutrightOddsChange", false); m_outright_dispatcher.OnOutrightOddsChange -= value; }
        }

        /// <summary>
        /// Occurs when the reply to <see cref="GetOutrightStatus"/> is complete
        /// </summary>
        public event EventHandler<EventDataReceivedEventArgs> OnOutrightStatus
        {
            add { LogSubscription("OnOutrightStatus", true); m_outright_dispatcher.OnOutrightStatus += value; }
            remove { LogSubscription("OnOutrightStatus", false); m_outright_dispatcher.OnOutrightStatus -= value; }
        }

        /// <summary>
        /// Gets the matches of the latest alive message
        /// </summary>
        public override long[] SubscribedEvents
        {
            get { return m_feed_monitor.ActiveEventIds.ToArray(); }
        }

        /// <summary>
        /// Requests the meta data of outrights, answered through <see cref="LiveOddsCommonFeedProvider.OnMetaInfo"/>
        /// </summary>
        /// <param name="outright_ids">The outrights' ids (at least one)</param>
        /// <returns>The request's number</returns>
        public long GetOutrightList(IEnumerable<long> outright_ids)
        {
            checkStarted();
            var prep = m_outright_request_producer.PrepareGetOutrightList(PreparationRequest.SYNC_VARIANT, outright_ids);
            prep.Execute();
            return prep.ReplyNumber;
        }

        /// <summary>
        /// Requests outrights' current state, answered through <see cref="OnOutrightStatus"/>
        /// </summary>
        /// <param name="outright_ids">The outrights' ids (at least one)</param>
        /// <param name="from">The time the state is asked from (null: the current state)</param>
        /// <returns>The request's number, the key of the reply</returns>
        public long GetOutrightStatus(IEnumerable<long> outright_ids, DateTime? from = null)
        {
            checkStarted();
            var prep = m_outright_request_producer.PrepareGetOutrightStatus(outright_ids, from, PreparationRequest.SYNC_VARIANT, true);
            prep.Execute();
            return prep.ReplyNumber;
        }

        /// <summary>
        /// Rebuilds the metadata language set out of the names of the matches and outrights of the latest meta message
        /// </summary>
        protected override void ConsiderMetaTranslations(MetaInfo meta)
        {
            var data = meta.MetaInfoDataContainer as MatchAndOutrightMetaData;
            if (data == null)
            {
                return;
            }
            var names = new List<IdNameTuple>();
            foreach (var info in (data.MatchHeaderInfos ?? Enumerable.Empty<MatchHeaderInfo>()).Select(h => h.MatchInfo).Where(i => i != null))
            {
                names.AddRange(new[] { info.HomeTeam, info.AwayTeam, info.Sport, info.Category, info.Tournament });
            }
            foreach (var info in (data.OutrightHeaderInfos ?? Enumerable.Empty<OutrightHeaderInfo>()).Select(h => h.OutrightInfo).Where(i => i != null))
            {
                names.AddRange(new[] { info.Sport, info.Category, info.Tournament, info.UniqueTournament });
            }
            lock (m_meta_translation_languages)
            {
                m_meta_translation_languages.Clear();
                foreach (var name in names.Where(n => n != null && n.Name != null))
                {
                    m_meta_translation_languages.UnionWith(name.Name.AvailableTranslationLanguages);
                }
            }
        }
    }
}
