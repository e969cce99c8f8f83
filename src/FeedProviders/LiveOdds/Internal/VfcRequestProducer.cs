/*
 * Builds and sends VFC bookmaker-status requests for the live odds feed. The public Prepare
 * methods validate ids and time ranges, log the client call, and build a BookmakerStatus message
 * of type meta, current or error. FillRequest stamps each message with a request number, which is
 * returned as the reply number. Sending is deferred: the returned PreparationResult carries an
 * Execute delegate that may raise OnRequestAdded and then hands the message to the protocol
 * provider, applying rate limiting first. Disconnection and rate-limiting failures are logged and
 * swallowed. SendCurrentRequest is the only member that executes its own request immediately.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Exceptions;
using Renlavan.SDK.Common.Extensions;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Common.Internal;
using Renlavan.SDK.Common.Serialization;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.Entities.Internal.Optimized;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Internal;
using Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds;
using Renlavan.SDK.FeedProviders.LiveOdds.Messages;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.ProtocolProviders.ConnectionMonitors;
using Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vfc.Outgoing;


namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// <see cref="ILiveOddsWithOutrightsRequestProducer"/> which allows user to produce VFC request
    /// </summary>
    public class VfcRequestProducer : ILiveOddsWithOutrightsRequestProducer
    {
        /// <summary>
        /// Request numbers for non-internal requests come from the upper range, 1073741824
        /// (1024*1024*1024) up to Int32.MaxValue. This keeps them disjoint from internal numbers,
        /// so a reply number alone shows which kind of request produced it.
        /// </summary>
        private readonly SequenceProvider m_external_seq_provider = new IncrementalSequenceProvider(1024*1024*1024, Int32.MaxValue);
        /// <summary>
        /// Internal request numbers run from 1 to 1073741823, one below the start of the external
        /// range, so the two sequences can never hand out the same number.
        /// </summary>
        private readonly SequenceProvider m_internal_seq_provider = new IncrementalSequenceProvider(1, 1024*1024*1024 - 1);
        /// <summary>
        /// Ids below this bound are rejected by CheckIds and PrepareGetEventMessages, so zero is
        /// accepted and negative ids are not.
        /// </summary>
        private const int MIN_EVENT_ID = 0;

        protected readonly SdkConfigurationLiveOdds m_local_config;
        protected readonly IProtocolProvider m_proto_provider;

        private const ProtocolProviderType ProviderType = ProtocolProviderType.LIVEODDS;
        private static readonly log4net.ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveOddsRequestProducer));


        private readonly ISdkLogger m_sdk_logger;


        public VfcRequestProducer(ISdkLogger sdk_logger, IProtocolProvider proto_provider, SdkConfigurationLiveOdds local_config)
        {
            m_sdk_logger = sdk_logger;
            m_proto_provider = proto_provider;
            m_local_config = local_config;
        }


        /// <summary>
        /// Picks the request number in priority order: an explicit DesiredRequestNr wins, otherwise
        /// the internal or external sequence is used. The number is written into the message and
        /// copied into ReplyNumber, so callers can match the server's reply to this request. The
        /// req argument must be a BookmakerStatus, or the cast throws.
        /// </summary>
        private PreparationResult FillRequest(IProtocolRequest req, PreparationRequest prep)
        {
            BookmakerStatus bs_request = (BookmakerStatus) req;
            PreparationResult ret = new PreparationResult();
            if (prep.DesiredRequestNr.HasValue)
            {
                bs_request.requestnr = (int)prep.DesiredRequestNr.Value;
            }
            else if(prep.IsInternal)
            {
                bs_request.requestnr = (int)m_internal_seq_provider.GetSeqNum();
            }
            else
            {
                bs_request.requestnr = (int)m_external_seq_provider.GetSeqNum();
            }
            ret.ReplyNumber = bs_request.requestnr;
            // The number is only serialized when its Specified flag is set, so it must be set on
            // every path.
            bs_request.requestnrSpecified = true;
            return ret;
        }

        /// <summary>
        /// A null or empty array is rejected only when its allow flag is false. The limit applies
        /// to events and outrights combined. For example, with max_count 100, 60 events plus 50
        /// outrights gives 110 and throws, even though each list is under the limit alone.
        /// </summary>
        private static void CheckIds(long[] event_ids, bool allow_empty_events, long[] outright_ids, bool allow_empty_outrights, int max_count)
        {
            if (event_ids == null || !event_ids.Any())
            {
                if (!allow_empty_events)
                {
                    throw new ArgumentException("Value cannot be a null reference or an empty array", "event_ids");
                }
            }
            if (outright_ids == null || !outright_ids.Any())
            {
                if (!allow_empty_outrights)
                {
                    throw new ArgumentException("Value cannot be a null reference or an empty array", "outright_ids");
                }
            }
            List<long> combined = new List<long>();
            if (event_ids != null)
            {
                combined.AddRange(event_ids);
            }
            if (outright_ids != null)
            {
                combined.AddRange(outright_ids);
            }
            if (combined.Count > max_count)
            {
                throw new ArgumentException(string.Format("The total number of items in current request is: {0}", max_count));
            }
            // Runs after the count check, so an oversized request is reported as too large even if
            // it also holds negative ids.
            if (combined.Any(id => id < MIN_EVENT_ID))
            {
                throw new ArgumentException(string.Format("All id's must be greater than {0}", MIN_EVENT_ID));
            }
        }
        /// <summary>
        /// Both bounds must be given, or neither. With none, no range is sent. Equal values pass,
        /// and an interval exactly equal to max_interval also passes. For example, with a one-day
        /// maximum, 10:00 to 10:00 the next day is accepted, but 10:00 to 12:00 the next day (26
        /// hours) throws.
        /// </summary>
        private static void checkFromAndToValues(DateTime? from, DateTime? to, TimeSpan max_interval)
        {
            if (from.HasValue && !to.HasValue || (!from.HasValue && to.HasValue))
            {
                throw new ArgumentException("Either both 'from' and 'to' parameters must be provided or both must be null");
            }
            if (!from.HasValue)
            {
                return;
            }
            if (from.Value > to.Value)
            {
                throw new ArgumentException("from must be greater than to");
            }
            if (to.Value - from.Value > max_interval)
            {
                throw new ArgumentException(string.Format("Time interval specified by 'from' and 'to' parameters must be smaller than {0}", max_interval));
            }
        }


        public event RequestProducerDelegates.RequestDelegate OnRequestAdded;
        /// <summary>
        /// Raises OnRequestAdded with the request number before a request is sent, so subscribers
        /// can register it before any reply arrives. Nothing happens if there are no subscribers.
        /// </summary>
        protected void AddRequest(long eventId)
        {
            if (OnRequestAdded != null)
            {
                OnRequestAdded.Invoke(eventId);
            }
        }

        /// <summary>
        /// Used for per-event requests. When rate_limit is true and a limiter exists, it waits up
        /// to MaxRequestTimeAllowance for count permits. If the permits are not granted, it logs a
        /// warning with the limiter's Peek value and returns without sending. Disconnection and
        /// provider rate-limit exceptions are logged at Warn level and not rethrown, so callers get
        /// no failure signal.
        /// </summary>
        internal virtual void SendMatchRequest(BookmakerStatus req, int count = 1, bool rate_limit = true)
        {
            try
            {
                if (rate_limit && m_proto_provider.ProtocolData.EventRequestLimiter != null)
                {
                    if (!m_proto_provider.ProtocolData.EventRequestLimiter.WaitToProceed(m_local_config.MaxRequestTimeAllowance, count))
                    {
                        m_sdk_logger.LogAlert(log4net.Core.Level.Warn, string.Format("Odds[{1}] Could not send user request to server due to per match rate-limiting, try again in {0}", m_proto_provider.ProtocolData.EventRequestLimiter.Peek(), ProviderType), null);
                        return;
                    }
                }
                m_proto_provider.SendMessage(req, m_local_config.MaxRequestTimeAllowance);
            }
            catch (DisconnectedStateException)
            {
                m_sdk_logger.LogAlert(log4net.Core.Level.Warn, string.Format("Odds[{0}] Could not send user request to server because connection is currently offline", ProtocolProviderType.LIVEODDS), null);
            }
            catch (RateLimitingException ex)
            {
                m_sdk_logger.LogAlert(log4net.Core.Level.Warn, string.Format("Odds[{1}] Could not send user request to server due to rate-limiting, try again in {0}", ex.WaitUntil, ProviderType), null);
            }
        }

        /// <summary>
        /// Unlike SendMatchRequest, this waits on the limiter with no timeout, ignores the result,
        /// and then always sends. The count is the number of items in the request, so larger meta
        /// requests consume more permits.
        /// </summary>
        internal virtual void SendNonMatchRequest(BookmakerStatus req, int count)
        {
            try
            {
                if (m_proto_provider.ProtocolData.EventRequestLimiter != null)
                {
                    m_proto_provider.ProtocolData.EventRequestLimiter.WaitToProceed(count);
                }
                m_proto_provider.SendMessage(req, m_local_config.MaxRequestTimeAllowance);
            }
            catch (DisconnectedStateException)
            {
                m_sdk_logger.LogAlert(log4net.Core.Level.Warn, string.Format("Odds[{0}] Could not send user request to server because connection is currently offline", ProtocolProviderType.LIVEODDS), null);
            }
            catch (RateLimitingException ex)
            {
                m_sdk_logger.LogAlert(log4net.Core.Level.Warn, string.Format("Odds[{1}] Could not send user request to server due to rate-limiting, try again in {0}", ex.WaitUntil, ProviderType), null);
            }
        }



        /// <summary>
        /// Builds a meta request. Event ids become Match items and outright ids become Outright
        /// items, each cast to int. With no items, Items is null rather than an empty array.
        /// Timestamps are only marked as specified when the matching bound was given.
        /// </summary>
        private PreparationResult createMetaRequest(DateTime? from, DateTime? to, IEnumerable<long> events,
                                                    IEnumerable<long> outrights, PreparationRequest prep)
        {
            var items = new List<object>();
            if (events != null)
            {
                items.AddRange(events.Select(eventId => new Match {matchid = (int) eventId}));
            }
            if (outrights != null)
            {
                items.AddRange(outrights.Select(outrightId => new Outright {id = (int) outrightId}));
            }
            BookmakerStatus req = new BookmakerStatus
                {
                    type = BookmakerStatusType.meta,
                    bookmakerid = (int) m_proto_provider.ProtocolData.BookmakerId,
                    Items = items.Any() ? items.ToArray() : null,
                    metafromSpecified = from.HasValue,
                    metafrom = from.HasValue ? from.Value.ToTimestamp(true) : 0,
                    metatoSpecified = to.HasValue,
                    metato = to.HasValue ? to.Value.ToTimestamp(true) : 0
                };
            PreparationResult ret = FillRequest(req, prep);
            // Nothing is sent here. The caller must invoke Execute, and the permit count it uses
            // is the number of items built above.
            ret.Execute = () => SendNonMatchRequest(req, items.Count);
            return ret;

        }


        /// <summary>
        /// Same item building as createMetaRequest, but it produces a current-type request with a
        /// single optional start timestamp. The reply number is read inside Execute, after
        /// FillRequest has assigned it.
        /// </summary>
        private PreparationResult createCurrentRequest(DateTime? from, IEnumerable<long> events, IEnumerable<long> outrights,
                                                       PreparationRequest prep, bool add_user_request, bool rate_limit)
        {
            List<object> items = new List<object>();
            if (events != null)
            {
                items.AddRange(events.Select(eventId => new Match { matchid = (int)eventId }));
            }
            if (outrights != null)
            {
                items.AddRange(outrights.Select(outrightId => new Outright { id = (int)outrightId }));
            }
            BookmakerStatus req = new BookmakerStatus
                {
                    bookmakerid = (int)m_proto_provider.ProtocolData.BookmakerId,
                    type = BookmakerStatusType.current,
                    Items = items.Any() ? items.ToArray() : null,
                    timestampSpecified = from.HasValue,
                    timestamp = from.HasValue ? from.Value.ToTimestamp(true) : 0
                };
            PreparationResult result = FillRequest(req, prep);
            result.Execute = () =>
                {
                    if (add_user_request)
                    {
                        AddRequest(result.ReplyNumber);
                    }
                    SendMatchRequest(req, 1, rate_limit);
                };
            return result;
        }


        #region LiveOddsRequestProducer

        /// <summary>
        /// Returns null instead of a result, so callers must check for null before using Execute or
        /// ReplyNumber.
        /// </summary>
        public virtual PreparationResult PrepareBook(IEnumerable<long> event_ids, PreparationRequest prep)
        {
            return null;
        }


        public virtual PreparationResult PrepareGetScoreAndCardSummary(long event_id, PreparationRequest prep)
        {
            throw new NotSupportedException("VFC feed does not support score-and-card-summary requests");
        }


        public PreparationResult PrepareRacedayMetaRequest(IEnumerable<int> racedays, PreparationRequest prep)
        {
            throw new NotSupportedException("VFC feed does not support raceday meta-info requests");
        }


        public virtual PreparationResult PrepareRegisterBetTypes(IEnumerable<RegisterUnregisterBetType> betTypes, PreparationRequest prep)
        {
            throw new NotSupportedException("VFC feed does not support bet-type registration");
        }


        public virtual PreparationResult PrepareUnregisterBetTypes(IEnumerable<RegisterUnregisterBetType> betTypes, PreparationRequest prep)
        {
            throw new NotSupportedException("VFC feed does not support bet-type un-registration");
        }


        public virtual PreparationResult PrepareSubscribe(IEnumerable<long> event_ids, PreparationRequest prep)
        {
            throw new NotSupportedException("VFC feed does not support event subscriptions");
        }

        public virtual PreparationResult PrepareUnsubscribe(IEnumerable<long> event_ids, PreparationRequest prep)
        {
            throw new NotSupportedException("VFC feed does not support event subscriptions");
        }

        /// <summary>
        /// Event ids are optional here, so a null or empty list yields a meta request with a time
        /// range only. The time range is checked against MaxMetaRequestInterval, not against
        /// MaxRequestEventIds.
        /// </summary>
        public virtual PreparationResult PrepareGetEventList(DateTime? from, DateTime? to, PreparationRequest prep, IEnumerable<long> event_ids = null, bool? include_available = null)
        {
            long[] events = event_ids == null ? null : event_ids.ToArray();
            CheckIds(events, true, null, true, m_local_config.MaxRequestEventIds);
            checkFromAndToValues(from, to, m_local_config.MaxMetaRequestInterval);
            m_sdk_logger.LogClientInteraction(log4net.Core.Level.Info, string.Format("Odds[{4}].GetEventList - From:{0}, To:{1}, include_available: {2}, [{3}]", from, to, include_available, events != null ? string.Join(";", events) : string.Empty, ProviderType), null);
            return createMetaRequest(from, to, events, null, prep);
        }


        /// <summary>
        /// At least one outright id is required, and no time range is sent.
        /// </summary>
        public virtual PreparationResult PrepareGetOutrightList(PreparationRequest prep, IEnumerable<long> outright_ids = null, bool? include_available = null)
        {
            long[] outrights = outright_ids == null ? null : outright_ids.ToArray();
            CheckIds(null, true, outrights, false, m_local_config.MaxRequestEventIds);
            m_sdk_logger.LogClientInteraction(log4net.Core.Level.Info, string.Format("Odds[{0}].GetOutrightList: include_available: {1}, [{2}]", ProviderType, include_available, outrights == null ? "null" : string.Join(";", outrights)), null);
            return createMetaRequest(null, null, null, outrights, prep);
        }


        /// <summary>
        /// Builds an error-type request for the messages of one event. A missing from defaults to 1
        /// and a missing to defaults to Int32.MaxValue, so omitting both covers the full message
        /// range. Execute uses the default rate-limited send with one permit.
        /// </summary>
        public virtual PreparationResult PrepareGetEventMessages(long event_id, long? from, long? to, PreparationRequest prep, bool add_user_request)
        {
            if (event_id < MIN_EVENT_ID)
            {
                m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, string.Format("Odds[{1}].GetEventMessages: invalid event id {0}", event_id, ProviderType), null);
                throw new ArgumentException("event_id");
            }

            m_sdk_logger.LogClientInteraction(log4net.Core.Level.Info,
                string.Format("Odds[{0}].GetEventMessages: {1}, from: {2} to: {3}, package: {4}",
                              ProtocolProviderType.LIVEODDS, event_id, from, to, add_user_request), null);
            BookmakerStatus req = new BookmakerStatus
                {
                    type = BookmakerStatusType.error,
                    msgfrom = (int) (from ?? 1),
                    msgfromSpecified = true,
                    msgto = (int) (to ?? Int32.MaxValue),
                    msgtoSpecified = true,
                    bookmakerid = (int) m_proto_provider.ProtocolData.BookmakerId,
                    Items = new[] { new Match { matchid = (int)event_id } }
                };
            PreparationResult ret = FillRequest(req, prep);
            ret.Execute = () =>
                {
                    if (add_user_request)
                    {
                        AddRequest(ret.ReplyNumber);
                    }
                    SendMatchRequest(req);
                };
            return ret;
        }


        public virtual PreparationResult PrepareGetEventStatus(long event_id, DateTime? from, PreparationRequest prep,
                                                               bool add_user_request)
        {
            // Wraps the single id in an array so the multi-event overload applies the same
            // validation and logging.
            return PrepareGetEventStatus(new[] {event_id}, from, prep, add_user_request);
        }


        public virtual PreparationResult PrepareGetEventStatus(IEnumerable<long> event_ids, DateTime? from,
                                                               PreparationRequest prep, bool add_user_request)
        {
            long[] events = event_ids == null ? null : event_ids.ToArray();
            // Events are required here. CheckIds throws on null or empty before the log line below
            // converts the array, so that conversion never sees null.
            CheckIds(events, false, null, true, m_local_config.MaxRequestEventIds);
            m_sdk_logger.LogClientInteraction(log4net.Core.Level.Info,
                                                           string.Format("Odds[{2}].GetEventStatus: {0}, {1}",
                                                                         string.Join(",", Array.ConvertAll(events, Convert.ToString)),
                                                                         from, ProviderType), null);
            return createCurrentRequest(from, events, null, prep, add_user_request, true);
        }


        public PreparationResult PrepareGetOutrightStatus(IEnumerable<long> outright_ids, DateTime? from,
                                                                 PreparationRequest prep, bool add_user_request)
        {
            long[] outrights = outright_ids != null ? outright_ids.ToArray() : null;
            // Outrights are required, so the conversion in the log line below always has an array.
            CheckIds(null, true, outrights, false, m_local_config.MaxRequestEventIds);
            m_sdk_logger.LogClientInteraction(log4net.Core.Level.Info,
                                                           string.Format("Odds[{2}].GetOutrightStatus: {0}, {1}",
                                                                         string.Join(",", Array.ConvertAll(outrights, Convert.ToString)),
                                                                         from, ProviderType), null);
            return createCurrentRequest(from, null, outrights, prep, add_user_request, true);
        }


        public virtual long SendCurrentRequest(long? virtual_game_id, IEnumerable<long> event_ids)
        {
            return SendCurrentRequest(virtual_game_id, event_ids, null);
        }


        /// <summary>
        /// Null lists become empty arrays, so both may be empty. That sends a current request whose
        /// Items is null. The request is executed at once, without raising OnRequestAdded and
        /// without rate limiting, and the request number is returned. virtual_game_id is only
        /// written to the log.
        /// </summary>
        public long SendCurrentRequest(long? virtual_game_id, IEnumerable<long> event_ids, IEnumerable<long> outright_ids)
        {
            long[] events = event_ids == null ? new long[0] : event_ids.ToArray();
            long[] outrights = outright_ids == null ? new long[0] : outright_ids.ToArray();
            CheckIds(events, true, outrights, true, m_local_config.MaxRequestEventIds);
            m_sdk_logger.LogClientInteraction(log4net.Core.Level.Info,
                                                           string.Format("Odds[{0}].CurrentRequest: virtual_game_id:{1}, event_ids[{2}], outright_ids[{3}]",
                                                                         ProviderType, virtual_game_id,
                                                                         string.Join(";", events), string.Join(";", outrights)), null);


            PreparationResult ret = createCurrentRequest(null, events, outrights, new PreparationRequest(null, true), false, false);
            ret.Execute();
            return ret.ReplyNumber;
        }
        #endregion
    }
}
