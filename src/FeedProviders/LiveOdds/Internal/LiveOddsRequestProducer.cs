/*
 * Turns client calls into BookmakerStatus messages for the live odds feed and defers sending them.
 * Each Prepare method checks its arguments, logging and throwing on bad input. It then fills a new
 * BookmakerStatus, stamps a request number through FillRequest and returns a PreparationResult
 * whose Execute delegate sends the message through the protocol provider. Request numbers come
 * from an internal or an external sequence provider, built with bounds that do not overlap, unless
 * the caller supplies one. Match-scoped sends pass through the optional per-event rate limiter.
 * Disconnection and rate-limit failures on send are logged as alerts and are not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Exceptions;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.ProtocolProviders.ProtocolUnits.LiveOdds.Outgoing;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// Delegates used in the class <see cref="LiveOddsRequestProducer"/> to provide access to that class from within this class
    /// </summary>
    public static class RequestProducerDelegates
    {
        /// <summary>
        /// Handler signature for OnRequestAdded; in LiveOddsRequestProducer the value passed is the
        /// request number produced by FillRequest, not a match id.
        /// </summary>
        public delegate void RequestDelegate(long eventId);
    }

    /// <summary>
    /// Requests that can be prepared for the live odds feed; SendCurrentRequest is the only member
    /// that returns a bare request number instead of a PreparationResult.
    /// </summary>
    public interface ILiveOddsRequestProducer
    {
        /// <summary>
        /// In LiveOddsRequestProducer this is raised from an Execute delegate, just before sending,
        /// when the request was prepared with add_user_request set.
        /// </summary>
        event RequestProducerDelegates.RequestDelegate OnRequestAdded;

        PreparationResult PrepareBook(IEnumerable<long> event_ids, PreparationRequest prep);

        PreparationResult PrepareGetEventList(DateTime? from,
                                      DateTime? to,
                                      PreparationRequest prep,
                                      IEnumerable<long> event_ids = null,
                                      bool? include_available = default);

        PreparationResult PrepareGetEventMessages(long event_id,
                                      long? from,
                                      long? to,
                                      PreparationRequest prep,
                                      bool add_user_request);

        PreparationResult PrepareGetEventStatus(long event_id,
                                   DateTime? from,
                                   PreparationRequest prep,
                                   bool add_user_request);

        PreparationResult PrepareGetEventStatus(IEnumerable<long> event_ids,
                                   DateTime? from,
                                   PreparationRequest prep,
                                   bool add_user_request);

        PreparationResult PrepareGetScoreAndCardSummary(long event_id, PreparationRequest prep);

        PreparationResult PrepareRacedayMetaRequest(IEnumerable<int> racedays, PreparationRequest prep);

        PreparationResult PrepareRegisterBetTypes(IEnumerable<RegisterUnregisterBetType> betTypes, PreparationRequest prep);

        PreparationResult PrepareUnregisterBetTypes(IEnumerable<RegisterUnregisterBetType> betTypes, PreparationRequest prep);

        PreparationResult PrepareUnsubscribe(IEnumerable<long> event_ids, PreparationRequest prep);

        PreparationResult PrepareSubscribe(IEnumerable<long> event_ids, PreparationRequest prep);

        long SendCurrentRequest(long? virtual_game_id, IEnumerable<long> event_ids);
    }

    /// <summary>
    /// Uses Client requests to create a <see cref="BookmakerStatus" /> that are sent to Oddsfeed
    /// </summary>
    public class LiveOddsRequestProducer : ILiveOddsRequestProducer
    {
        /// <summary>
        /// Supplies the limits used during validation (MaxRequestEventIds, MaxMetaRequestInterval),
        /// the send timeout MaxRequestTimeAllowance and the languages for meta requests.
        /// </summary>
        protected readonly SdkConfigurationLiveOdds m_local_config;

        /// <summary>
        /// Source of the bookmaker id and the optional per-event rate limiter, and the channel
        /// every message is sent on.
        /// </summary>
        protected readonly IProtocolProvider m_proto_provider;

        /// <summary>
        /// Event ids below this value are rejected by the single-id and subscribe/book checks.
        /// </summary>
        private const int MIN_EVENT_ID = 0;
        private const ProtocolProviderType ProviderType = ProtocolProviderType.LIVEODDS;
        private readonly ISdkLogger m_sdk_logger;

        private static readonly log4net.ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveOddsRequestProducer));

        /// <summary>
        /// External requests are numbered with bounds 0x40000000 to 0x7fffffff and internal ones
        /// with bounds 1 to 0x3FFFFFFF, so the two pools are built not to overlap.
        /// </summary>
        private readonly SequenceProvider m_external_seq_provider = new IncrementalSequenceProvider(0x40000000, 0x7fffffff);
        private readonly SequenceProvider m_internal_seq_provider = new IncrementalSequenceProvider(1, 0x40000000 - 1);

        public LiveOddsRequestProducer(ISdkLogger sdk_logger, IProtocolProvider proto_provider, SdkConfigurationLiveOdds local_config)
        {
            m_sdk_logger = sdk_logger;
            m_proto_provider = proto_provider;
            m_local_config = local_config;
        }

        public event RequestProducerDelegates.RequestDelegate OnRequestAdded;

        /// <summary>
        /// Casts req to BookmakerStatus, so any other IProtocolRequest throws InvalidCastException.
        /// A DesiredRequestNr from the caller takes priority; otherwise IsInternal picks the pool.
        /// The number is copied into ReplyNumber so the caller can match the reply. Execute is left
        /// unset for the caller to assign.
        /// </summary>
        public PreparationResult FillRequest(IProtocolRequest req, PreparationRequest prep)
        {
            var break_odds = (BookmakerStatus)req;
            PreparationResult ret = new PreparationResult();
            if (prep.DesiredRequestNr != null)
            {
                break_odds.requestnr = prep.DesiredRequestNr.Value;
            }
            else
            {
                break_odds.requestnr = prep.IsInternal
                    ? m_internal_seq_provider.GetSeqNum()
                    : m_external_seq_provider.GetSeqNum();
            }

            ret.ReplyNumber = break_odds.requestnr;
            // Marks the request number as present in the outgoing message.
            break_odds.requestnrSpecified = true;

            return ret;
        }

        /// <summary>
        /// Books the given events; validation, the null-on-empty result and the send path are those
        /// of PrepareSubscribeOrBook.
        /// </summary>
        public virtual PreparationResult PrepareBook(IEnumerable<long> event_ids, PreparationRequest prep)
        {
            return PrepareSubscribeOrBook(event_ids, BookmakerStatusType.bookmatch, prep);
        }

        /// <summary>
        /// Builds a meta request for an optional time window and an optional set of event ids.
        /// Every rule is checked before a request number is taken, so bad input consumes no
        /// sequence number. Execute sends through SendNonMatchRequest, which skips the limiter.
        /// </summary>
        public virtual PreparationResult PrepareGetEventList(DateTime? from,
                                      DateTime? to,
                                      PreparationRequest prep,
                                      IEnumerable<long> event_ids = null,
                                      bool? include_available = default)
        {
            // Enumerated once so the log line and the checks share one array; null stays null and
            // leaves Items unset.
            var event_id_array = event_ids == null ? null : event_ids.ToArray();

            m_sdk_logger.LogClientInteraction(log4net.Core.Level.Info, $"Odds[{ProtocolProviderType.LIVEODDS}].GetEventList: "
                + $"{from}, {to}, include_available: {include_available}, [{(event_id_array != null ? string.Join(";", event_id_array) : string.Empty)}]");

            // Exactly one bound given is rejected; for example, from set with to null throws
            // ArgumentException.
            if (from != null && to == null || from == null && to != null)
            {
                m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"Odds[{ProtocolProviderType.LIVEODDS}].GetEventList: From and To should either both be specified or left unspecified");
                throw new ArgumentException("From and To should either both be specified or left unspecified");
            }
            if (from != null && to != null)
            {
                if (from > to)
                {
                    m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"Odds[{ProtocolProviderType.LIVEODDS}].GetEventList: from > to");
                    throw new ArgumentOutOfRangeException("from > to");
                }
                // Example: with MaxMetaRequestInterval of 2 hours, 10:00 to 13:00 spans 3 hours
                // and throws, while 10:00 to 12:00 passes because the check is strictly greater.
                if ((to.Value - from.Value) > m_local_config.MaxMetaRequestInterval)
                {
                    m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"Odds[{ProtocolProviderType.LIVEODDS}].GetEventList: meta request interval out of range {(to.Value - from.Value)} > {m_local_config.MaxMetaRequestInterval}");
                    throw new ArgumentOutOfRangeException("to - from > MaxMetaRequestInterval");
                }
            }
            if (event_id_array != null && event_id_array.Length > m_local_config.MaxRequestEventIds)
            {
                m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"Odds[{ProtocolProviderType.LIVEODDS}].GetEventList: event_ids.Length {event_id_array.Length} > {m_local_config.MaxRequestEventIds}");
                throw new ArgumentOutOfRangeException("event_ids");
            }
            if (event_id_array != null && event_id_array.Any(x => x < 0))
            {
                m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"Odds[{ProtocolProviderType.LIVEODDS}].GetEventList: event_ids contains negative value");
                throw new ArgumentOutOfRangeException("event_ids");
            }

            // The limiter is charged here, at preparation time, one unit per event id, or zero
            // when no ids are given; the later send does not consult it.
            if (m_proto_provider.ProtocolData.EventRequestLimiter != null)
            {
                m_proto_provider.ProtocolData.EventRequestLimiter.WaitToProceed(event_id_array != null ? event_id_array.Length : 0);
            }
            var req = new BookmakerStatus();
            req.type = BookmakerStatusType.meta;
            var ret = this.FillRequest(req, prep);
            req.bookmakerid = m_proto_provider.ProtocolData.BookmakerId;
            // includeavailable goes out only when the caller passed a value; null leaves it
            // unspecified.
            if (include_available != null)
            {
                req.includeavailableSpecified = true;
                req.includeavailable = include_available.Value;
            }

            int i;
            if (event_id_array != null)
            {
                req.Items = new BookmakerStatusMatch[event_id_array.Length];
                for (i = 0; i < event_id_array.Length; ++i)
                {
                    req.Items[i] = new BookmakerStatusMatch
                    {
                        active = 1,
                        matchid = event_id_array[i]
                    };
                }
            }

            if (from != null)
            {
                req.metafrom = CommonUtils.ToTimestamp(from.Value, true);
                req.metafromSpecified = true;
            }
            else
            {
                req.metafromSpecified = false;
            }

            if (to != null)
            {
                req.metato = CommonUtils.ToTimestamp(to.Value, true);
                req.metatoSpecified = true;
            }
            else
            {
                req.metatoSpecified = false;
            }

            // MetaLanguages overrides Languages; when both are null no languages value is set,
            // otherwise the list is joined with commas.
            var langs = m_local_config.MetaLanguages ?? m_local_config.Languages;
            if (langs != null)
            {
                req.languages = String.Join(",", langs);
            }

            // Nothing is sent until the caller invokes Execute; the closure holds the finished req
            // and sends it as built.
            ret.Execute = () => { this.SendNonMatchRequest(req); };

            return ret;
        }

        /// <summary>
        /// Requests the messages of one event within a message number range. Unlike the other
        /// single-event methods, this one checks the id before logging the call.
        /// </summary>
        public virtual PreparationResult PrepareGetEventMessages(long event_id,
                                      long? from,
                                      long? to,
                                      PreparationRequest prep,
                                      bool add_user_request)
        {
            if (event_id < MIN_EVENT_ID)
            {
                m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"Odds[{ProtocolProviderType.LIVEODDS}].GetEventMessages: invalid event id {event_id}");
                throw new ArgumentException("event_id");
            }

            m_sdk_logger.LogClientInteraction(log4net.Core.Level.Info, $"Odds[{ProtocolProviderType.LIVEODDS}].GetEventMessages: {event_id}, from: {from} to: {to}, package: {add_user_request}");

            var req = new BookmakerStatus();
            req.type = BookmakerStatusType.error;
            // Missing bounds widen to the full range: a null from becomes 1 and a null to becomes
            // long.MaxValue, and both are always marked specified.
            req.msgfrom = from ?? 1L;
            req.msgfromSpecified = true;
            req.msgto = to ?? long.MaxValue;
            req.msgtoSpecified = true;

            var ret = this.FillRequest(req, prep);
            req.bookmakerid = m_proto_provider.ProtocolData.BookmakerId;
            req.Items = new BookmakerStatusMatch[] {
                new BookmakerStatusMatch {
                    active = 1,
                    matchid = event_id
                }
            };

            // OnRequestAdded fires before the send attempt, so listeners receive the request
            // number even if the send is then dropped for rate limiting or disconnection.
            ret.Execute = () =>
            {
                if (add_user_request) { AddRequest(ret.ReplyNumber); }
                SendMatchRequest(req);
            };

            return ret;
        }

        /// <summary>
        /// Requests the current status of one event, optionally from a point in time. Execute may
        /// raise OnRequestAdded before sending through the per-event limiter.
        /// </summary>
        public virtual PreparationResult PrepareGetEventStatus(long event_id,
                                   DateTime? from,
                                   PreparationRequest prep,
                                   bool add_user_request)
        {
            if (event_id < MIN_EVENT_ID)
            {
                m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"Odds[{ProtocolProviderType.LIVEODDS}].GetEventStatus: invalid match id {event_id}");
                throw new ArgumentException("event_id");
            }

            m_sdk_logger.LogClientInteraction(log4net.Core.Level.Info, $"Odds[{ProtocolProviderType.LIVEODDS}].GetEventStatus: {event_id}, {from}");

            var req = new BookmakerStatus();
            req.type = BookmakerStatusType.current;

            var ret = this.FillRequest(req, prep);
            req.bookmakerid = m_proto_provider.ProtocolData.BookmakerId;
            req.Items = new BookmakerStatusMatch[] {
                new BookmakerStatusMatch {
                    active = 1,
                    matchid = event_id
                }
            };
            // When from is given it is sent as the timestamp; otherwise the flag is cleared so no
            // timestamp goes out.
            if (from != null)
            {
                req.timestamp = CommonUtils.ToTimestamp(from.Value, true);
                req.timestampSpecified = true;
            }
            else
            {
                req.timestampSpecified = false;
            }

            ret.Execute = () =>
            {
                if (add_user_request) { AddRequest(ret.ReplyNumber); }
                SendMatchRequest(req);
            };

            return ret;
        }

        /// <summary>
        /// Multi-event form of the status request. Null input throws ArgumentException without a
        /// log entry. The size cap is the fixed 50, not MaxRequestEventIds. An empty sequence still
        /// yields a request with an empty Items array.
        /// </summary>
        public PreparationResult PrepareGetEventStatus(IEnumerable<long> event_ids,
                                   DateTime? from,
                                   PreparationRequest prep,
                                   bool add_user_request)
        {
            if (event_ids == null)
            {
                throw new ArgumentException("event_ids cannot be null");
            }
            var event_id_array = event_ids.ToArray();
            if (event_id_array.Length > 50)
            {
                throw new ArgumentException("event_ids max size is 50");
            }

            m_sdk_logger.LogClientInteraction(log4net.Core.Level.Info, $"Odds[{ProtocolProviderType.LIVEODDS}].GetEventStatus: {String.Join(",", Array.ConvertAll(event_id_array, Convert.ToString))}, {from}");

            var req = new BookmakerStatus();
            req.type = BookmakerStatusType.current;

            var ret = this.FillRequest(req, prep);
            req.bookmakerid = m_proto_provider.ProtocolData.BookmakerId;
            req.Items = new BookmakerStatusMatch[event_id_array.Length];
            for (int i = 0; i < event_id_array.Length; ++i)
            {
                req.Items[i] = new BookmakerStatusMatch
                {
                    active = 1,
                    matchid = event_id_array[i]
                };
            }

            if (from != null)
            {
                req.timestamp = CommonUtils.ToTimestamp(from.Value, true);
                req.timestampSpecified = true;
            }
            else
            {
                req.timestampSpecified = false;
            }

            ret.Execute = () =>
            {
                if (add_user_request) { AddRequest(ret.ReplyNumber); }
                // Uses SendMatchRequest with its default limiter count of 1.
                SendMatchRequest(req);
            };

            return ret;
        }

        /// <summary>
        /// Requests the score and card summary of one event, with the timestamp fixed at 0 and
        /// marked specified. Execute sends without raising OnRequestAdded.
        /// </summary>
        public virtual PreparationResult PrepareGetScoreAndCardSummary(long event_id, PreparationRequest prep)
        {
            if (event_id < MIN_EVENT_ID)
            {
                m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"Odds[{ProtocolProviderType.LIVEODDS}].GetScoreAndCardSummary: invalid match id {event_id}");
                throw new ArgumentException("event_id");
            }

            m_sdk_logger.LogClientInteraction(log4net.Core.Level.Info, $"Odds[{ProtocolProviderType.LIVEODDS}].GetScoreAndCardSummary: {event_id}");

            var req = new BookmakerStatus();
            req.type = BookmakerStatusType.scoreandcardsummary;
            req.bookmakerid = m_proto_provider.ProtocolData.BookmakerId;
            req.timestamp = 0;
            req.timestampSpecified = true;

            var ret = this.FillRequest(req, prep);
            req.Items = new BookmakerStatusMatch[] {
                new BookmakerStatusMatch {
                    active = 1,
                    matchid = event_id
                }
            };

            ret.Execute = () => { this.SendMatchRequest(req); };

            return ret;
        }

        /// <summary>
        /// Every call throws InvalidOperationException; raceday meta requests are not available
        /// through this producer.
        /// </summary>
        public PreparationResult PrepareRacedayMetaRequest(IEnumerable<int> racedays, PreparationRequest prep)
        {
            throw new InvalidOperationException("Not supported on this feed!");
        }

        /// <summary>
        /// Registers bet types per match; checks and the null-on-empty result are those of
        /// PrepareRegisterUnregisterBetTypes.
        /// </summary>
        public virtual PreparationResult PrepareRegisterBetTypes(IEnumerable<RegisterUnregisterBetType> betTypes, PreparationRequest prep)
        {
            return PrepareRegisterUnregisterBetTypes(betTypes, BookmakerStatusType.register, $"Odds[{ProtocolProviderType.LIVEODDS}].RegisterBetTypes", prep);
        }

        /// <summary>
        /// Shared by register and unregister; name only labels the log lines. The entry count is
        /// capped by MaxRequestEventIds. Each entry becomes one match item carrying one odds item
        /// per bet type. Per-entry checks run after FillRequest, so a bad entry throws after a
        /// sequence number has been taken.
        /// </summary>
        public virtual PreparationResult PrepareRegisterUnregisterBetTypes(IEnumerable<RegisterUnregisterBetType> betTypes, BookmakerStatusType type, string name, PreparationRequest prep)
        {
            var bets = betTypes == null ? null : betTypes.ToArray();
            // The log line joins each entry's string form with semicolons, and is written before
            // the null check.
            m_sdk_logger.LogClientInteraction(log4net.Core.Level.Info, $"{name}: [{(betTypes != null ? string.Join(";", bets) : string.Empty)}]");

            if (betTypes == null)
            {
                m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"{name}: null betTypes");
                throw new ArgumentNullException("betTypes");
            }
            if (bets.Length > m_local_config.MaxRequestEventIds)
            {
                m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"Odds.{name}: betTypes.Length {bets.Length} > {m_local_config.MaxRequestEventIds}");
                throw new ArgumentOutOfRangeException("betTypes");
            }
            // Empty input returns null rather than a PreparationResult, so callers must handle
            // null; no request number is consumed because FillRequest has not run yet.
            if (bets.Length == 0)
            {
                return null;
            }

            BookmakerStatus req = new BookmakerStatus();
            req.type = type;
            req.bookmakerid = m_proto_provider.ProtocolData.BookmakerId;
            var ret = this.FillRequest(req, prep);
            req.Items = new BookmakerStatusMatch[bets.Length];
            for (int i = 0; i < bets.Length; ++i)
            {
                var matchod = new BookmakerStatusMatch();
                var item = bets[i];
                matchod.matchid = item.MatchId;
                if (matchod.matchid < 0)
                {
                    m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"{name}: invalid match id {matchod.matchid}");
                    throw new ArgumentException("event_id");
                }
                // A match entry with no bet types throws ArgumentException.
                if (item.BetTypes.Count < 1)
                {
                    m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"{name}: bet_type.BetTypes.Count < 1");
                    throw new ArgumentException("betTypes.BetTypes");
                }
                matchod.Items = new BookmakerStatusMatchOdds[item.BetTypes.Count];
                for (int j = 0; j < item.BetTypes.Count; ++j)
                {
                    matchod.Items[j] = new BookmakerStatusMatchOdds();
                    matchod.Items[j].active = 1;
                    var bto = matchod.Items[j];
                    bto.active = 1;
                    // The subtype goes out only when the bet type carries one.
                    if (item.BetTypes[j].SubType != null)
                    {
                        bto.subtypeSpecified = true;
                        bto.subtype = item.BetTypes[j].SubType.Value;
                    }
                    else
                    {
                        bto.subtypeSpecified = false;
                    }
                    // type is mapped by enum member name from EventOddsType to
                    // BookmakerStatusMatchOddsType, while typeid carries the numeric value of the
                    // same EventOddsType member.
                    bto.type = CommonUtils.ConvertEnumByName<EventOddsType, BookmakerStatusMatchOddsType>(item.BetTypes[j].Type);
                    bto.typeid = (int)item.BetTypes[j].Type;
                }
                req.Items[i] = matchod;
            }

            // Sent with SendMatchRequest's default limiter count of 1.
            ret.Execute = () => { this.SendMatchRequest(req); };

            return ret;
        }

        /// <summary>
        /// Subscribes to events with the register request type, which PrepareRegisterBetTypes also
        /// uses; the two differ in the Items they carry.
        /// </summary>
        public virtual PreparationResult PrepareSubscribe(IEnumerable<long> event_ids, PreparationRequest prep)
        {
            return PrepareSubscribeOrBook(event_ids, BookmakerStatusType.register, prep);
        }

        /// <summary>
        /// Unregisters bet types per match through the shared register/unregister builder.
        /// </summary>
        public virtual PreparationResult PrepareUnregisterBetTypes(IEnumerable<RegisterUnregisterBetType> betTypes, PreparationRequest prep)
        {
            return PrepareRegisterUnregisterBetTypes(betTypes, BookmakerStatusType.unregister, $"Odds[{ProtocolProviderType.LIVEODDS}].UnregisterBetTypes", prep);
        }

        /// <summary>
        /// Unsubscribes from events with the unregister request type, through the same path as
        /// subscribe and book.
        /// </summary>
        public virtual PreparationResult PrepareUnsubscribe(IEnumerable<long> event_ids, PreparationRequest prep)
        {
            return PrepareSubscribeOrBook(event_ids, BookmakerStatusType.unregister, prep);
        }

        /// <summary>
        /// Sends a current-status request at once instead of returning a deferred action. No
        /// argument checks run; a null event_ids makes the LINQ Select throw ArgumentNullException.
        /// The per-event limiter is not consulted.
        /// </summary>
        public virtual long SendCurrentRequest(long? virtual_game_id, IEnumerable<long> event_ids)
        {
            var req = new BookmakerStatus();
            req.bookmakerid = m_proto_provider.ProtocolData.BookmakerId;
            req.type = BookmakerStatusType.current;
            req.timestampSpecified = false;

            var mapped = event_ids.Select(m => new BookmakerStatusMatch
            {
                active = 1,
                matchid = m
            });

            req.Items = mapped.ToArray();
            // Always numbered from the internal pool, since the PreparationRequest is created here
            // with IsInternal set and no desired number.
            var prep = FillRequest(req, new PreparationRequest { IsInternal = true });

            try
            {
                // Sent with TimeSpan.Zero rather than MaxRequestTimeAllowance; the two expected
                // failures go to the class logger, not to the SDK alert log.
                m_proto_provider.SendMessage(req, TimeSpan.Zero);
            }
            catch (DisconnectedStateException)
            {
                g_log.Warn("Protocol Error disconnected exception");
            }
            catch (RateLimitingException)
            {
                g_log.Warn("Protocol Error rate-limiting exception");
            }
            // The number is returned even when one of the caught exceptions occurred, so it does
            // not show whether the message went out.
            return prep.ReplyNumber;
        }

        /// <summary>
        /// Null-conditional invoke, so having no subscribers is fine; handlers run synchronously on
        /// the thread that calls Execute.
        /// </summary>
        protected void AddRequest(long eventId)
        {
            OnRequestAdded?.Invoke(eventId);
        }

        /// <summary>
        /// Asks the limiter for count units, waiting up to MaxRequestTimeAllowance. A refusal logs
        /// an alert with the limiter's Peek value and returns without sending or throwing.
        /// Disconnection and rate-limit exceptions are logged as alerts; any other exception
        /// propagates to the Execute caller.
        /// </summary>
        internal virtual void SendMatchRequest(BookmakerStatus req, int count = 1)
        {
            try
            {
                if (m_proto_provider.ProtocolData.EventRequestLimiter != null &&
                    !m_proto_provider.ProtocolData.EventRequestLimiter.WaitToProceed(m_local_config.MaxRequestTimeAllowance, count))
                {
                    m_sdk_logger.LogAlert(log4net.Core.Level.Warn, $"Odds[{ProtocolProviderType.LIVEODDS}] Could not send user request to server due to per match rate-limiting, try again in {m_proto_provider.ProtocolData.EventRequestLimiter.Peek()}");
                    return;
                }

                m_proto_provider.SendMessage(req, m_local_config.MaxRequestTimeAllowance);
            }
            catch (DisconnectedStateException)
            {
                m_sdk_logger.LogAlert(log4net.Core.Level.Warn, $"Odds[{ProtocolProviderType.LIVEODDS}] Could not send user request to server because connection is currently offline");
            }
            catch (RateLimitingException ex)
            {
                m_sdk_logger.LogAlert(log4net.Core.Level.Warn, $"Odds[{ProtocolProviderType.LIVEODDS}] Could not send user request to server due to rate-limiting, try again in {ex.WaitUntil}");
            }
        }

        /// <summary>
        /// Same send and error handling as SendMatchRequest but with no limiter check; used for
        /// meta requests, which charge the limiter at preparation time.
        /// </summary>
        internal virtual void SendNonMatchRequest(BookmakerStatus req)
        {
            try
            {
                m_proto_provider.SendMessage(req, m_local_config.MaxRequestTimeAllowance);
            }
            catch (DisconnectedStateException)
            {
                m_sdk_logger.LogAlert(log4net.Core.Level.Warn, $"Odds[{ProtocolProviderType.LIVEODDS}] Could not send user request to server because connection is currently offline");
            }
            catch (RateLimitingException ex)
            {
                m_sdk_logger.LogAlert(log4net.Core.Level.Warn, $"Odds[{ProtocolProviderType.LIVEODDS}] Could not send user request to server due to rate-limiting, try again in {ex.WaitUntil}");
            }
        }

        /// <summary>
        /// Common builder for book, subscribe and unsubscribe; req_type selects the log label, and
        /// other types fall back to a generic one. Checks run in order: null, count above
        /// MaxRequestEventIds, negative id, then empty. An empty array returns null. For example,
        /// [5, 7] with a limit of 100 yields two match items, and Execute charges the limiter 2
        /// units. [3, -1] throws ArgumentOutOfRangeException.
        /// </summary>
        private PreparationResult PrepareSubscribeOrBook(IEnumerable<long> event_ids, BookmakerStatusType req_type, PreparationRequest prep)
        {
            string name;
            switch(req_type)
            {
                case BookmakerStatusType.bookmatch:
                    name = $"Odds[{ProtocolProviderType.LIVEODDS}].BookEvents";
                    break;
                case BookmakerStatusType.register:
                    name = $"Odds[{ProtocolProviderType.LIVEODDS}].Subscribe";
                    break;
                case BookmakerStatusType.unregister:
                    name = $"Odds[{ProtocolProviderType.LIVEODDS}].Unsubscribe";
                    break;
                default:
                    name = $"Odds[{ProtocolProviderType.LIVEODDS}].SubscribeOrBook";
                    break;
            }
            if (event_ids == null)
            {
                m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"{name}: null event_ids");
                throw new ArgumentNullException("event_ids");
            }
            var event_ids_array = event_ids.ToArray();
            if (event_ids_array.Length > m_local_config.MaxRequestEventIds)
            {
                m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"{name}: event_ids.Length {event_ids_array.Length} > {m_local_config.MaxRequestEventIds}");
                throw new ArgumentOutOfRangeException("event_ids");
            }
            if (event_ids_array.Any(x => x < MIN_EVENT_ID))
            {
                m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"{name}: event_ids contains negative value");
                throw new ArgumentOutOfRangeException("event_ids");
            }
            if (event_ids_array.Length == 0)
            {
                return null;
            }

            BookmakerStatus req = new BookmakerStatus();
            req.type = req_type;
            req.bookmakerid = m_proto_provider.ProtocolData.BookmakerId;
            var ret = this.FillRequest(req, prep);
            req.Items = new BookmakerStatusMatch[event_ids_array.Length];
            for (int i = 0; i < event_ids_array.Length; ++i)
            {
                req.Items[i] = new BookmakerStatusMatch
                {
                    active = 1,
                    matchid = event_ids_array[i]
                };
            }

            // Charges the limiter one unit per event id, unlike the other match sends, which use
            // the default of 1.
            ret.Execute = () => { this.SendMatchRequest(req, event_ids_array.Length); };

            return ret;
        }
    }
}
