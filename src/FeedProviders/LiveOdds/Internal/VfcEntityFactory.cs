/*
 * Turns deserialized DalvemexLiveOdds protocol records into the SDK's typed message entities for
 * matches and outrights, and synthesizes stopped bet-stop messages for one match or outright. Each
 * public Build method creates an empty entity and passes it down a chain of writers.
 * WriteOddsEntityBaseValues checks the status and copies common fields. The single-match or
 * single-outright writer demands exactly one entry and builds its header. The with-odds writers
 * then convert that entry's odds. Meta messages also map info blocks and attach name translations.
 * The only shared state is the server timekeeper, read when synthesizing messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Internal;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds;
using Renlavan.SDK.FeedProviders.LiveOdds.Outrights;
using Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vfc.Incoming;
using MatchInfo = Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds.MatchInfo;
using OutrightInfo = Renlavan.SDK.FeedProviders.LiveOdds.Outrights.OutrightInfo;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// Defines the class which contains methods needed for creating an instances of odds message entities from a deserialized values
    /// </summary>
    public class VfcEntityFactory : IFakeBetStopFactoryWithOutrights
    {
        /// <summary>
        /// The instance used to access the server timestamp
        /// </summary>
        private readonly ITimeKeeper m_server_timekeeper;

        /// <summary>
        /// Initializes a new instance of the <see cref="VfcEntityFactory"/> class.
        /// </summary>
        /// <param name="server_timekeeper">The server timekeeper</param>
        /// <exception cref="System.ArgumentNullException">server_timekeeper;Value cannot be null or empty.</exception>
        public VfcEntityFactory(ITimeKeeper server_timekeeper)
        {
            // The timekeeper is required up front because BuildLiveOdds reads it for every
            // synthesized message, so a missing one fails here with a named argument instead of
            // later inside a builder.
            if (server_timekeeper == null)
            {
                throw new ArgumentNullException("server_timekeeper");
            }
            m_server_timekeeper = server_timekeeper;
        }

        /// <summary>
        /// Builds a basic <see cref="DalvemexLiveOdds"/> instance from the current UTC time and status = betstop
        /// </summary>
        /// <returns>The created <see cref="DalvemexLiveOdds"/> instance</returns>
        protected DalvemexLiveOdds BuildLiveOdds()
        {
            var lo = new DalvemexLiveOdds();
            // ServerTime is nullable; when the timekeeper has no server time, the local UTC clock
            // is used instead, so a timestamp is always written.
            var tst = m_server_timekeeper.ServerTime;
            lo.timestamp = (tst ?? DateTime.UtcNow).ToTimestamp(false);
            // The betstop status is what lets BuildBetStop and BuildOutrightBetStop accept this
            // record, because their base writer throws for any record whose status differs from
            // the one the message type requires.
            lo.status = DalvemexLiveOddsStatus.betstop;
            return lo;
        }

        /// <summary>
        /// Builds the BetStop fake message.
        /// </summary>
        /// <param name="event_id">The event id.</param>
        /// <returns>BetStop.</returns>
        public BetStop BuildFakeBetStop(long event_id)
        {
            // Synthesizes a stop for one match without any feed input. A record holding a single
            // match is run through the normal BuildBetStop path, so the result is shaped like a
            // message built from the feed.
            var liveOdds = BuildLiveOdds();
            liveOdds.Match = new[]
                                    {
                                        new Match
                                            {
                                                // Active 1 becomes Active = true in the header.
                                                // betstatusSpecified must be set, because
                                                // BuildMatchHeader copies the stopped bet status
                                                // only when its flag is set.
                                                active = 1,
                                                betstatusSpecified = true,
                                                betstatus = MatchBetstatus.stopped,
                                                matchid = (int)event_id
                                            }
                                    };

            var entity = BuildBetStop(liveOdds);
            // Flagged after the normal build so consumers can tell the stop was generated locally.
            // The header status is replaced with UNDEFINED because the synthesized match carried
            // only the default status value, which BuildMatchHeader converted anyway.
            entity.IsArtificial = true;
            entity.EventHeader.Status = EventStatus.UNDEFINED;
            return entity;
        }

        /// <summary>
        /// Builds the fake outright BetStop.
        /// </summary>
        /// <param name="outright_id">The outright identifier.</param>
        /// <returns>OutrightBetStop</returns>
        public OutrightBetStop BuildFakeOutrightBetStop(long outright_id)
        {
            // Outright counterpart of BuildFakeBetStop: a single stopped, active outright is
            // wrapped in a betstop record and passed through BuildOutrightBetStop.
            var liveOdds = BuildLiveOdds();
            liveOdds.Outright = new[]
                                    {
                                        new Outright
                                            {
                                                active = 1,
                                                betstatusSpecified = true,
                                                betstatus = OutrightBetstatus.stopped,
                                                id = (int)outright_id
                                            }
                                    };

            var entity = BuildOutrightBetStop(liveOdds);
            // Flagged as artificial after the build. The header status is set to UNDEFINED here
            // because BuildOutrightHeader leaves it unassigned, since statusSpecified is false on
            // the synthesized outright.
            entity.IsArtifical = true;
            entity.OutrightHeader.Status = EventStatus.UNDEFINED;
            return entity;
        }

        /// <summary>
        /// Builds an <see cref="AliveWithOutrights"/> instance from the passed <see cref="DalvemexLiveOdds" /> instance
        /// </summary>
        /// <param name="liveOdds">The <see cref="DalvemexLiveOdds" /> instance used to build the requested message</param>
        /// <returns>The created <see cref="AliveWithOutrights" /> instance</returns>
        public AliveWithOutrights BuildAlive(DalvemexLiveOdds liveOdds)
        {
            // The entity starts from a null constructor argument and is filled in afterwards; the
            // base writer throws ArgumentException unless the record's status is alive.
            var entity = new AliveWithOutrights(null);
            WriteOddsEntityBaseValues(entity, liveOdds, DalvemexLiveOddsStatus.alive);

            // Alive messages may list any number of matches and outrights. Each header list is
            // assigned only when its array has entries, so a null or empty array leaves that
            // property as the entity created it.
            if (liveOdds.Match != null && liveOdds.Match.Any())
            {
                // Each MatchHeader is cast to EventHeader so the resulting list has the element
                // type the property takes.
                entity.EventHeaders = liveOdds.Match.Select(m => (EventHeader)BuildMatchHeader(m)).ToList();
            }
            if (liveOdds.Outright != null && liveOdds.Outright.Any())
            {
                entity.OutrightHeaders = liveOdds.Outright.Select(BuildOutrightHeader).ToList();
            }

            return entity;
        }

        /// <summary>
        /// Builds the meta information
        /// </summary>
        /// <param name="liveOdds">The <see cref="DalvemexLiveOdds" /> instance used to build the requested message</param>
        /// <returns>
        /// The created <see cref="MetaInfo" /> instance
        /// </returns>
        public MetaInfo buildMeta(DalvemexLiveOdds liveOdds)
        {
            // Unlike the other messages, meta carries descriptive data: each match and outright
            // becomes its header paired with an optional info block and its translations.
            var entity = new MetaInfo(null);
            WriteOddsEntityBaseValues(entity, liveOdds, DalvemexLiveOddsStatus.meta);

            // Either list stays null when the record has no matches or no outrights, and is handed
            // to MatchAndOutrightMetaData as null in that case.
            List<MatchHeaderInfo> matchInfos = null;
            List<OutrightHeaderInfo> outrightInfos = null;

            if (liveOdds.Match != null && liveOdds.Match.Any())
            {
                matchInfos = liveOdds.Match.Select(buildMatchHeaderInfo).ToList();
            }
            if (liveOdds.Outright != null && liveOdds.Outright.Any())
            {
                outrightInfos = liveOdds.Outright.Select(buildOutrightHeaderInfo).ToList();
            }
            entity.MetaInfoDataContainer = new MatchAndOutrightMetaData(matchInfos, outrightInfos);
            return entity;
        }

        /// <summary>
        /// Odds change for exactly one match: the status must be change, the record must hold one
        /// Match, and that match's odds are converted.
        /// </summary>
        public OddsChange BuildOddsChange(DalvemexLiveOdds record)
        {
            var entity = new OddsChange(null);
            WriteSingleHeaderWithOddsEventValues(entity, record, DalvemexLiveOddsStatus.change);
            return entity;
        }

        /// <summary>
        /// Same shape as an odds change, but the record must carry the cancelbet status.
        /// </summary>
        public BetCancel BuildBetCancel(DalvemexLiveOdds record)
        {
            var entity = new BetCancel(null);
            WriteSingleHeaderWithOddsEventValues(entity, record, DalvemexLiveOddsStatus.cancelbet);
            return entity;
        }

        /// <summary>
        /// Clear bet for exactly one match including its odds; the record's status must be
        /// clearbet.
        /// </summary>
        public BetClear BuildBetClear(DalvemexLiveOdds record)
        {
            var entity = new BetClear(null);
            WriteOddsEntityBaseValues(entity, record, DalvemexLiveOddsStatus.clearbet);
            WriteSingleHeaderWithOddsEventValues(entity, record, DalvemexLiveOddsStatus.clearbet);
            return entity;
        }

        /// <summary>
        /// Bet start carries only the single match header and no odds; the record's status must be
        /// betstart.
        /// </summary>
        public BetStart BuildBetStart(DalvemexLiveOdds record)
        {
            var entity = new BetStart(null);
            WriteSingleHeaderEventValues(entity, record, DalvemexLiveOddsStatus.betstart);
            return entity;
        }

        /// <summary>
        /// Also the last step of BuildFakeBetStop, whose synthesized record meets both the betstop
        /// status check and the single-match rule.
        /// </summary>
        public BetStop BuildBetStop(DalvemexLiveOdds record)
        {
            var entity = new BetStop(null);
            WriteSingleHeaderEventValues(entity, record, DalvemexLiveOddsStatus.betstop);
            return entity;
        }

        /// <summary>
        /// Outright messages follow the same pattern through the outright writers: one Outright is
        /// required, and odds are read only for odds change, cancel and clear.
        /// </summary>
        public OutrightBetStop BuildOutrightBetStop(DalvemexLiveOdds record)
        {
            var entity = new OutrightBetStop(null);
            WriteSingleOutrightEventValues(entity, record, DalvemexLiveOddsStatus.betstop);
            return entity;
        }

        public OutrightBetStart BuildOutrightBetStart(DalvemexLiveOdds liveOdds)
        {
            var entity = new OutrightBetStart(null);
            WriteSingleOutrightEventValues(entity, liveOdds, DalvemexLiveOddsStatus.betstart);
            return entity;
        }

        /// <summary>
        /// Converts the single outright's odds as well; the record's status must be change.
        /// </summary>
        public OutrightOddsChange BuildOutrightOddsChange(DalvemexLiveOdds liveOdds)
        {
            var entity = new OutrightOddsChange(null);
            WriteSingleOutrightWithOddsValues(entity, liveOdds, DalvemexLiveOddsStatus.change);
            return entity;
        }

        public OutrightBetCancel BuildOutrightBetCancel(DalvemexLiveOdds record)
        {
            var entity = new OutrightBetCancel(null);
            WriteSingleOutrightWithOddsValues(entity, record, DalvemexLiveOddsStatus.cancelbet);
            return entity;
        }

        public OutrightBetClear BuildOutrightBetClear(DalvemexLiveOdds record)
        {
            var entity = new OutrightBetClear(null);
            WriteSingleOutrightWithOddsValues(entity, record, DalvemexLiveOddsStatus.clearbet);
            return entity;
        }

        /// <summary>
        /// Accepts two statuses, so the status is checked by the switch first and the base writer
        /// is then given the record's own status, which always passes its check.
        /// </summary>
        public ReplyStartEnd BuildReplyStartEnd(DalvemexLiveOdds record)
        {
            // Needed before the switch, which reads record.status.
            if (record == null)
                throw new ArgumentNullException("record");

            bool start;
            // A replystart record yields IsStart = true, replyend yields false, and any other
            // status throws ArgumentException naming both allowed values.
            switch (record.status)
            {
                case DalvemexLiveOddsStatus.replystart:
                    start = true;
                    break;
                case DalvemexLiveOddsStatus.replyend:
                    start = false;
                    break;
                default:
                    throw new ArgumentException(string.Format("DalvemexLiveOdds.status must be {0} or {1}",
                        Enum.GetName(typeof (DalvemexLiveOddsStatus), DalvemexLiveOddsStatus.replystart),
                        Enum.GetName(typeof (DalvemexLiveOddsStatus), DalvemexLiveOddsStatus.replyend)), "record");
            }

            var entity = new ReplyStartEnd(null);
            WriteOddsEntityBaseValues(entity, record, record.status);
            entity.IsStart = start;
            return entity;
        }

        #region    Private methods for writing entity values
        
        /// <summary>
        /// Writes the single match header first, which also validates that exactly one Match
        /// exists, then adds that match's odds.
        /// </summary>
        private void WriteSingleHeaderWithOddsEventValues(SingleHeaderWithOddsEvent entity, DalvemexLiveOdds record, DalvemexLiveOddsStatus requiredStatus)
        {
            WriteSingleHeaderEventValues(entity, record, requiredStatus);

            // First() needs no check here because WriteSingleHeaderEventValues has already thrown
            // unless Match holds exactly one entry.
            var vfcMatch = record.Match.First();
            // A match without odds gives an empty list, never null.
            entity.Odds = vfcMatch.Odds != null ? vfcMatch.Odds.Select(createOddsEntity).ToList() : new List<EventOdds>();
        }

        private void WriteSingleHeaderEventValues(SingleHeaderEvent entity, DalvemexLiveOdds record, DalvemexLiveOddsStatus requiredStatus)
        {
            // Base values and the status are checked before the match count, so a record with the
            // wrong status fails on status even if its match list is also invalid.
            WriteOddsEntityBaseValues(entity, record, requiredStatus);

            // A null array, zero matches or several matches all throw; for example, a record
            // listing two matches cannot become a BetStart.
            if (record.Match == null || record.Match.Count() != 1)
            {
                throw new ArgumentException("The provided DalvemexLiveOdds instance must have exactly one Match instance", "record");
            }
            entity.EventHeader = BuildMatchHeader(record.Match.First());
        }

        private void WriteSingleOutrightWithOddsValues(SingleOutrightWithOddsEvent entity, DalvemexLiveOdds record, DalvemexLiveOddsStatus requiredStatus)
        {
            WriteSingleOutrightEventValues(entity, record, requiredStatus);

            // First() relies on WriteSingleOutrightEventValues having enforced exactly one
            // outright.
            var vfcOutright = record.Outright.First();
            // Odds is assigned only when at least one odds entry exists; a null or empty array
            // leaves the property as it was.
            if (vfcOutright.Odds != null && vfcOutright.Odds.Any())
            {
                entity.Odds = vfcOutright.Odds.Select(createOddsEntity).ToList();
            }
        }

        private void WriteSingleOutrightEventValues(SingleOutrightEvent entity, DalvemexLiveOdds record, DalvemexLiveOddsStatus requiredStatus)
        {
            WriteOddsEntityBaseValues(entity, record, requiredStatus);

            // A null array, zero outrights or more than one outright is rejected with
            // ArgumentException.
            if (record.Outright == null || record.Outright.Count() != 1)
            {
                throw new ArgumentException("The provided DalvemexLiveOdds instance must have exactly one Outright instance", "record");
            }
            entity.OutrightHeader = BuildOutrightHeader(record.Outright.First());
        }

        /// <summary>
        /// First step of every builder: rejects null inputs and any status other than the required
        /// one, then copies the fields every message shares.
        /// </summary>
        private void WriteOddsEntityBaseValues(OddsEntityBase entity, DalvemexLiveOdds record, DalvemexLiveOddsStatus requiredStatus)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");
            if (record == null)
                throw new ArgumentNullException("record");

            if (record.status != requiredStatus)
                throw new ArgumentException(string.Format("DalvemexLiveOdds.status must be {0}", Enum.GetName(typeof(DalvemexLiveOddsStatus), requiredStatus)), "record");

            // Specified flags mark optional values that were present in the source; ReplyNr,
            // ReplyType and VirtualGameId are written only when their flag is set.
            if (record.replynrSpecified)
                entity.ReplyNr = record.replynr;
            if (record.replytypeSpecified)
                entity.ReplyType = record.replytype.ConvertEnumByName<DalvemexLiveOddsReplytype, OddsReplyType>();
            // Status and timestamp are always copied. Enums are mapped by name between protocol
            // and SDK types, and the raw timestamp is converted to a UTC DateTime.
            entity.Status = record.status.ConvertEnumByName<DalvemexLiveOddsStatus, OddsStatus>();
            entity.Timestamp = record.timestamp.FromTimestamp(DateTimeKind.Utc);
            if (record.virtualgameidSpecified)
                entity.VirtualGameId = record.virtualgameid;
        }

        /// <summary>
        /// Converts one protocol match into a header. Any nonzero active value means true, so 1 or
        /// 2 give Active = true and 0 gives false.
        /// </summary>
        private MatchHeader BuildMatchHeader(Match record)
        {
            if (record == null)
                throw new ArgumentNullException("record");

            var vfcHeader = new MatchHeader
                                {
                                    Active = record.active != 0
                                };
            if (record.msgnrSpecified)
                vfcHeader.Msgnr = record.msgnr;
            // Bet status is copied only when specified, while the match status below is converted
            // without a flag check.
            if (record.betstatusSpecified)
                vfcHeader.BetStatus = record.betstatus.ConvertEnumByName<MatchBetstatus, EventBetStatus>();
            vfcHeader.Status = record.status.ConvertEnumByName<MatchStatus, EventStatus>();
            vfcHeader.Id = record.matchid;
            vfcHeader.Score = record.score;
            vfcHeader.ClearedScore = record.clearedscore;
            return vfcHeader;
        }

        /// <summary>
        /// Outright counterpart of BuildMatchHeader, using the same nonzero rule for Active.
        /// </summary>
        private OutrightHeader BuildOutrightHeader(Outright record)
        {
            if (record == null)
                throw new ArgumentNullException("record");

            var vfcOutright = new OutrightHeader
            {
                Active = record.active != 0
            };
            if (record.msgnrSpecified)
                vfcOutright.Msgnr = record.msgnr;
            if (record.betstatusSpecified)
                vfcOutright.BetStatus = record.betstatus.ConvertEnumByName<OutrightBetstatus, EventBetStatus>();
            // Here the status is also guarded by its Specified flag, so an outright without a
            // status leaves the header's Status unassigned.
            if (record.statusSpecified)
                vfcOutright.Status = record.status.ConvertEnumByName<OutrightStatus, EventStatus>();
 
            vfcOutright.Id = record.id;
            return vfcOutright;
        }

        /// <summary>
        /// Maps one protocol odds entry to an EventOdds. Combination, ForTheRest and MostBalanced
        /// have no source field and are set to null.
        /// </summary>
        private static EventOdds createOddsEntity(Odds record)
        {
            // Name holds the OddsType member name that Enum.GetName returns for record.type, while
            // Type maps the same value by name to EventOddsType.
            var odds = new EventOdds
            {
                Active = record.active != 0,
                Changed = record.changedSpecified ? (bool?) record.changed : null,
                Combination = null,
                ForTheRest = null,
                Freetext = record.freetext,
                Id = record.id,
                MostBalanced = null,
                Name = new LocalizedString(Enum.GetName(typeof(ProtocolProviders.ProtocolUnits.Vfc.Incoming.OddsType), record.type)),
                OddsFields = createOddsFields(record.OddsField),
                SubType = record.subtype,
                Type = record.type.ConvertEnumByName<ProtocolProviders.ProtocolUnits.Vfc.Incoming.OddsType, EventOddsType>(),
                TypeId = record.typeid,
            };
            // A null special odds value or the string "-1" is not copied, leaving SpecialOddsValue
            // unassigned; any other string is copied as is.
            if(record.specialoddsvalue != null && record.specialoddsvalue != "-1")
            {
                odds.SpecialOddsValue = record.specialoddsvalue;
            }
            return odds;
        }           

        /// <summary>
        /// Builds a dictionary keyed by each odds field's type string; a null or empty array yields
        /// null rather than an empty dictionary.
        /// </summary>
        private static IDictionary<string, EventOddsField> createOddsFields(OddsField[] recordSet)
        {
            if (recordSet == null || !recordSet.Any())
            {
                return null;
            }
            var entitySet = new Dictionary<string, EventOddsField>();
            for (var i = 0; i < recordSet.Count(); i++)
            {
                // The array position becomes the view index, so the third field gets ViewIndex 2;
                // a second field with the same type string makes Dictionary.Add throw
                // ArgumentException.
                entitySet.Add(recordSet[i].type, createOddsField(recordSet[i], i));
            }
            return entitySet;
        }

        private static EventOddsField createOddsField(OddsField record, int index)
        {
            if (record == null)
                throw new ArgumentNullException("record");

            bool? outcome = null;
            // Outcome has three states. A specified 0 gives false and 1 gives true; an unspecified
            // outcome or any other number, such as 2, leaves it null.
            if (record.outcomeSpecified)
            {
                switch (record.outcome)
                {
                    case 0: outcome = false; break;
                    case 1: outcome = true; break;
                }
            }

            // Optional numbers become null when their Specified flag is unset. Value is null for a
            // null or empty string and otherwise parsed with ParseDecimal.
            return new EventOddsField
                       {
                           TypeId = record.typeidSpecified ? (int?) record.typeid : null,
                           Type = new LocalizedString(record.type),
                           Active = record.active != 0,
                           ViewIndex = index,
                           Outcome = outcome,
                           Value = !string.IsNullOrEmpty(record.Value) ? record.Value.ParseDecimal() : (decimal?) null,
                           VoidFactor = record.voidfactorSpecified ? (double?) record.voidfactor : null
                       };
        }

        /// <summary>
        /// Builds the match information
        /// </summary>
        /// <param name="match">The matchInfo</param>
        /// <returns>A <see cref="MatchHeaderInfo"/> instance</returns>
        /// <exception cref="System.ArgumentNullException"/>
        private MatchHeaderInfo buildMatchHeaderInfo(Match match)
        {
            if (match == null)
            {
                throw new ArgumentNullException("match");
            }

            // The header is always built. Info and translations are added only when the match has
            // a MatchInfo block; otherwise the pair holds a null info.
            var vfcHeader = BuildMatchHeader(match);
            MatchInfo matchInfo = null;
            if (match.MatchInfo != null)
            {
                matchInfo = buildMatchInfo(match.MatchInfo);
                // Must run after buildMatchInfo, because the translations are added to the names
                // of the tuples it creates.
                addMatchInfoTranslations(matchInfo, match.Translation);
            }
            return new MatchHeaderInfo(vfcHeader, matchInfo);
        }

        private MatchInfo buildMatchInfo(ProtocolProviders.ProtocolUnits.Vfc.Incoming.MatchInfo record)
        {
            #region Null Checks

            if (record == null)
            {
                throw new ArgumentNullException("record");
            }

            #endregion

            // Each part is optional and stays null when absent; ids are cast to long, and the two
            // team tuples also take the unique id.
            IdNameTuple awayTeam = null;
            if (record.AwayTeam != null)
            {
                awayTeam = new IdNameTuple((long)record.AwayTeam.id, record.AwayTeam.Value, (long)record.AwayTeam.uniqueid, true, true);
            }
            IdNameTuple category = null;
            if (record.Category != null)
            {
                category = new IdNameTuple((long)record.Category.id, record.Category.Value, true);
            }
            IdNameTuple homeTeam = null;
            if (record.HomeTeam != null)
            {
                homeTeam = new IdNameTuple((long)record.HomeTeam.id, record.HomeTeam.Value, (long)record.HomeTeam.uniqueid, true, true);
            }
            IdNameTuple sport = null;
            if (record.Sport != null)
            {
                sport = new IdNameTuple((long)record.Sport.id, record.Sport.Value, true);
            }
            IdNameTuple tournament = null;
            if (record.Tournament != null)
            {
                tournament = new IdNameTuple((long)record.Tournament.id, record.Tournament.Value, true);
            }
            IdNameTuple season = null;
            if (record.Season != null)
            {
                season = new IdNameTuple((long)record.Season.id, record.Season.Value, true);
            }
            // DateOfMatch is converted from its raw timestamp to UTC without a presence check.
            return new MatchInfo
            {
                AwayTeam = awayTeam,
                Category = category,
                DateOfMatch = record.DateOfMatch.FromTimestamp(DateTimeKind.Utc),
                HomeTeam = homeTeam,
                Sport = sport,
                Tournament = tournament,
                Season = season
            };
        }

        private OutrightHeaderInfo buildOutrightHeaderInfo(Outright outright)
        {
            if (outright == null)
            {
                throw new ArgumentNullException("outright");
            }

            var vfcHeader = BuildOutrightHeader(outright);
            OutrightInfo outrightInfo = null;
            // Same pattern as buildMatchHeaderInfo: the header is always built, while info and
            // translations are added only when an OutrightInfo block exists.
            if (outright.OutrightInfo != null)
            {
                outrightInfo = buildOutrightInfo(outright.OutrightInfo);
                addOutrightInfoTranslations(outrightInfo, outright.Translation);
            }
            return new OutrightHeaderInfo(vfcHeader, outrightInfo);
        }

        private OutrightInfo buildOutrightInfo(ProtocolProviders.ProtocolUnits.Vfc.Incoming.OutrightInfo record)
        {
            #region Null Checks

            if (record == null)
            {
                throw new ArgumentNullException("record");
            }

            #endregion

            // Builds the same kind of optional tuples as buildMatchInfo, with a unique tournament
            // in place of the teams.
            IdNameTuple season = null;
            if (record.Season != null)
            {
                season = new IdNameTuple((long)record.Season.id, record.Season.Value, true);
            }
            IdNameTuple sport = null;
            if (record.Sport != null)
            {
                sport = new IdNameTuple((long)record.Sport.id, record.Sport.Value, true);
            }
            IdNameTuple category = null;
            if (record.Category != null)
            {
                category = new IdNameTuple((long)record.Category.id, record.Category.Value, true);
            }
            IdNameTuple tournament = null;
            if (record.Tournament != null)
            {
                tournament = new IdNameTuple((long)record.Tournament.id, record.Tournament.Value, true);
            }
            IdNameTuple uniqueTournament = null;
            if (record.UniqueTournament != null)
            {
                uniqueTournament = new IdNameTuple((long)record.UniqueTournament.id, record.UniqueTournament.Value, true);
            }

            // EventName is copied as a plain string and EventEndDate is converted to UTC.
            return new OutrightInfo
                       {
                           Name = record.EventName,
                           EndDate = record.EventEndDate.FromTimestamp(DateTimeKind.Utc),
                           Sport = sport,
                           Category = category,
                           Tournament = tournament,
                           UniqueTournament = uniqueTournament,
                           Season = season
                       };
        }

        private static void addMatchInfoTranslations(MatchInfo matchInfo, MatchTranslation translation)
        {
            #region Null Checks

            if (matchInfo == null)
            {
                throw new ArgumentNullException("matchInfo");
            }

            #endregion

            // A missing translation block is not an error: the info keeps the single-language
            // names it was built with.
            if (translation == null)
            {
                return;
            }

            // Sport, category, tournament and both teams are handled here, and each needs both its
            // info tuple and its translation entry to be present.
            if (matchInfo.Sport != null && translation.Sport != null)
            {
                addTranslations(matchInfo.Sport, translation.Sport.Name);
            }
            if (matchInfo.Category != null && translation.Category != null)
            {
                addTranslations(matchInfo.Category, translation.Category.Name);
            }
            if (matchInfo.Tournament != null && translation.Tournament != null)
            {
                addTranslations(matchInfo.Tournament, translation.Tournament.Name);
            }
            if (matchInfo.HomeTeam != null && translation.HomeTeam != null)
            {
                addTranslations(matchInfo.HomeTeam, translation.HomeTeam.Name);
            }
            if (matchInfo.AwayTeam != null && translation.AwayTeam != null)
            {
                addTranslations(matchInfo.AwayTeam, translation.AwayTeam.Name);
            }
        }

        private static void addOutrightInfoTranslations(OutrightInfo outrightInfo, OutrightTranslation translation)
        {
            #region Null Checks

            if (outrightInfo == null)
            {
                throw new ArgumentNullException("outrightInfo");
            }

            #endregion

            if (translation == null)
            {
                return;
            }

            // Sport, category, tournament and unique tournament receive translations, each only
            // when both the tuple and its translation entry exist.
            if (outrightInfo.Sport != null && translation.Sport != null)
            {
                addTranslations(outrightInfo.Sport, translation.Sport.Name);
            }
            if (outrightInfo.Category != null && translation.Category != null)
            {
                addTranslations(outrightInfo.Category, translation.Category.Name);
            }
            if (outrightInfo.Tournament != null && translation.Tournament != null)
            {
                addTranslations(outrightInfo.Tournament, translation.Tournament.Name);
            }
            if (outrightInfo.UniqueTournament != null && translation.UniqueTournament != null)
            {
                addTranslations(outrightInfo.UniqueTournament, translation.UniqueTournament.Name);
            }
        }

        /// <summary>
        /// Appends each translation to the tuple's localized name under the entry's lang code.
        /// </summary>
        private static void addTranslations(IdNameTuple tuple, T_TranslatableName[] translations)
        {
            #region Null Checks

            if (tuple == null)
            {
                throw new ArgumentNullException("tuple");
            }

            #endregion

            // A null or empty list leaves the name unchanged.
            if(translations == null || !translations.Any())
            {
                return;
            }

            foreach (var t in translations)
            {
                // Entries are applied in array order; how a repeated language is handled is
                // decided by AddTranslation.
                tuple.Name.AddTranslation(t.lang, t.Value);
            }
        }

        #endregion
    }
}
