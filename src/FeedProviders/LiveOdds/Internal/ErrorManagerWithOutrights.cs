using System;
using System.Collections.Generic;
using System.Linq;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Outrights;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// Class responsible for managing message skips communicated by the Alive messages
    /// </summary>
    public class ErrorManagerWithOutrights : ErrorManagerBase
    {
        /// <summary>
        /// The <see cref="log4net.ILog"/> used to log all entries
        /// </summary>
        private static readonly log4net.ILog g_log = CommonLoggerManager.GetLogger(typeof(ErrorManager));

        /// <summary>
        /// The <see cref="ILiveOddsRequestProducer"/> used to request events and outrights current market status
        /// </summary>
        private readonly ILiveOddsWithOutrightsRequestProducer m_outright_request_producer;

        /// <summary>
        /// The <see cref="m_outright_recovery_dispatcher"/> used to dispatch bet stop messages
        /// </summary>
        private readonly IFeedWithOutrightsRecoveryDispatcher m_outright_recovery_dispatcher;

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorManagerWithOutrights" /> class
        /// </summary>
        /// <param name="feed_monitor">The <see cref="ILiveOddsFeedMonitor" /> instance</param>
        /// <param name="error_recovery_dispatcher">A <see cref="IFeedWithOutrightsRecoveryDispatcher"/> to be used to dispatch artificial "BetStop" messages</param>
        /// <param name="request_producer">A <see cref="ILiveOddsWithOutrightsRequestProducer"/> used to send requests</param>
        /// <param name="protocol_provider_type">A <see cref="ProtocolProviderType"/> specifying a Live odds feed</param>
        /// <param name="timekeeper">A <see cref="ITimeKeeper"/> used to calculate server time</param>
        /// <param name="live_odds_config">A <see cref="SdkConfigurationLiveOdds"/> containing live odds configuration</param>
        public ErrorManagerWithOutrights(ILiveOddsFeedMonitor feed_monitor, IFeedWithOutrightsRecoveryDispatcher error_recovery_dispatcher, ILiveOddsWithOutrightsRequestProducer request_producer, ProtocolProviderType protocol_provider_type, ITimeKeeper timekeeper, SdkConfigurationLiveOdds live_odds_config)
            : base(feed_monitor, error_recovery_dispatcher, request_producer, protocol_provider_type, timekeeper, live_odds_config)
        {
            // outright interfaces
            m_outright_request_producer = request_producer;
            m_outright_recovery_dispatcher = error_recovery_dispatcher;
        }

        /// <summary>
        /// Handles the <see cref="ILiveOddsFeedMonitor.OnConnectionDown" /> event and sends artificial <code>BetStop</code> messages for all watched events and outrights
        /// </summary>
        protected override void HandleDisconnect(DateTime? time)
        {
            // Marked unstable first so that the later artificial stops belong to an already
            // flagged outage.
            IsConnectionStable = false;

            // Match and outright ids need different factories, so the active set is split by
            // header type into two batches.
            m_outright_recovery_dispatcher.DispatchArtificialBetStops(VirtualGameId,
                    m_active_events.Where(e => e.Type == EventWrapper.HeaderType.EVENT).Select(e => e.Id));

            m_outright_recovery_dispatcher.DispatchOutrightArtificialBetStops(VirtualGameId,
                    m_active_events.Where(e => e.Type == EventWrapper.HeaderType.OUTRIGHT).Select(e => e.Id));

            // The connection-unstable notice is sent after all bet stops have been queued.
            m_error_recovery_dispatcher.DispatchConnectionUnstable(VirtualGameId);
        }

        /// <summary>
        /// Dispatches bet stop messages for the event depending if it is outright or not
        /// </summary>
        /// <param name="event_id">Event identification to dispatch</param>
        protected override void DispatchBetStop(EventWrapper.EventWrapperId event_id)
        {
            // Outright ids route to the outright bet stop; every other type is treated as a match
            // event.
            if (event_id == null)
            {
                throw new ArgumentNullException("event_id");
            }

            if (event_id.Type == EventWrapper.HeaderType.OUTRIGHT)
            {
                m_outright_recovery_dispatcher.DispatchOutrightArtificialBetStop(VirtualGameId, event_id.Id);
            }
            else
            {
                m_outright_recovery_dispatcher.DispatchArtificialBetStop(VirtualGameId, event_id.Id);
            }
        }

        /// <summary>
        /// Updates the collection identifying all active events
        /// </summary>
        /// <param name="alive">The Alive message containing current event identifications</param>
        protected override void UpdateActiveEvents(Alive alive)
        {
            // A plain Alive is rejected, since this manager needs outright headers to track
            // outrights.
            if (alive == null)
            {
                throw new ArgumentNullException("alive");
            }

            var alive_outright = alive as AliveWithOutrights;
            if (alive_outright == null)
            {
                g_log.Error("Received Alive entity is not a AliveWithOutrights. Aborting alive processing");
                throw new ArgumentException("Provided alive is not an instance of the AliveWithOutrights class");
            }

            // The set is rebuilt from scratch, so ids missing from this alive stop being active;
            // null lists contribute nothing.
            m_active_events.Clear();
            if (alive_outright.EventHeaders != null)
            {
                foreach (var e in alive_outright.EventHeaders)
                {
                    m_active_events.Add(new EventWrapper.EventWrapperId(e.Id, EventWrapper.HeaderType.EVENT));
                }
            }
            if (alive_outright.OutrightHeaders != null)
            {
                foreach (var e in alive_outright.OutrightHeaders)
                {
                    m_active_events.Add(new EventWrapper.EventWrapperId(e.Id, EventWrapper.HeaderType.OUTRIGHT));
                }
            }
        }

        /// <summary>
        /// Analyzes the provided Alive entity and updates the knowledge about outdated events to queue if needed
        /// </summary>
        /// <param name="alive">The Alive message containing current event information</param>
        protected override void AnalyzeAlive(Alive alive)
        {
            if (alive == null)
            {
                throw new ArgumentNullException("alive");
            }

            // Same type rule as UpdateActiveEvents: only AliveWithOutrights can be analysed.
            var alive_outright = alive as AliveWithOutrights;
            if (alive_outright == null)
            {
                g_log.Error("Received Alive entity is not a AliveWithOutrights. Aborting alive processing");
                throw new ArgumentException("Provided alive is not an instance of the AliveWithOutrights class");
            }

            if (alive_outright.EventHeaders != null)
            {
                foreach (var event_header in alive_outright.EventHeaders)
                {
                    ProcessEventHeader(event_header, EventWrapper.HeaderType.EVENT);
                }
            }

            // Outright headers share the event-header processing, told apart only by the header
            // type tag.
            if (alive_outright.OutrightHeaders != null)
            {
                foreach (var event_header in alive_outright.OutrightHeaders)
                {
                    ProcessEventHeader(event_header, EventWrapper.HeaderType.OUTRIGHT);
                }
            }
        }

        /// <summary>
        /// Asynchronously sends the requests for the events currently known to be out of sync
        /// </summary>
        /// <param name="bad_events">Events which should be queried again</param>
        /// <returns>The <see cref="List{T}"/> of events which were officially queried again</returns>
        protected override List<EventWrapper.EventWrapperId> SendCurrentRequests(List<EventWrapper.EventWrapperId> bad_events)
        {
            // An empty input yields null, not an empty list, so callers must check for null.
            if (!bad_events.Any())
            {
                return null;
            }

            // Example with chunk 10: 12 bad events send the first 10 and no outrights; 4 events
            // with 9 outrights send 4 events and 6 outrights.
            int max_chunk_size = m_live_odds_config.ErrorRecoveryMaxChunkSize;

            //events first, outrights fill the rest of the max chunk size
            var sub_events = bad_events.Where(e => e.Type == EventWrapper.HeaderType.EVENT).ToList();
            var sub_out = new List<EventWrapper.EventWrapperId>();
            // When events exactly fill the chunk, neither branch runs and no outrights are
            // requested this round.
            if (sub_events.Count > max_chunk_size)
            {
                sub_events = sub_events.Take(max_chunk_size).ToList();
                g_log.DebugFormat("Too much out of sync events, doing current request for first {0} events", max_chunk_size);
            }
            else if (sub_events.Count < max_chunk_size)
            {
                sub_out = bad_events.Where(e => e.Type == EventWrapper.HeaderType.OUTRIGHT).ToList();
                if (sub_events.Count + sub_out.Count > max_chunk_size)
                {
                    sub_out = sub_out.Take(max_chunk_size - sub_events.Count).ToList();
                    g_log.DebugFormat("Too much out of sync outrights, doing current request for first {0} outrights", sub_out.Count);
                }
            }

            g_log.DebugFormat("Doing current request for {0} events and {1} outrights.", sub_events.Count, sub_out.Count);

            // Both id sets go in one request, so one request id covers both.
            long request_id = m_outright_request_producer.SendCurrentRequest(VirtualGameId,
                sub_events.Select(e => e.Id),
                sub_out.Select(o => o.Id));

            // The returned list and the mapping hold events followed by outrights, matching the
            // request.
            sub_events.AddRange(sub_out);

            // Add replaces the entry of a request id or a wrapper already waiting on a request.
            m_request_and_responses.Add(request_id, new List<OddsEntityBase>());

            foreach (var event_wrapper in sub_events)
            {
                m_event_ids_to_request_id.Add(event_wrapper, request_id);
            }

            return sub_events;
        }
    }
}
