/*
 * Builds outgoing VDR BookmakerStatus requests and sends them through the protocol provider, while
 * the operations this feed does not handle throw InvalidOperationException. Each Prepare method
 * validates its arguments, logs the client call, creates a meta, current or error request and
 * stamps it with a request number through FillRequest. It returns a PreparationResult whose
 * Execute delegate does the sending later. Request numbers come from a caller-supplied value or
 * from one of two sequence providers built over separate ranges, one internal and one external.
 * Match requests go through SendMatchRequest, which consults the per-event rate limiter; meta
 * requests go through SendNonMatchRequest, and OnRequestAdded can announce a reply number just
 * before a match request is sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// Implementation of <see cref="ILiveOddsRequestProducer"/> for the VDR feed
    /// </summary>
    /// <seealso cref="Renlavan.SDK.FeedProviders.LiveOdds.Internal.ILiveOddsRequestProducer" />
    public class VdrRequestProducer : ILiveOddsRequestProducer
    {
        #region Private fields

        /// <summary>
        /// The logger
        /// </summary>
        private static readonly log4net.ILog g_log = SDK.Common.CommonLoggerManager.GetLogger(typeof(LiveOddsRequestProducer));
        /// <summary>
        /// The local configuration
        /// </summary>
        protected readonly Services.SdkConfiguration.SdkConfigurationLiveOdds m_local_config;
        /// <summary>
        /// The external sequence sequence_provider
        /// </summary>
        private readonly Common.SequenceProvider m_external_seq_provider = new IncrementalSequenceProvider(1 << 30, int.MaxValue);
        /// <summary>
        /// The internal sequence sequence_provider
        /// </summary>
        private readonly Common.SequenceProvider m_internal_seq_provider = new IncrementalSequenceProvider(1, (1 << 30) - 1);

        /// <summary>
        /// The SDK logger
        /// </summary>
        private readonly Services.SdkLogger.ISdkLogger m_sdk_logger;
        /// <summary>
        /// The minimum match identifier
        /// </summary>
        private const int MIN_EVENT_ID = 0;

        /// <summary>
        /// Defines the type of the associated protocol provider
        /// </summary>
        private const SDK.Common.ProtocolProviderType ProviderType = SDK.Common.ProtocolProviderType.LIVEODDS_VDR;
        #endregion

        #region ILiveOddsRequestProducer

        /// <summary>
        /// The protocol provider
        /// </summary>
        protected readonly ProtocolProviders.IProtocolProvider m_proto_provider;

        /// <summary>
        /// Initializes a new instance of the <see cref="VdrRequestProducer" /> class.
        /// </summary>
        /// <param name="sdk_logger">The SDK logger.</param>
        /// <param name="proto_provider">The protocol provider.</param>
        /// <param name="local_config">The local configuration.</param>
        public VdrRequestProducer(Services.SdkLogger.ISdkLogger sdk_logger, ProtocolProviders.IProtocolProvider proto_provider, Services.SdkConfiguration.SdkConfigurationLiveOdds local_config)
        {
            // The three dependencies are stored without null checks, so a null provider or
            // configuration only fails later, when a Prepare or Send method dereferences it.
            m_sdk_logger = sdk_logger;
            m_proto_provider = proto_provider;
            m_local_config = local_config;
        }
        /// <summary>
        /// Occurs when a request is added to the wait queue.
        /// </summary>
        public event RequestProducerDelegates.RequestDelegate OnRequestAdded;

        /// <summary>
        /// Fills the standard items of the request
        /// </summary>
        /// <param name="req">The request</param>
        /// <param name="prep">The preparation request</param>
        /// <returns>PreparationResult.</returns>
        public PreparationResult FillRequest(SDK.Common.Interfaces.IProtocolRequest req, PreparationRequest prep)
        {
            // The direct cast means a request that is not a VDR BookmakerStatus fails here with
            // InvalidCastException, before any request number is drawn.
            var r = (ProtocolProviders.ProtocolUnits.Vdr.Outgoing.BookmakerStatus)req;
            var ret = new PreparationResult();
            // A caller-supplied number wins and consumes no sequence value. Otherwise internal
            // requests draw from the provider built over 1 to 1073741823 ((1 << 30) - 1), and
            // external ones from the provider built over 1073741824 (1 << 30) to int.MaxValue, so
            // the two sources are given non-overlapping ranges.
            if (prep.DesiredRequestNr != null)
            {
                r.requestnr = prep.DesiredRequestNr.Value;
            }
            else
            {
                r.requestnr = prep.IsInternal ? m_internal_seq_provider.GetSeqNum() : m_external_seq_provider.GetSeqNum();
            }

            // The reply number mirrors the request number, so the caller can pair a response with
            // this request; the paired Specified flag marks requestnr as present on the outgoing
            // unit.
            ret.ReplyNumber = r.requestnr;
            r.requestnrSpecified = true;
            return ret;
        }

        /// <summary>
        /// Prepares book available matches & sports request
        /// </summary>
        /// <param name="event_ids">The match ids</param>
        /// <param name="prep">The preparation request</param>
        /// <returns>A <see cref="PreparationResult"/> instance</returns>
        public virtual PreparationResult PrepareBook(IEnumerable<long> event_ids, PreparationRequest prep)
        {
            // Throws for every input and sends nothing; being virtual, it can be overridden in a
            // derived producer.
            throw new InvalidOperationException("Not supported on this feed!");
        }
        /// <summary>
        /// Prepares a event list request
        /// </summary>
        /// <param name="from">The starting date</param>
        /// <param name="to">The ending date</param>
        /// <param name="prep">The preparation request</param>
        /// <param name="event_ids">The match ids</param>
        /// <param name="include_available">Include non-cached events in a meta stream</param>
        /// <returns>A <see cref="PreparationResult"/> instance</returns>
        public virtual PreparationResult PrepareGetEventList(DateTime? from, DateTime? to, PreparationRequest prep, IEnumerable<long> event_ids = null, bool? include_available = null)
        {
            // The ids are materialized once, so the log line, the checks, the limiter count and
            // the race list all see the same snapshot, even when event_ids is a lazy sequence;
            // null stays null and means no event filter.
            var temp_ids = event_ids?.ToArray();
            m_sdk_logger.LogClientInteraction(log4net.Core.Level.Info, $"Odds[{ProviderType}].GetEventList: {from}, {to}, {include_available}, [{(temp_ids != null ? string.Join(";", temp_ids) : string.Empty)}]");

            // date check
            if ((from != null && to == null) || (from == null && to != null))
            {
                // Exactly one bound is an error: from set with to null throws ArgumentException,
                // and so does the reverse, while both null means no time window at all.
                m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"Odds[{ProviderType}].GetEventList: From and To should either both be specified or left unspecified");
                throw new ArgumentException("From and To should either both be specified or left unspecified");
            }

            // With both bounds present, order is checked before span. For example, a 30-hour span
            // against a MaxMetaRequestInterval of 24 hours throws, while a span exactly equal to
            // the maximum passes because the comparison is strictly greater.
            if (from != null && to != null)
            {
                if (from > to)
                {
                    m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"Odds[{ProviderType}].GetEventList: from > to");
                    throw new ArgumentOutOfRangeException("from > to");
                }

                if (to.Value - from.Value > m_local_config.MaxMetaRequestInterval)
                {
                    m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"Odds[{ProviderType}].GetEventList: meta request interval out of range {to.Value - from.Value} > {m_local_config.MaxMetaRequestInterval}");
                    throw new ArgumentOutOfRangeException("to - from > MaxMetaRequestInterval");
                }
            }

            // events check
            if (temp_ids != null && temp_ids.Length > m_local_config.MaxRequestEventIds)
            {
                // A count exactly equal to MaxRequestEventIds is accepted, and so is an empty
                // array, which yields a request with an empty race list.
                m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"Odds[{ProviderType}].GetEventList: event_ids.Length {temp_ids.Length} > {m_local_config.MaxRequestEventIds}");
                throw new ArgumentOutOfRangeException("event_ids");
            }

            if (temp_ids != null)
            {
                // A single negative id rejects the whole call, while zero is accepted. No sequence
                // number or limiter capacity has been used at this point, so a rejected call
                // leaves only the log entry behind.
                if (temp_ids.Any(x => x < 0))
                {
                    m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"Odds[{ProviderType}].GetEventList: event_ids contains negative value");
                    throw new ArgumentOutOfRangeException("event_ids");
                }
            }

            //limiter
            if (m_proto_provider.ProtocolData.EventRequestLimiter != null)
            {
                // The limiter is charged here, during preparation and not in Execute, with one
                // unit per requested id, or zero when no ids are given. Its return value is not
                // used, and SendNonMatchRequest later applies no limiter of its own.
                m_proto_provider.ProtocolData.EventRequestLimiter.WaitToProceed(temp_ids?.Length ?? 0);
            }

            // request
            var req = new ProtocolProviders.ProtocolUnits.Vdr.Outgoing.BookmakerStatus();
            // Event lists are requested as meta status requests, the same type used by
            // PrepareRacedayMetaRequest.
            req.type = ProtocolProviders.ProtocolUnits.Vdr.Outgoing.BookmakerStatusType.meta;
            // FillRequest runs only after every check has passed, so rejected calls never consume
            // a number from the sequence providers.
            var ret = FillRequest(req, prep);

            req.bookmakerid = m_proto_provider.ProtocolData.BookmakerId;

            //event ids
            if (temp_ids != null)
            {
                // Each id becomes an active Race entry in the same order as the input, with the
                // long id narrowed to int by the cast.
                var racesDetails = new ProtocolProviders.ProtocolUnits.Vdr.Outgoing.Race[temp_ids.Length];
                for (var idx = 0; idx < temp_ids.Length; idx++)
                {
                    racesDetails[idx] = new ProtocolProviders.ProtocolUnits.Vdr.Outgoing.Race { active = 1, id = (int)(temp_ids[idx]) };
                }
                req.Items = racesDetails;
            }

            //date
            if (from != null)
            {
                // Each bound is converted with CommonUtils.ToTimestamp, and its Specified flag is
                // set explicitly in both branches, so an absent bound is marked as not present on
                // the request.
                req.metafrom = SDK.Common.Utils.CommonUtils.ToTimestamp(from.Value, true);
                req.metafromSpecified = true;
            }
            else
            {
                req.metafromSpecified = false;
            }
            if (to != null)
            {
                req.metato = SDK.Common.Utils.CommonUtils.ToTimestamp(to.Value, true);
                req.metatoSpecified = true;
            }
            else
            {
                req.metatoSpecified = false;
            }

            // other params
            var languages = m_local_config.MetaLanguages ?? m_local_config.Languages;
            // MetaLanguages takes precedence and Languages is the fallback; a list of "en" and
            // "de" becomes "en,de", and when both are null the languages field is left unset.
            if (languages != null)
            {
                req.languages = string.Join(",", languages);
            }


            // Execute captures req, so nothing is sent until the caller invokes it. An offline
            // connection or a rate-limiting rejection is then logged as an alert instead of being
            // thrown.
            ret.Execute = () => SendNonMatchRequest(req);

            return ret;
        }

        /// <summary>
        /// Prepares the get event messages.
        /// </summary>
        /// <param name="event_id">The match identifier.</param>
        /// <param name="from">From.</param>
        /// <param name="to">The end.</param>
        /// <param name="prep">The preparation request</param>
        /// <param name="add_user_request">If set to <c>true</c> [add user request].</param>
        /// <returns>A <see cref="PreparationResult" /> instance</returns>
        public virtual PreparationResult PrepareGetEventMessages(long event_id, long? from, long? to, PreparationRequest prep, bool add_user_request)
        {
            // Ids below MIN_EVENT_ID (0) are rejected before the call is logged at Info level; an
            // id of 0 passes.
            if (event_id < MIN_EVENT_ID)
            {
                m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"Odds[{ProviderType}].GetEventMessages: invalid event id {event_id}");
                throw new ArgumentException("event_id");
            }
            m_sdk_logger.LogClientInteraction(log4net.Core.Level.Info, $"Odds[{ProviderType}].GetEventMessages: {event_id}, from: {from} to: {to}, package: {add_user_request}");

            var req = new ProtocolProviders.ProtocolUnits.Vdr.Outgoing.BookmakerStatus();
            // Message-range requests use the error status type, with the message bounds below and
            // a single race.
            req.type = ProtocolProviders.ProtocolUnits.Vdr.Outgoing.BookmakerStatusType.error;
            var ret = FillRequest(req, prep);

            req.bookmakerid = m_proto_provider.ProtocolData.BookmakerId;
            // The bounds are longs copied unchanged, each with its own Specified flag. from alone,
            // to alone, both or neither are all accepted, and no ordering check is made between
            // them.
            if (from != null)
            {
                req.msgfromSpecified = true;
                req.msgfrom = from.Value;
            }
            if (to != null)
            {
                req.msgtoSpecified = true;
                req.msgto = to.Value;
            }

            req.Items = new[] { new ProtocolProviders.ProtocolUnits.Vdr.Outgoing.Race { active = 1, id = (int)event_id } };

            // When add_user_request is set, OnRequestAdded is raised with the reply number before
            // the request is sent, so a listener learns of the number first. ReplyNumber was
            // already fixed by FillRequest when the closure was created.
            ret.Execute = () =>
            {
                if (add_user_request)
                    AddRequest(ret.ReplyNumber);
                SendMatchRequest(req);
            };

            return ret;
        }

        /// <summary>
        /// Prepares the get event status.
        /// </summary>
        /// <param name="event_id">The match identifier.</param>
        /// <param name="from">From.</param>
        /// <param name="prep">The preparation request</param>
        /// <param name="add_user_request">If set to <c>true</c> [add user request].</param>
        /// <returns>A <see cref="PreparationResult" /> instance</returns>
        /// <exception cref="System.ArgumentException">event_id</exception>
        public virtual PreparationResult PrepareGetEventStatus(long event_id, DateTime? from, PreparationRequest prep, bool add_user_request)
        {
            // Same lower bound as PrepareGetEventMessages: negative ids throw ArgumentException
            // and nothing is drawn from the sequence providers.
            if (event_id < MIN_EVENT_ID)
            {
                m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"Odds[{ProviderType}].GetEventStatus: invalid match id {event_id}");
                throw new ArgumentException("event_id");
            }
            m_sdk_logger.LogClientInteraction(log4net.Core.Level.Info, $"Odds[{ProviderType}].GetEventStatus: {event_id}, {from}");

            var req = new ProtocolProviders.ProtocolUnits.Vdr.Outgoing.BookmakerStatus();
            req.type = ProtocolProviders.ProtocolUnits.Vdr.Outgoing.BookmakerStatusType.current;
            var ret = FillRequest(req, prep);

            req.bookmakerid = m_proto_provider.ProtocolData.BookmakerId;
            req.Items = new[] { new ProtocolProviders.ProtocolUnits.Vdr.Outgoing.Race { active = 1, id = (int) event_id } };
            // A given from becomes the request timestamp. Without it the flag is cleared, and the
            // request carries no timestamp.
            if (from != null)
            {
                req.timestamp = SDK.Common.Utils.CommonUtils.ToTimestamp(from.Value, true);
                req.timestampSpecified = true;
            }
            else
            {
                req.timestampSpecified = false;
            }

            ret.Execute = () =>
            {
                if(add_user_request)
                    AddRequest(ret.ReplyNumber);
                SendMatchRequest(req);
            };

            return ret;
        }

        /// <summary>
        /// Prepares the get event status.
        /// </summary>
        /// <param name="event_ids">The event ids.</param>
        /// <param name="from">From.</param>
        /// <param name="prep">The preparation request</param>
        /// <param name="add_user_request">If set to <c>true</c> [add user request].</param>
        /// <returns>A <see cref="PreparationResult" /> instance</returns>
        /// <exception cref="ArgumentException">event_ids cannot be null</exception>
        /// <exception cref="System.ArgumentException">event_ids cannot be null</exception>
        public PreparationResult PrepareGetEventStatus(IEnumerable<long> event_ids, DateTime? from, PreparationRequest prep, bool add_user_request)
        {
            // A null sequence throws ArgumentException here, unlike PrepareRacedayMetaRequest,
            // which throws ArgumentNullException.
            if (event_ids == null)
            {
                throw new ArgumentException("event_ids cannot be null");
            }
            var ids = event_ids.ToArray();
            // The limit of 50 is fixed in code and not taken from the configuration: 51 ids throw,
            // while an empty sequence passes and produces a request with no races.
            if(ids.Length > 50)
            {
                throw new ArgumentException("event_ids max size is 50");
            }
            // Each id is converted to text with Convert.ToString, so the log shows the ids
            // comma-separated.
            m_sdk_logger.LogClientInteraction(log4net.Core.Level.Info, $"Odds[{ProviderType}].GetEventStatus: {string.Join(",", Array.ConvertAll(ids, Convert.ToString))}, {from}");

            var req = new ProtocolProviders.ProtocolUnits.Vdr.Outgoing.BookmakerStatus();
            req.type = ProtocolProviders.ProtocolUnits.Vdr.Outgoing.BookmakerStatusType.current;
            var ret = FillRequest(req, prep);

            req.bookmakerid = m_proto_provider.ProtocolData.BookmakerId;
            // One active Race per id, in input order, each narrowed to int by the cast.
            req.Items = new ProtocolProviders.ProtocolUnits.Vdr.Outgoing.Race[ids.Length];
            for (var i = 0; i < ids.Length; i++)
            {
                req.Items[i] = new ProtocolProviders.ProtocolUnits.Vdr.Outgoing.Race { active = 1, id = (int)ids[i] };
            }
            if (from != null)
            {
                req.timestamp = SDK.Common.Utils.CommonUtils.ToTimestamp(from.Value, true);
                req.timestampSpecified = true;
            }
            else
            {
                req.timestampSpecified = false;
            }

            // SendMatchRequest is called with its default count of 1, so the limiter is charged
            // one unit, however many ids the request carries.
            ret.Execute = () =>
            {
                if (add_user_request)
                    AddRequest(ret.ReplyNumber);
                SendMatchRequest(req);
            };

            return ret;
        }

        /// <summary>
        /// Prepares the score summary error request
        /// </summary>
        /// <param name="event_id">The match id</param>
        /// <param name="prep">The preparation request</param>
        /// <returns>A <see cref="PreparationResult"/> instance</returns>
        public virtual PreparationResult PrepareGetScoreAndCardSummary(long event_id, PreparationRequest prep)
        {
            // Throws for every input and sends nothing; being virtual, it can be overridden.
            throw new InvalidOperationException("Not supported on this feed!");
        }

        /// <summary>
        /// Prepares the raceday-meta request
        /// </summary>
        /// <param name="racedays">The racedays</param>
        /// <param name="prep">The preparation request</param>
        /// <returns>A <see cref="PreparationResult" /> instance</returns>
        public PreparationResult PrepareRacedayMetaRequest(IEnumerable<int> racedays, PreparationRequest prep)
        {
            // A null collection throws ArgumentNullException before anything is logged or
            // numbered.
            if (racedays == null)
            {
                throw new ArgumentNullException("racedays");
            }

            // The racedays are copied to a list once, so the log line and the loop use the same
            // values.
            var raceidsList = racedays.ToList();
            m_sdk_logger.LogClientInteraction(log4net.Core.Level.Info, $"Odds[{ProviderType}].GetRacedayMetaInfo: {string.Join(";", raceidsList)}");

            var req = new ProtocolProviders.ProtocolUnits.Vdr.Outgoing.BookmakerStatus();
            req.type = ProtocolProviders.ProtocolUnits.Vdr.Outgoing.BookmakerStatusType.meta;
            // FillRequest runs before the loop checks for negatives. A negative raceday therefore
            // throws after a request number has already been drawn, whenever no number was
            // supplied by the caller.
            var ret = FillRequest(req, prep);

            req.bookmakerid = m_proto_provider.ProtocolData.BookmakerId;
            // Items receives an object array here, holding Raceday entries in place of the Race
            // entries the other requests use.
            var racedayObjects = new List<object>();
            foreach (var rdId in raceidsList)
            {
                if (rdId < 0)
                {
                    m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, $"Odds[{ProviderType}].GetRacedayMetaInfo: racedays contains negative value");
                    throw new ArgumentOutOfRangeException("racedays");
                }
                var rd = new ProtocolProviders.ProtocolUnits.Vdr.Outgoing.Raceday{active = 1, id = rdId};
                racedayObjects.Add(rd);
            }
            req.Items = racedayObjects.ToArray();

            // Raceday meta requests are sent without any limiter check, through the same path as
            // event lists.
            ret.Execute = () => SendNonMatchRequest(req);

            return ret;
        }

        /// <summary>
        /// Prepares bet types register request
        /// </summary>
        /// <param name="betTypes">Collection of bet types to be registered</param>
        /// <param name="prep">The preparation request</param>
        /// <returns>A <see cref="PreparationResult" /> instance</returns>
        public virtual PreparationResult PrepareRegisterBetTypes(IEnumerable<LiveOdds.RegisterUnregisterBetType> betTypes, PreparationRequest prep)
        {
            // Throws for every input; like the other unsupported operations, it never reaches
            // FillRequest, so no request number is consumed.
            throw new InvalidOperationException("Not supported on this feed!");
        }

        /// <summary>
        /// Prepares a subscribe request
        /// </summary>
        /// <param name="event_ids">The event ids</param>
        /// <param name="prep">The preparation request</param>
        /// <returns>A <see cref="PreparationResult"/> instance</returns>
        public virtual PreparationResult PrepareSubscribe(IEnumerable<long> event_ids, PreparationRequest prep)
        {
            throw new InvalidOperationException("Not supported on this feed!");
        }

        /// <summary>
        /// Prepares bet types unregister request
        /// </summary>
        /// <param name="betTypes">Collection of bet types to be unregistered</param>
        /// <param name="prep">The preparation request</param>
        /// <returns>A <see cref="PreparationResult" /> instance</returns>
        public virtual PreparationResult PrepareUnregisterBetTypes(IEnumerable<LiveOdds.RegisterUnregisterBetType> betTypes, PreparationRequest prep)
        {
            throw new InvalidOperationException("Not supported on this feed!");
        }

        /// <summary>
        /// Prepares an unsubscribe request
        /// </summary>
        /// <param name="event_ids">The event ids</param>
        /// <param name="prep">The preparation request</param>
        /// <returns>A <see cref="PreparationResult"/> instance</returns>
        public virtual PreparationResult PrepareUnsubscribe(IEnumerable<long> event_ids, PreparationRequest prep)
        {
            throw new InvalidOperationException("Not supported on this feed!");
        }

        /// <summary>
        /// Sends the current request.
        /// </summary>
        /// <param name="event_ids">The match List.</param>
        public virtual long SendCurrentRequest(long? virtual_game_id, IEnumerable<long> event_ids)
        {
            // Unlike the Prepare methods, this builds and sends at once, with no deferred Execute
            // step.
            var req = new ProtocolProviders.ProtocolUnits.Vdr.Outgoing.BookmakerStatus();
            req.bookmakerid = m_proto_provider.ProtocolData.BookmakerId;
            req.type = ProtocolProviders.ProtocolUnits.Vdr.Outgoing.BookmakerStatusType.current;
            req.timestampSpecified = false;

            // Select throws ArgumentNullException for a null event_ids. The ids are materialized
            // by ToArray before any request number is drawn.
            var race_list = event_ids.Select(m => new ProtocolProviders.ProtocolUnits.Vdr.Outgoing.Race { active = 1, id = (int)m });
            req.Items = race_list.ToArray();

            // With no desired number and IsInternal set, the number always comes from the internal
            // provider, which is built over 1 to 1073741823.
            var ret = FillRequest(req, new PreparationRequest { DesiredRequestNr = null, IsInternal = true });

            try
            {
                // The message is sent with an allowance of TimeSpan.Zero and without consulting
                // the limiter. Disconnection and rate-limiting errors are only written to the
                // class logger, and the reply number is still returned, even when nothing was
                // sent.
                m_proto_provider.SendMessage(req, TimeSpan.Zero);
            }
            catch (SDK.Common.Exceptions.DisconnectedStateException)
            {
                g_log.Warn("Protocol Error disconnected exception");
            }
            catch (SDK.Common.Exceptions.RateLimitingException)
            {
                g_log.Warn("Protocol Error rate-limiting exception");
            }

            return ret.ReplyNumber;
        }

        #endregion

        /// <summary>
        /// count is the number of units requested from the limiter; every caller here uses the
        /// default of 1.
        /// </summary>
        internal virtual void SendMatchRequest(ProtocolProviders.ProtocolUnits.Vdr.Outgoing.BookmakerStatus req, int count = 1)
        {
            try
            {
                // With a limiter present, the request waits up to MaxRequestTimeAllowance for
                // capacity. If none is granted, an alert with the limiter's Peek value is logged
                // and the request is dropped without an exception; with no limiter, it is sent
                // directly.
                if (m_proto_provider.ProtocolData.EventRequestLimiter != null && !m_proto_provider.ProtocolData.EventRequestLimiter.WaitToProceed(m_local_config.MaxRequestTimeAllowance, count))
                {
                    m_sdk_logger.LogAlert(log4net.Core.Level.Warn, $"Odds[{ProviderType}] Could not send user request to server due to per match rate-limiting, try again in {m_proto_provider.ProtocolData.EventRequestLimiter.Peek()}");
                    return;
                }
                // The same MaxRequestTimeAllowance bounds the send. Only the two exception types
                // below are absorbed, and any other exception reaches whoever invoked Execute.
                m_proto_provider.SendMessage(req, m_local_config.MaxRequestTimeAllowance);
            }
            catch (SDK.Common.Exceptions.DisconnectedStateException)
            {
                // The request is lost in this case; the caller learns of it only through the
                // alert, not through an exception or a return value.
                m_sdk_logger.LogAlert(log4net.Core.Level.Warn, $"Odds[{ProviderType}] Could not send user request to server because connection is currently offline");
            }
            catch (SDK.Common.Exceptions.RateLimitingException ex)
            {
                m_sdk_logger.LogAlert(log4net.Core.Level.Warn, $"Odds[{ProviderType}] Could not send user request to server due to rate-limiting, try again in {ex.WaitUntil}");
            }
        }

        internal virtual void SendNonMatchRequest(ProtocolProviders.ProtocolUnits.Vdr.Outgoing.BookmakerStatus req)
        {
            try
            {
                // No limiter is consulted on this path. Callers such as PrepareGetEventList charge
                // the limiter themselves, at preparation time.
                m_proto_provider.SendMessage(req, m_local_config.MaxRequestTimeAllowance);
            }
            catch (SDK.Common.Exceptions.DisconnectedStateException)
            {
                m_sdk_logger.LogAlert(log4net.Core.Level.Warn, $"Odds[{ProviderType}] Could not send user request to server because connection is currently offline");
            }
            catch (SDK.Common.Exceptions.RateLimitingException ex)
            {
                // The WaitUntil value from the exception is reported so the user knows when to
                // retry; the request itself is not retried.
                m_sdk_logger.LogAlert(log4net.Core.Level.Warn, $"Odds[{ProviderType}] Could not send user request to server due to rate-limiting, try again in {ex.WaitUntil}");
            }
        }

        /// <summary>
        /// Adds a request to the wait queue
        /// </summary>
        /// <param name="eventId">The sequence number of the request</param>
        protected void AddRequest(long eventId)
        {
            // The callers pass the request's reply number. With no subscribers the
            // null-conditional invoke does nothing, and the send that follows still happens.
            OnRequestAdded?.Invoke(eventId);
        }
    }
}
