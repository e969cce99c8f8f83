using System.Collections.Generic;
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.Services.SdkConfiguration;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// The error manager of the LiveOdds feeds: an event is out of sync when a message number of its
    /// live messages is skipped, or when an alive message tells of a message number not yet seen
    /// </summary>
    /// <remarks>
    /// All members run under the base class's lock.
    /// </remarks>
    public class ErrorManager : CommonErrorManager
    {
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(ErrorManager));

        /// <summary>
        /// The highest message number seen per event (received live or dispatched)
        /// </summary>
        private readonly Dictionary<long, long> m_last_msgnr = new Dictionary<long, long>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorManager"/> class
        /// </summary>
        /// <param name="feed_monitor">The feed monitor whose reports are watched</param>
        /// <param name="error_recovery_dispatcher">Sends the artificial bet stops and the connection stability</param>
        /// <param name="request_producer">Sends the current requests for events out of sync</param>
        /// <param name="protocol_provider_type">The feed the recovered entities are queued for</param>
        /// <param name="timekeeper">Gives the server time</param>
        /// <param name="live_odds_config">The feed's configuration</param>
        public ErrorManager(ILiveOddsFeedMonitor feed_monitor,
            IFeedRecoveryDispatcher error_recovery_dispatcher,
            ILiveOddsRequestProducer request_producer,
            ProtocolProviderType protocol_provider_type,
            ITimeKeeper timekeeper,
            SdkConfigurationLiveOdds live_odds_config)
            : base(feed_monitor, error_recovery_dispatcher, request_producer, protocol_provider_type, timekeeper, live_odds_config)
        {
        }

        /// <summary>
        /// Records the entity's message number and tells whether one was skipped
        /// </summary>
        /// <param name="entity">A live single event entity</param>
        /// <returns>The first skipped message number, or null if none was skipped (or the event or the number is not known)</returns>
        protected override long? CheckReceivedEntity(SingleHeaderEvent entity)
        {
            if (!entity.Msgnr.HasValue)
            {
                return null;
            }
            var event_id = entity.EventHeader.Id;
            var msgnr = entity.Msgnr.Value;
            long last;
            if (!m_last_msgnr.TryGetValue(event_id, out last))
            {
                m_last_msgnr[event_id] = msgnr;
                return null;
            }
            if (msgnr > last)
            {
                m_last_msgnr[event_id] = msgnr;
            }
            if (msgnr > last + 1)
            {
                g_log.InfoFormat("{0}: event {1} skipped message {2} (received {3})", m_protocol_provider_type, event_id, last + 1, msgnr);
                return last + 1;
            }
            return null;
        }

        /// <summary>
        /// Records the message number of a dispatched entity (such as one of a current reply)
        /// </summary>
        /// <param name="entity">The entity</param>
        protected override void EventEntityDispatched(SingleHeaderEvent entity)
        {
            if (!entity.Msgnr.HasValue)
            {
                return;
            }
            long last;
            if (!m_last_msgnr.TryGetValue(entity.EventHeader.Id, out last) || entity.Msgnr.Value > last)
            {
                m_last_msgnr[entity.EventHeader.Id] = entity.Msgnr.Value;
            }
        }

        /// <summary>
        /// Marks as bad each event whose alive message number is above the highest one seen; an event
        /// seen for the first time takes the alive message number as its starting point
        /// </summary>
        /// <param name="alive">The alive message (received ErrorRecoveryDelay ago)</param>
        protected override void ProcessAlive(Alive alive)
        {
            if (alive.EventHeaders == null)
            {
                return;
            }
            foreach (var header in alive.EventHeaders)
            {
                if (!header.Msgnr.HasValue)
                {
                    continue;
                }
                long last;
                if (!m_last_msgnr.TryGetValue(header.Id, out last))
                {
                    m_last_msgnr[header.Id] = header.Msgnr.Value;
                }
                else if (header.Msgnr.Value > last)
                {
                    g_log.InfoFormat("{0}: alive tells of message {1} of event {2}, last seen {3}", m_protocol_provider_type, header.Msgnr.Value, header.Id, last);
                    // The current request recovers the event up to this number at least.
                    m_last_msgnr[header.Id] = header.Msgnr.Value;
                    MarkEventAsBad(header.Id);
                }
            }
        }

        /// <summary>
        /// Tells whether an entity goes after the last one stashed for its event: the stash is empty,
        /// a message number is unknown, or the number is higher than the last one's
        /// </summary>
        /// <param name="last">The last stashed entity (null: the stash is empty)</param>
        /// <param name="current">The entity to stash</param>
        /// <returns><c>true</c> if the entity is to be stashed</returns>
        protected override bool IsEntityForStashingInLine(SingleHeaderEvent last, SingleHeaderEvent current)
        {
            if (last == null || !last.Msgnr.HasValue || !current.Msgnr.HasValue)
            {
                return true;
            }
            return current.Msgnr.Value > last.Msgnr.Value;
        }
    }
}
