/*
 * Provides the race-specific layer of the LiveOdds feed on top of the common provider. Race result
 * subscriptions are logged and then passed straight to the feed dispatcher. The set of active
 * event ids is replaced wholesale from each Alive message and handed out as a copy, with both
 * sides locking the list. Raceday meta requests are prepared by the request producer and run
 * synchronously. Race meta names are scanned to rebuild the set of available translation
 * languages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net.Core;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Exceptions;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.FeedProviders.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Common;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    public abstract class LiveOddsRaceFeedProvider : LiveOddsCommonFeedProvider, ILiveOddsRace
    {
        /// <summary>
        /// The list itself is the lock object; it is written only by SetActiveEvents and read only
        /// through SubscribedEvents.
        /// </summary>
        readonly List<long> m_active_events;

        /// <summary>
        /// Creates new instance of <see cref="LiveOddsRaceFeedProvider"/>
        /// </summary>
        public LiveOddsRaceFeedProvider(IStartable mSdk, IProtocolProvider mProtoProvider, ILiveOddsFeedMonitor feed_monitor, ILiveOddsFeedDispatcher mFeedDispatcher, ILiveOddsRequestProducer mRequestProducer, IErrorManager error_manager, ITimeKeeper timekeeper, ISdkLogger mSdkLogger)
            : base(mSdk, mProtoProvider, feed_monitor, mFeedDispatcher, mRequestProducer, error_manager, timekeeper, mSdkLogger)
        {
            m_active_events = new List<long>();
        }

        /// <summary>
        /// Occurs when result for race is received.
        /// </summary>
        public virtual event EventHandler<RaceResultEventArgs> OnRaceResult
        {
            add
            {
                m_sdk_logger.LogClientInteraction(Level.Info, "Client subscribed to LiveOdds.OnRaceResult");
                // Handlers are stored on the dispatcher's event, not on this object, so removal
                // must go through the same dispatcher.
                m_feed_dispatcher.OnRaceResult += value;
            }
            remove
            {
                m_sdk_logger.LogClientInteraction(Level.Info, "Client unsubscribed from LiveOdds.OnRaceResult");
                m_feed_dispatcher.OnRaceResult -= value;
            }
        }

        public override long[] SubscribedEvents
        {
            get
            {
                lock (m_active_events)
                {
                    // A copy is returned so callers never enumerate the list while an Alive
                    // message replaces it.
                    return m_active_events.ToArray();
                }
            }
        }

        #region Public methods

        /// <summary>
        /// Requests the raceday change meta-info.
        /// </summary>
        /// <param name="racedays">The racedays.</param>
        /// <returns>The reply number, or 0 if no request was prepared.</returns>
        public long GetRacedayMetaInfo(IEnumerable<int> racedays)
        {
            checkStarted();
            var prep_req = m_request_producer.PrepareRacedayMetaRequest(racedays, PreparationRequest.SYNC_VARIANT);
            // A null preparation means there is nothing to send, and the caller gets 0 instead of
            // a reply number.
            if (prep_req != null)
            {
                prep_req.Execute();

                // The reply number is read only after Execute has run.
                return prep_req.ReplyNumber;
            }
            return 0;
        }

        /// <summary>
        /// Because of `new`, calls made through a base-typed reference reach the base method, not
        /// this one.
        /// </summary>
        public new void RegisterMessageDispatcher(IMessageDispatcher msg_dispatcher)
        {
            m_msg_dispatcher = msg_dispatcher;
        }
        #endregion

        protected override void ConsiderMetaTranslations(MetaInfo meta)
        {
            // The cast throws if the container is not race meta data.
            var race_meta = (RaceMetaData)meta.MetaInfoDataContainer;
            // Collects every localized name from race days and race headers; entries may be null.
            var names = new List<LocalizedString>();
            foreach (var race_day in race_meta.RaceDays)
            {
                names.AddRange(new[] { race_day.Name, race_day.TrackName });
            }
            foreach (var race_info in race_meta.RaceHeaderInfos.Select(h => h.RaceInfo))
            {
                names.AddRange(new[] { race_info.Distance, race_info.DistanceName, race_info.TrackName });
            }
            lock (m_meta_translation_languages)
            {
                // Clearing first means the set reflects only the latest meta. For example, names
                // offered in en and de plus one in en and fr yield {en, de, fr}.
                m_meta_translation_languages.Clear();
                foreach (var name in names.Where(n => n != null))
                {
                    m_meta_translation_languages.UnionWith(name.AvailableTranslationLanguages);
                }
            }
        }

        protected virtual void SetActiveEvents(Alive alive)
        {
            lock (m_active_events)
            {
                // Clear and refill happen under one lock, so readers never see a half-filled list.
                // Duplicate ids are kept as sent.
                m_active_events.Clear();
                m_active_events.AddRange(alive.EventHeaders.Select(x => x.Id));
            }
        }
    }
}
