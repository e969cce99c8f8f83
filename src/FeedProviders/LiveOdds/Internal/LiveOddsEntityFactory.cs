/*
 * Converts parsed live odds feed messages (DalvemexLiveOdds) into the SDK's entity objects: alive,
 * bet start/stop, cancel, clear, rollback, odds change, meta info, reply markers and score/card
 * summaries. Each public builder first checks that the message status matches the entity it builds
 * and then hands off to shared helpers. FillOddsEntityBase copies message-level fields,
 * FillSingleHeaderEvent enforces the one-match rule and builds the match header, and
 * FillSingleHeaderWithOddsEvent adds that match's odds. Odds names and outcome translations come
 * from the injected type provider when the live odds configuration enables LocalizeOdds. The three
 * injected dependencies are set once in the constructor, and the factory keeps no per-call state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Exceptions;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.FeedProviders.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds;
using Renlavan.SDK.ProtocolProviders.ProtocolUnits.LiveOdds.Incoming;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Common.Utils;
using Team = Renlavan.SDK.FeedProviders.Common.Team;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// A factory used to build feed specific entities from input of a specific format
    /// </summary>
    /// <seealso cref="ILiveOddsEntityFactory"/>
    /// <seealso cref="IFakeBetStopFactory"/>
    public class LiveOddsEntityFactory : IFakeBetStopFactory, ILiveOddsEntityFactory
    {
        /// <summary>
        /// A <see cref="ILog"/> used to log messages in this class
        /// </summary>
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveOddsEntityFactory));
        /// <summary>
        /// The instance of a <see cref="ILiveOddsTypeProvider"/> used to get additional information about betting types and outcomes
        /// </summary>
        private readonly ILiveOddsTypeProvider m_live_odds_type_provider;
        /// <summary>
        /// <see cref="SdkConfigurationLiveOdds"/> containing the configuration specific for <see cref="ILiveOddsEntityFactory"/>
        /// </summary>
        private readonly SdkConfigurationLiveOdds m_local_config;
        /// <summary>
        /// The <see cref="ITimeKeeper"/> used to get estimated time on the server
        /// </summary>
        private readonly ITimeKeeper m_server_timekeeper;

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveOddsEntityFactory"/> class
        /// </summary>
        /// <param name="type_provider">The instance of a <see cref="ILiveOddsTypeProvider"/> used to get additional information about betting types and outcomes</param>
        /// <param name="server_timekeeper">The <see cref="ITimeKeeper"/> used to get estimated time on the server</param>
        /// <param name="local_config">the configuration specific for <see cref="ILiveOddsEntityFactory"/></param>
        /// <exception cref="ArgumentNullException"></exception>
        public LiveOddsEntityFactory(ILiveOddsTypeProvider type_provider, ITimeKeeper server_timekeeper, SdkConfigurationLiveOdds local_config)
        {
            // All three dependencies are required, so a null argument is rejected here with the
            // parameter's name and no partly built factory is produced.
            if (type_provider == null)
                throw new ArgumentNullException("type_provider");
            if (server_timekeeper == null)
                throw new ArgumentNullException("server_timekeeper");
            if (local_config == null)
                throw new ArgumentNullException("local_config");

            m_live_odds_type_provider = type_provider;
            m_server_timekeeper = server_timekeeper;
            m_local_config = local_config;
        }

        /// <summary>
        /// Builds an <see cref="Alive" /> from <see cref="DalvemexLiveOdds" />
        /// </summary>
        /// <param name="input">The <see cref="DalvemexLiveOdds" /> used as input</param>
        /// <returns>The constructed <see cref="Alive" /></returns>
        /// <exception cref="ArgumentNullException">input</exception>
        /// <exception cref="ArgumentException"></exception>
        public Alive BuildAlive(DalvemexLiveOdds input)
        {
            // Both a null message and any status other than alive are rejected before anything is
            // built.
            if (input == null)
                throw new ArgumentNullException("input");

            if (input.status != DalvemexLiveOddsStatus.alive)
                throw new ArgumentException("input");

            // Alive carries one header per match instead of a single header, so it is built from
            // the base fields plus a header list. The list's capacity is the match count, or 0
            // when Match is null.
            var output = new Alive(null)
                {
                    EventHeaders = new List<EventHeader>(input.Match?.Length ?? 0)
                };

            // A null Match array leaves EventHeaders empty rather than failing. Otherwise each
            // match becomes a header through BuildMatchHeader, in feed order, and no odds are
            // attached.
            if (input.Match != null)
            {
                foreach (var match in input.Match)
                    output.EventHeaders.Add(BuildMatchHeader(match));
            }

            // Base fields are filled after the headers. Because FillOddsEntityBase copies Msgnr
            // only for a single-match message, a multi-match alive gets no message-level Msgnr,
            // but each header still carries its own.
            FillOddsEntityBase(output, input);

            return output;
        }

        /// <summary>
        /// Builds a <see cref="BetCancel"/> from <see cref="DalvemexLiveOdds"/>
        /// </summary>
        /// <param name="input">The <see cref="DalvemexLiveOdds"/> used as input</param>
        /// <returns>The constructed <see cref="BetCancel"/></returns>
        /// <exception cref="ArgumentException"></exception>
        public BetCancel BuildBetCancel(DalvemexLiveOdds input)
        {
            // Only the status is checked here. The rule that Match holds exactly one entry is
            // enforced later inside FillSingleHeaderEvent, which throws otherwise.
            if (input.status != DalvemexLiveOddsStatus.cancelbet)
                throw new ArgumentException("input");

            var output = new BetCancel(null);
            // Start and end times are optional. When a specified flag is set, the raw timestamp is
            // converted to a UTC DateTime by CommonUtils.FromTimestamp; otherwise the property
            // keeps its default value.
            if (input.starttimeSpecified)
                output.StartTime = CommonUtils.FromTimestamp(input.starttime, DateTimeKind.Utc);
            if (input.endtimeSpecified)
                output.EndTime = CommonUtils.FromTimestamp(input.endtime, DateTimeKind.Utc);

            // Fills the base fields, the single match header, and every odds entry of that match.
            FillSingleHeaderWithOddsEvent(output, input);

            return output;
        }

        /// <summary>
        /// Builds a <see cref="BetCancelUndo"/> from <see cref="DalvemexLiveOdds"/>
        /// </summary>
        /// <param name="input">The <see cref="DalvemexLiveOdds"/> used as input</param>
        /// <returns>The constructed <see cref="BetCancelUndo"/></returns>
        /// <exception cref="ArgumentException"></exception>
        public BetCancelUndo BuildBetCancelUndo(DalvemexLiveOdds input)
        {
            // An undo must carry exactly one match with exactly one odds entry. Both conditions
            // are checked up front, so a malformed message fails with a named ArgumentException
            // before the entity exists. For example, one match holding two odds entries throws
            // with "DalvemexLiveOdds.Match.Odds".
            if (input.status != DalvemexLiveOddsStatus.undocancelbet)
                throw new ArgumentException("input");
            if (input.Match == null || input.Match.Length != 1)
                throw new ArgumentException("DalvemexLiveOdds.Match");
            if (input.Match[0].Odds == null || input.Match[0].Odds.Length != 1)
                throw new ArgumentException("DalvemexLiveOdds.Match.Odds");

            var output = new BetCancelUndo(null);

            if (input.starttimeSpecified)
                output.StartTime = CommonUtils.FromTimestamp(input.starttime, DateTimeKind.Utc);
            if (input.endtimeSpecified)
                output.EndTime = CommonUtils.FromTimestamp(input.endtime, DateTimeKind.Utc);

            FillSingleHeaderWithOddsEvent(output, input);

            return output;
        }

        /// <summary>
        /// Builds a <see cref="BetClear"/> from <see cref="DalvemexLiveOdds"/>
        /// </summary>
        /// <param name="input">The <see cref="DalvemexLiveOdds"/> used as input</param>
        /// <returns>The constructed <see cref="BetClear"/></returns>
        /// <exception cref="ArgumentException"></exception>
        public BetClear BuildBetClear(DalvemexLiveOdds input)
        {
            // A clear bet has no timing fields of its own. Only the status is checked here, and
            // the one-match rule is applied by FillSingleHeaderEvent through the odds helper.
            if (input.status != DalvemexLiveOddsStatus.clearbet)
                throw new ArgumentException("input");

            var output = new BetClear(null);

            FillSingleHeaderWithOddsEvent(output, input);

            return output;
        }

        /// <summary>
        /// Builds a <see cref="BetClearRollback"/> from <see cref="DalvemexLiveOdds"/>
        /// </summary>
        /// <param name="input">The <see cref="DalvemexLiveOdds"/> used as input</param>
        /// <returns>The constructed <see cref="BetClearRollback"/></returns>
        /// <exception cref="ArgumentException"></exception>
        public BetClearRollback BuildBetClearRollback(DalvemexLiveOdds input)
        {
            // A rollback needs exactly one match and a non-null Odds array. Unlike an undo, any
            // number of odds entries is accepted, including zero.
            if (input.status != DalvemexLiveOddsStatus.rollback)
                throw new ArgumentException("input");
            if (input.Match == null || input.Match.Length != 1)
                throw new ArgumentException("DalvemexLiveOdds.Match");
            if (input.Match[0].Odds == null)
                throw new ArgumentException("DalvemexLiveOdds.Match.Odds");

            var output = new BetClearRollback(null);

            FillSingleHeaderWithOddsEvent(output, input);

            return output;
        }

        /// <summary>
        /// Builds a <see cref="BetStart"/> from <see cref="DalvemexLiveOdds"/>
        /// </summary>
        /// <param name="input">The <see cref="DalvemexLiveOdds"/> used as input</param>
        /// <returns>The constructed <see cref="BetStart"/></returns>
        /// <exception cref="ArgumentException"></exception>
        public BetStart BuildBetStart(DalvemexLiveOdds input)
        {
            // A bet start carries only the header and no odds. The one-match check here is
            // repeated inside FillSingleHeaderEvent, so both checks must stay consistent.
            if (input.status != DalvemexLiveOddsStatus.betstart)
                throw new ArgumentException("input");

            if (input.Match == null || input.Match.Length != 1)
                throw new ArgumentException("DalvemexLiveOdds.Match");

            var betStart = new BetStart(null);
            FillSingleHeaderEvent(betStart, input);
            return betStart;
        }

        /// <summary>
        /// Builds a <see cref="BetStop"/> from <see cref="DalvemexLiveOdds"/>
        /// </summary>
        /// <param name="input">The <see cref="DalvemexLiveOdds"/> used as input</param>
        /// <returns>The constructed <see cref="BetStop"/></returns>
        /// <exception cref="ArgumentException"></exception>
        public BetStop BuildBetStop(DalvemexLiveOdds input)
        {
            // A bet stop carries only the header. The one-match rule is enforced inside
            // FillSingleHeaderEvent, and that is also what validates the synthetic message built
            // by BuildFakeBetStop.
            if (input.status != DalvemexLiveOddsStatus.betstop)
                throw new ArgumentException("input");

            var betStop = new BetStop(null);
            FillSingleHeaderEvent(betStop, input);
            return betStop;
        }

        /// <summary>
        /// Builds a <see cref="BetStop"/> representing a fake bet stop for a match referenced with the
        /// provided <paramref name="match_id"/>
        /// </summary>
        /// <param name="match_id">The id of the match which should be represented with the built fake <see cref="BetStop"/></param>
        /// <returns>The constructed <see cref="BetStop"/></returns>
        public BetStop BuildFakeBetStop(long match_id)
        {
            // A synthetic betstop message for a single match is assembled so that the artificial
            // stop goes through the same BuildBetStop path and validation as a real feed message.
            var input = new DalvemexLiveOdds();
            input.status = DalvemexLiveOddsStatus.betstop;
            // The timestamp comes from the timekeeper's estimated server time. When that estimate
            // is null, the local UTC clock is used instead, and the value is converted to the
            // feed's timestamp form before FillOddsEntityBase converts it back.
            input.timestamp = CommonUtils.ToTimestamp(m_server_timekeeper.ServerTime ?? DateTime.UtcNow, false);
            input.Match = new DalvemexLiveOddsMatch[1];
            // The match is active, and its bet status is marked as specified with the stopped
            // value, so the built header's BetStatus is the mapped stopped value rather than null.
            input.Match[0] = new DalvemexLiveOddsMatch
                {
                    active = 1,
                    betstatusSpecified = true,
                    betstatus = DalvemexLiveOddsMatchBetstatus.stopped,
                    matchid = match_id
                };

            // After the normal build, the result is flagged artificial. The header status is then
            // overwritten with UNDEFINED because the synthetic match's status field was never
            // assigned here, so the value mapped from it would not describe the real match.
            var betStop = BuildBetStop(input);
            betStop.IsArtificial = true;
            betStop.EventHeader.Status = EventStatus.UNDEFINED;
            return betStop;
        }

        /// <summary>
        /// Builds a <see cref="IrrelevantOddsChange"/> from <see cref="DalvemexLiveOdds"/>
        /// </summary>
        /// <param name="input">The <see cref="DalvemexLiveOdds"/> used as input</param>
        /// <returns>The constructed <see cref="IrrelevantOddsChange"/></returns>
        /// <exception cref="ArgumentException"></exception>
        public IrrelevantOddsChange BuildIrrelevantOddsChange(DalvemexLiveOdds input)
        {
            // Only the status is checked. The header and odds are filled the same way as for the
            // other single-match builders.
            if (input.status != DalvemexLiveOddsStatus.irrelevantchange)
                throw new ArgumentException("input");

            var output = new IrrelevantOddsChange(null);

            FillSingleHeaderWithOddsEvent(output, input);

            return output;
        }

        /// <summary>
        /// Builds a <see cref="MetaInfo" /> from <see cref="DalvemexLiveOdds" />
        /// </summary>
        /// <param name="input">The <see cref="DalvemexLiveOdds" /> used as input</param>
        /// <returns>The constructed <see cref="MetaInfo" /></returns>
        /// <exception cref="ArgumentException"></exception>
        public MetaInfo BuildMetaInfo(DalvemexLiveOdds input)
        {
            // Each match in a meta message must carry exactly one MatchInfo. One bad match throws
            // and aborts the whole message; it is not skipped.
            if (input.status != DalvemexLiveOddsStatus.meta)
                throw new ArgumentException("input");

            var output = new MetaInfo(null);

            var metaData = new LiveOddsMetaData();
            // The capacity is the match count. A null Match array yields an empty list, and the
            // MetaInfo is still returned.
            var headerInfos = new List<MatchHeaderInfo>(input.Match?.Length ?? 0);
            if (input.Match != null)
            {
                foreach (var match in input.Match)
                {
                    if (match.MatchInfo == null || match.MatchInfo.Length != 1)
                        throw new ArgumentException("DalvemexLiveOdds.Match.MatchInfo");

                    var header = BuildMatchHeader(match);
                    var record = BuildMatchInfo(match.MatchInfo[0]);
                    // Translation is optional, but if it is present it must have exactly one
                    // element. Its names are added onto the MatchInfo built just above, so
                    // TranslateMatchInfo must run after BuildMatchInfo has created the id/name
                    // tuples it matches against.
                    if (match.Translation != null)
                    {
                        if (match.Translation.Length != 1)
                            throw new ArgumentException("DalvemexLiveOdds.Match.Translation");

                        TranslateMatchInfo(record, match.Translation[0]);
                    }

                    // Each header is paired with its match info in feed order, so callers can
                    // match the two by position or by header Id.
                    headerInfos.Add(new MatchHeaderInfo(header, record));
                }
            }

            // Base fields are filled only after every match has been processed. An exception in
            // the loop therefore means nothing is returned.
            FillOddsEntityBase(output, input);

            metaData.MatchHeaderInfos = headerInfos;
            output.MetaInfoDataContainer = metaData;
            return output;
        }

        /// <summary>
        /// Builds a <see cref="OddsChange"/> from <see cref="DalvemexLiveOdds"/>
        /// </summary>
        /// <param name="input">The <see cref="DalvemexLiveOdds"/> used as input</param>
        /// <returns>The constructed <see cref="OddsChange"/></returns>
        /// <exception cref="ArgumentException"></exception>
        public OddsChange BuildOddsChange(DalvemexLiveOdds input)
        {
            if (input.status != DalvemexLiveOddsStatus.change)
                throw new ArgumentException("input");
            if (input.Match == null || input.Match.Length != 1)
                throw new ArgumentException("DalvemexLiveOdds.Match");

            var output = new OddsChange(null);

            FillSingleHeaderWithOddsEvent(output, input);

            return output;
        }

        /// <summary>
        /// Builds a <see cref="ReplyStartEnd"/> from <see cref="DalvemexLiveOdds"/>
        /// </summary>
        /// <param name="input">The <see cref="DalvemexLiveOdds"/> used as input</param>
        /// <returns>The constructed <see cref="ReplyStartEnd"/></returns>
        /// <exception cref="ArgumentException"></exception>
        public ReplyStartEnd BuildReplyStartEnd(DalvemexLiveOdds input)
        {
            // One builder serves both replystart and replyend. The shared entity records which of
            // the two it is through IsStart.
            if (input.status != DalvemexLiveOddsStatus.replystart && input.status != DalvemexLiveOddsStatus.replyend)
                throw new ArgumentException("input");

            var output = new ReplyStartEnd(null);

            FillOddsEntityBase(output, input);

            // For example, a replystart message gives IsStart true and a replyend message gives
            // false. The status itself is also kept through FillOddsEntityBase.
            output.IsStart = input.status == DalvemexLiveOddsStatus.replystart;

            return output;
        }

        /// <summary>
        /// Builds a <see cref="ScoreCardSummary"/> from <see cref="DalvemexLiveOdds"/>
        /// </summary>
        /// <param name="input">The <see cref="DalvemexLiveOdds"/> used as input</param>
        /// <returns>The constructed <see cref="ScoreCardSummary"/></returns>
        /// <exception cref="ArgumentException"></exception>
        public ScoreCardSummary BuildScoreCardSummary(DalvemexLiveOdds input)
        {
            // Both cards and score messages produce the same summary. Both lists are filled from
            // the single match whichever status arrived.
            if (input.status != DalvemexLiveOddsStatus.cards && input.status != DalvemexLiveOddsStatus.score)
                throw new ArgumentException("input");

            if (input.Match == null || input.Match.Length != 1)
                throw new ArgumentException("DalvemexLiveOdds.Match");

            var output = new ScoreCardSummary(null);

            var match = input.Match[0];
            // Scores are built in feed order and then sorted with ScoreEntryComparer, so the list
            // follows the comparer's order, not arrival order. A null Score array gives an empty
            // list instead of null.
            output.ScoresByTime = new List<ScoreEntry>(match.Score?.Length ?? 0);
            if (match.Score != null)
            {
                foreach (var score in match.Score)
                    output.ScoresByTime.Add(BuildScoreEntry(score));
                output.ScoresByTime.Sort(new ScoreEntryComparer());
            }

            // Cards follow the same pattern: built, sorted by CardEntryComparer, and left as an
            // empty list when the match has none.
            output.CardsByTime = new List<CardEntry>(match.Card?.Length ?? 0);
            if (match.Card != null)
            {
                foreach (var card in match.Card)
                    output.CardsByTime.Add(BuildCardEntry(card));
                output.CardsByTime.Sort(new CardEntryComparer());
            }

            // The base fields and header are filled after the lists. FillSingleHeaderEvent repeats
            // the one-match check already made above.
            FillSingleHeaderEvent(output, input);

            return output;
        }

        /// <summary>
        /// Maps one card record. Id and PlayerId are assigned only when their specified flags are
        /// set, and otherwise keep their defaults.
        /// </summary>
        internal CardEntry BuildCardEntry(DalvemexLiveOddsMatchCard card)
        {
            var output = new CardEntry();

            if (card.idSpecified)
                output.Id = card.id;
            output.AffectedPlayer = card.player;
            if (card.playeridSpecified)
                output.PlayerId = card.playerid;
            // Only away maps to AWAY. Home, and any other enum value, maps to HOME, so a card
            // always has a team.
            output.AffectedTeam = card.team == DalvemexLiveOddsMatchCardTeam.away ? Team.AWAY : Team.HOME;
            output.Cancelled = card.canceled;
            output.Time = card.time;
            // The card type is converted by enum member name, so the feed enum and Card must share
            // member names for the conversion to succeed.
            output.Type = CommonUtils.ConvertEnumByName<DalvemexLiveOddsMatchCardType, Card>(card.type);

            return output;
        }

        /// <summary>
        /// Builds one odds market. The bet value looked up by TypeId and SubType supplies the
        /// market name and, when localisation is on, the translations of its outcome names.
        /// </summary>
        internal EventOdds BuildEventOdds(DalvemexLiveOddsMatchOdds input)
        {
            var output = new EventOdds();
            // betValue stays null unless the provider returns one, and every later use checks it
            // for null first.
            BetValue betValue = null;

            if (input.subtypeSpecified)
                output.SubType = input.subtype;
            output.Type = CommonUtils.ConvertEnumByName<DalvemexLiveOddsMatchOddsType, EventOddsType>(input.type);
            output.TypeId = input.typeid;
            if (m_live_odds_type_provider != null)
            {
                // The lookup key combines TypeId with SubType. SubType is assigned only when
                // subtypeSpecified is set, so otherwise the key uses SubType's default value.
                betValue = m_live_odds_type_provider.GetBetType(new BetTypeKey(output.TypeId, output.SubType));
            }
            // Any non-zero active value counts as active.
            output.Active = input.active != 0;
            if (input.changedSpecified)
                output.Changed = input.changed;
            if (input.combinationSpecified)
                output.Combination = input.combination;
            output.Id = input.id;

            // Fields are keyed by the outcome's international type name, with capacity equal to
            // the item count. A null Items array gives an empty dictionary.
            output.OddsFields = new Dictionary<string, EventOddsField>(input.Items?.Length ?? 0);
            if (input.Items != null)
            {
                // The counter gives each field its position in feed order as ViewIndex. Dictionary
                // enumeration order is not guaranteed, so callers can restore the original order
                // from the fields themselves.
                var i = 0;
                foreach (var item in input.Items)
                {
                    var oddsField = BuildEventOddsField(item, i++);
                    // Outcome translations are copied only when a bet value was found,
                    // LocalizeOdds is enabled, and the field's international name is one of the
                    // bet value's outcomes. Otherwise the field keeps only its international name.
                    if (betValue != null && m_local_config != null && m_local_config.LocalizeOdds && betValue.Outcomes.ContainsKey(oddsField.Type.International))
                    {
                        var outcome = betValue.Outcomes[oddsField.Type.International];
                        foreach (var translation in outcome.Translation.AvailableTranslationLanguages)
                        {
                            oddsField.Type.AddTranslation(translation, outcome.Translation.GetTranslation(translation));
                        }
                    }
                        

                    // A repeated outcome name is logged and stored under the name followed by its
                    // TypeId in parentheses. For example, a second "1" field with TypeId 5 is
                    // stored as "1 (5)", and one with no TypeId as "1 ()". If that composite key
                    // is already present, Dictionary.Add throws ArgumentException.
                    if (output.OddsFields.ContainsKey(oddsField.Type.International))
                    {
                        g_log.Error($"Duplicate type {oddsField.Type.International} for {output.Id}");
                        output.OddsFields.Add($"{oddsField.Type.International} ({oddsField.TypeId})", oddsField);
                    }
                    else
                    {
                        output.OddsFields.Add(oddsField.Type.International, oddsField);
                    }
                }
            }

            if (input.mostbalancedSpecified)
                output.MostBalanced = input.mostbalanced;
            output.SpecialOddsValue = input.specialoddsvalue;

            // With non-empty freetext, Freetext is kept and Name comes from the bet value when
            // localising, otherwise from the freetext itself. Without freetext, Name comes from
            // the bet value if one was found, and is left unset otherwise.
            if (!string.IsNullOrEmpty(input.freetext))
            {
                output.Freetext = input.freetext;
                if (betValue != null && m_local_config != null && m_local_config.LocalizeOdds)
                {
                    output.Name = betValue.Name;
                }
                else
                {
                    output.Name = new LocalizedString(input.freetext);
                }
            }
            else if (betValue != null)
            {
                output.Name = betValue.Name;
            }

            // ForTheRest is assigned only for a non-empty ftr value. A null or empty value leaves
            // it at its default.
            if (!string.IsNullOrEmpty(input.ftr))
                output.ForTheRest = input.ftr;

            return output;
        }

        /// <summary>
        /// Maps one outcome field. index is the position supplied by BuildEventOdds, and optional
        /// numeric values become null when their specified flags are not set.
        /// </summary>
        internal EventOddsField BuildEventOddsField(DalvemexLiveOddsMatchOddsOddsField input, int index)
        {
            // Outcome has three states: null when not specified, otherwise true for any non-zero
            // value and false for zero.
            var output = new EventOddsField
                {
                    ViewIndex = index,
                    Active = input.active != 0,
                    Outcome = input.outcomeSpecified ? input.outcome != 0 : (bool?) null,
                    Type = new LocalizedString(input.type),
                    TypeId = input.typeidSpecified ? input.typeid : (int?) null
                };

            // A non-empty Value text is parsed into a decimal by CommonUtils.ParseDecimal.
            if (!string.IsNullOrEmpty(input.Value))
                output.Value = CommonUtils.ParseDecimal(input.Value);

            if (input.voidfactorSpecified)
                output.VoidFactor = input.voidfactor;


            output.PlayerId = input.playeridSpecified ? input.playerid : (long?) null;

            if (input.Value != null)
                output.Value = CommonUtils.ParseDecimal(input.Value);

            if (input.probabilitySpecified)
                output.Probability = input.probability;

            return output;
        }

        /// <summary>
        /// Maps a match record into a header. Each optional feed value becomes null unless its
        /// specified flag is set. Paired values become HomeAway with each side decided on its own;
        /// for example, cornershome specified as 3 with cornersaway unspecified gives Corners (3,
        /// null).
        /// </summary>
        internal MatchHeader BuildMatchHeader(DalvemexLiveOddsMatch match)
        {
            var header = new MatchHeader
                {
                    Active = match.active != 0,
                    AutoTraded = match.autotradedSpecified ? match.autotraded : (bool?) null,
                    Batter = new HomeAway<int?>(match.homebatterSpecified ? match.homebatter : (int?) null, match.awaybatterSpecified ? match.awaybatter : (int?) null),
                    Balls = match.ballsSpecified ? match.balls : (int?) null,
                    Bases = match.bases,
                    BetStatus = match.betstatusSpecified ? CommonUtils.ConvertEnumByName<DalvemexLiveOddsMatchBetstatus, EventBetStatus>(match.betstatus) : (EventBetStatus?) null,
                    Booked = match.bookedSpecified ? match.booked : (bool?) null,
                    ClearedScore = match.clearedscore,
                    ClockStopped = match.clock_stoppedSpecified ? match.clock_stopped : (bool?) null,
                    Corners = new HomeAway<int?>(match.cornershomeSpecified ? match.cornershome : (int?) null, match.cornersawaySpecified ? match.cornersaway : (int?) null),
                    EarlyBetStatus = match.earlybetstatusSpecified ? CommonUtils.ConvertEnumByName<DalvemexLiveOddsMatchEarlybetstatus, OddsMatchEarlyBetStatus>(match.earlybetstatus) : (OddsMatchEarlyBetStatus?) null,
                    GameScore = match.gamescore,
                    Id = match.matchid,
                    MatchTime = match.matchtimeSpecified ? match.matchtime : (long?) null,
                    MatchTimeExtended = match.matchtime_extended,
                    LegScore = match.legscore,
                    Throw = match.throwSpecified ? match.@throw : (int?) null,
                    Visit = match.visitSpecified ? match.visit : (int?) null,
                    RemainingReds = match.remaining_redsSpecified ? match.remaining_reds : (int?)null,
                    BetStopReason = match.betstopreasonidSpecified ? new BetStopReason(match.betstopreason, match.betstopreasonid) : null,
                    Msgnr = match.msgnrSpecified ? match.msgnr : (long?) null,
                    Outs = match.outsSpecified ? match.outs : (int?) null,
                    Position = match.positionSpecified ? match.position : (int?) null,
                    RedCards = new HomeAway<int?>(match.redcardshomeSpecified ? match.redcardshome : (int?) null, match.redcardsawaySpecified ? match.redcardsaway : (int?) null),
                    RemainingTime = match.remaining_time,
                    RemainingTimeInPeriod = match.remaining_time_in_period,
                    Score = match.score,
                    Server = match.serverSpecified ? match.server : (int?) null,
                    SourceId = match.sourceid,
                    Status = CommonUtils.ConvertEnumByName<DalvemexLiveOddsMatchStatus, EventStatus>(match.status),
                    StatusId = match.statusidSpecified ? match.statusid : (int?) null,
                    Strikes = match.strikesSpecified ? match.strikes : (int?) null,
                    Suspend = new HomeAway<int?>(match.suspendHomeSpecified ? match.suspendHome : (int?) null, match.suspendAwaySpecified ? match.suspendAway : (int?) null),
                    TieBreak = match.tiebreakSpecified ? match.tiebreak : (bool?) null,
                    Try = match.trySpecified ? match.@try : (int?) null,
                    Yards = match.yardsSpecified ? match.yards : (int?) null,
                    YellowCards = new HomeAway<int?>(match.yellowcardshomeSpecified ? match.yellowcardshome : (int?) null, match.yellowcardsawaySpecified ? match.yellowcardsaway : (int?) null),
                    YellowRedCards = new HomeAway<int?>(match.yellowredcardshomeSpecified ? match.yellowredcardshome : (int?) null, match.yellowredcardsawaySpecified ? match.yellowredcardsaway : (int?) null),
                    Expedite = match.expediteSpecified ? match.expedite != 0 : (bool?)null,
                     Delivery = null,
                    RemainingBowls = new HomeAway<int?>(match.remaining_bowls_homeSpecified ? match.remaining_bowls_home : (int?)null, match.remaining_bowls_awaySpecified ? match.remaining_bowls_away : (int?)null),
                    CurrentEnd = match.current_endSpecified ? match.current_end :(int?)null,
                    Innings = match.inningsSpecified ? match.innings : (int?)null,
                    Over = match.overSpecified ? match.over : (int?)null,
                };

            // Delivery starts out null in the initializer and is assigned only when
            // deliverySpecified is set.
            if (match.deliverySpecified)
                header.Delivery = match.delivery as int?;

            // PenaltyRuns and Dismissals are built when either side is flagged. Both sides then
            // take their raw values whether or not their own flags are set.
            if (match.penalty_runs_awaySpecified || match.penalty_runs_homeSpecified)
                header.PenaltyRuns = new HomeAway<int?>(match.penalty_runs_home, match.penalty_runs_away);

            if (match.dismissals_awaySpecified || match.dismissals_homeSpecified)
                header.Dismissals = new HomeAway<int?>(match.dismissals_home, match.dismissals_away);

            if (match.current_ct_teamSpecified)
            {
                // A current_ct_team of 1 maps to HOME and 2 maps to AWAY. Any other value, or an
                // unspecified one, leaves CurrentCtTeam unassigned.
                if (match.current_ct_team == 2)
                    header.CurrentCtTeam = Team.AWAY;
                else if (match.current_ct_team == 1)
                    header.CurrentCtTeam = Team.HOME;
            }

            if (match.possessionSpecified)
            {
                // Possession 0 maps to NONE, 1 to HOME, 2 to AWAY, and any other specified value
                // to UNDEFINED. When possession is not specified, the property is not assigned.
                switch (match.possession)
                {
                    case 0:
                        header.Possession = Team.NONE;
                        break;
                    case 1:
                        header.Possession = Team.HOME;
                        break;
                    case 2:
                        header.Possession = Team.AWAY;
                        break;
                    default:
                        header.Possession = Team.UNDEFINED;
                        break;
                }
            }

            // Messages are copied into a new array, so the header does not share the feed object's
            // array.
            if (match.Message != null)
            {
                header.Message = new string[match.Message.Length];
                match.Message.CopyTo(header.Message, 0);
            }

            if (match.setscores != null)
            {
                // The combined setscores text is split on " - " and each piece trimmed. For
                // example, "6:4 - 3:6" gives ["6:4", "3:6"]. Empty pieces are kept because
                // StringSplitOptions.None is used.
                var setscores = match.setscores.Split(new[] {" - "}, StringSplitOptions.None);
                header.SetScores = setscores.Select(score => score.Trim()).ToArray();
            }
            else
            {
                // Without a combined text, the thirty-five numbered set score fields are collected
                // in order.
                header.SetScores = new[]
                    {
                        match.setscore1,
                        match.setscore2,
                        match.setscore3,
                        match.setscore4,
                        match.setscore5,
                        match.setscore6,
                        match.setscore7,
                        match.setscore8,
                        match.setscore9,
                        match.setscore10,
                        match.setscore11,
                        match.setscore12,
                        match.setscore13,
                        match.setscore14,
                        match.setscore15,
                        match.setscore16,
                        match.setscore17,
                        match.setscore18,
                        match.setscore19,
                        match.setscore20,
                        match.setscore21,
                        match.setscore22,
                        match.setscore23,
                        match.setscore24,
                        match.setscore25,
                        match.setscore26,
                        match.setscore27,
                        match.setscore28,
                        match.setscore29,
                        match.setscore30,
                        match.setscore31,
                        match.setscore32,
                        match.setscore33,
                        match.setscore34,
                        match.setscore35
                    };
                // Null or empty entries are then dropped with order kept. For example, setscore1
                // "6:4" and setscore3 "7:5" with setscore2 empty give ["6:4", "7:5"], so array
                // positions no longer match set numbers.
                header.SetScores = header.SetScores.Where(x => !string.IsNullOrEmpty(x)).ToArray();
            }

            return header;
        }

        /// <summary>
        /// Builds match details from the meta record. Each optional part is null-checked.
        /// ExtraInfo, TvChannels, StreamingChannels and CoverageInfo always end up as lists,
        /// possibly empty. The competitor lists stay unset when absent or empty.
        /// </summary>
        internal MatchInfo BuildMatchInfo(DalvemexLiveOddsMatchMatchInfo match_info)
        {
            var output = new MatchInfo();

            if (match_info.AwayTeam != null)
                output.AwayTeam = new IdNameTuple(match_info.AwayTeam.id, match_info.AwayTeam.Value, match_info.AwayTeam.uniqueid, true, match_info.AwayTeam.uniqueidSpecified);
            if (match_info.AwayCompetitors != null && match_info.AwayCompetitors.Any())
                output.AwayCompetitors = match_info.AwayCompetitors.Select(record => new IdNameTuple(record.id, record.Value, record.uniqueid, true, record.uniqueidSpecified)).ToList();
            if (match_info.Category != null)
                output.Category = new IdNameTuple(match_info.Category.id, match_info.Category.Value, true);
            // DateOfMatch has no specified flag and is always converted as a UTC timestamp.
            output.DateOfMatch = CommonUtils.FromTimestamp(match_info.DateOfMatch, DateTimeKind.Utc);
            if (match_info.ExtraInfo != null && match_info.ExtraInfo.Items != null)
            {
                output.ExtraInfo = new List<ExtraMatchInfo>(match_info.ExtraInfo.Items.Length);
                foreach (var item in match_info.ExtraInfo.Items)
                    output.ExtraInfo.Add(new ExtraMatchInfo {Type = item.type, Value = item.Value});
            }
            else
            {
                output.ExtraInfo = new List<ExtraMatchInfo>(0);
            }
            if (match_info.HomeTeam != null)
                output.HomeTeam = new IdNameTuple(match_info.HomeTeam.id, match_info.HomeTeam.Value, match_info.HomeTeam.uniqueid, true, match_info.HomeTeam.uniqueidSpecified);
            if (match_info.HomeCompetitors != null && match_info.HomeCompetitors.Any())
                output.HomeCompetitors = match_info.HomeCompetitors.Select(record => new IdNameTuple(record.id, record.Value, record.uniqueid, true, record.uniqueidSpecified)).ToList();
            if (match_info.Round != null)
                output.Round = new IdNameTuple(match_info.Round.id, match_info.Round.Value, match_info.Round.uniqueid, true, match_info.Round.uniqueidSpecified);
            if (match_info.Sport != null)
                output.Sport = new IdNameTuple(match_info.Sport.id, match_info.Sport.Value, true);
            if (match_info.Tournament != null)
                output.Tournament = new IdNameTuple(match_info.Tournament.id, match_info.Tournament.Value, true);
            if (match_info.TvChannels != null && match_info.TvChannels.Items != null)
            {
                output.TvChannels = new List<string>(match_info.TvChannels.Items.Length);
                output.TvChannels.AddRange(match_info.TvChannels.Items);
            }
            else
            {
                output.TvChannels = new List<string>(0);
            }
            output.StreamingChannels = new List<IdNameTuple>();
            if (match_info.Streaming != null && match_info.Streaming.Items != null)
            {
                foreach (var item in match_info.Streaming.Items)
                    output.StreamingChannels.Add(new IdNameTuple(item.id, item.Value, true));
            }
            // CoveredFrom defaults to NA. It is replaced only when CoverageInfo has a non-null
            // Type list and CoveredFromSpecified is set, so a CoveredFrom value sent without Type
            // stays NA.
            output.CoveredFrom = CoveredFromType.NA;
            output.CoverageInfo = new List<IdNameTuple>();
            if(match_info.CoverageInfo != null && match_info.CoverageInfo.Type != null)
            {
                foreach (var coverageType in match_info.CoverageInfo.Type)
                    output.CoverageInfo.Add(new IdNameTuple(coverageType.id, coverageType.Value, true));
                if (match_info.CoverageInfo.CoveredFromSpecified)
                    output.CoveredFrom = CommonUtils.ConvertEnumByName<DalvemexLiveOddsMatchMatchInfoCoverageInfoCoveredFrom, CoveredFromType>(match_info.CoverageInfo.CoveredFrom);
            }

            // BetPal is created whenever the record has one. Its Type is set only when the inner
            // item is present; otherwise the BetPal is left with no Type.
            var betPal = match_info.BetPal;
            if (betPal != null)
            {
                output.BetPal = new LiveOdds.BetPal();
                var item = betPal.Item;
                if (item != null)
                {
                    output.BetPal.Type = new IdNameTuple(item.id, item.Value, true);
                }
            }

            return output;
        }

        /// <summary>
        /// Maps one score record. Id and PlayerId are assigned only when specified, and the
        /// home/away values are kept as doubles.
        /// </summary>
        internal ScoreEntry BuildScoreEntry(DalvemexLiveOddsMatchScore score)
        {
            var output = new ScoreEntry();

            if (score.idSpecified)
                output.Id = score.id;
            output.AffectedPlayer = score.player;
            if (score.playeridSpecified)
                output.PlayerId = score.playerid;

            // An unspecified scoring team maps to NONE. Away maps to AWAY, and any other specified
            // value maps to HOME.
            output.AffectedTeam = !score.scoringteamSpecified ? Team.NONE : score.scoringteam == DalvemexLiveOddsMatchScoreScoringteam.away ? Team.AWAY : Team.HOME;
            output.Cancelled = score.canceled;
            output.Time = score.time;
            output.Type = CommonUtils.ConvertEnumByName<DalvemexLiveOddsMatchScoreType, OddsScoreType>(score.type);
            output.Score = new HomeAway<double>(score.home, score.away);

            return output;
        }

        /// <summary>
        /// Copies the message-level fields shared by every entity. The optional ones are assigned
        /// only when their specified flags are set, and enums are converted by member name.
        /// </summary>
        internal void FillOddsEntityBase(OddsEntityBase entity, DalvemexLiveOdds input)
        {
            entity.Timestamp = CommonUtils.FromTimestamp(input.timestamp, DateTimeKind.Utc);
            if (input.virtualgameidSpecified)
                entity.VirtualGameId = input.virtualgameid;
            entity.ServerVersion = input.serverversion;
            // Messages is never null: it becomes an empty array when the input has no messages,
            // and otherwise a copy of them.
            entity.Messages = new string[input.Message?.Length ?? 0];
            input.Message?.CopyTo(entity.Messages, 0);
            entity.Status = CommonUtils.ConvertEnumByName<DalvemexLiveOddsStatus, OddsStatus>(input.status);
            if (input.timeSpecified)
                entity.Time = input.time;
            if (input.replytypeSpecified)
                entity.ReplyType = CommonUtils.ConvertEnumByName<DalvemexLiveOddsReplytype, OddsReplyType>(input.replytype);
            if (input.replynrSpecified)
                entity.ReplyNr = input.replynr;
            if (input.typeSpecified)
                entity.ServerType = CommonUtils.ConvertEnumByName<DalvemexLiveOddsType, OddsServerType>(input.type);
            // Msgnr is copied to the entity only for a single-match message whose match has msgnr
            // specified. Multi-match messages leave it to the individual headers.
            if(input.Match != null && input.Match.Length == 1 && input.Match[0].msgnrSpecified)
                entity.Msgnr = input.Match[0].msgnr;
        }

        /// <summary>
        /// Enforces the one-match rule for every header-based builder. It throws before any field
        /// of the entity is touched.
        /// </summary>
        internal void FillSingleHeaderEvent(SingleHeaderEvent entity, DalvemexLiveOdds input)
        {
            if (input.Match == null || input.Match.Length != 1)
                throw new ArgumentException("DalvemexLiveOdds.Match should be the size of 1");

            FillOddsEntityBase(entity, input);
            entity.EventHeader = BuildMatchHeader(input.Match[0]);
            // The entity's event id is taken from the built header's Id, which is the feed's
            // matchid.
            entity.m_event_id = entity.EventHeader.Id;
        }

        internal void FillSingleHeaderWithOddsEvent(SingleHeaderWithOddsEvent entity, DalvemexLiveOdds input)
        {
            // This must run first: it throws unless Match has exactly one entry, which guarantees
            // that Match[0] exists on the following lines.
            FillSingleHeaderEvent(entity, input);

            // Odds is always a list. It is empty when the match carries no odds, and each entry is
            // built by BuildEventOdds in feed order.
            entity.Odds = new List<EventOdds>();
            var oddsInput = input.Match[0].Odds;
            if (oddsInput != null)
            {
                foreach (var odds in oddsInput)
                    entity.Odds.Add(BuildEventOdds(odds));
            }
        }

        /// <summary>
        /// Adds per-language names to the match info tuples. A section is applied only when its id
        /// equals the id already stored; sections with mismatched ids are ignored and do not throw.
        /// </summary>
        internal void TranslateMatchInfo(MatchInfo meta_info, DalvemexLiveOddsMatchTranslation trans)
        {
            if (trans.AwayTeam != null)
            {
                if (trans.AwayTeam.id == meta_info.AwayTeam.Id)
                {
                    foreach (var name in trans.AwayTeam.Name)
                        meta_info.AwayTeam.Name.AddTranslation(name.lang, name.Value);
                }
            }
            if (trans.Category != null)
            {
                if (trans.Category.id == meta_info.Category.Id)
                {
                    foreach (var name in trans.Category.Name)
                        meta_info.Category.Name.AddTranslation(name.lang, name.Value);
                }
            }
            if (trans.HomeTeam != null)
            {
                if (trans.HomeTeam.id == meta_info.HomeTeam.Id)
                {
                    foreach (var name in trans.HomeTeam.Name)
                        meta_info.HomeTeam.Name.AddTranslation(name.lang, name.Value);
                }
            }
            if (trans.Round != null)
            {
                // Round is the only section given a fallback. When the match info has no round, a
                // tuple is created with the translation's id and placeholder text, so the id check
                // passes and the translations have a target.
                if (meta_info.Round == null)
                    meta_info.Round = new IdNameTuple(trans.Round.id, "Was not specified", true);

                if (trans.Round.id == meta_info.Round.Id)
                {
                    foreach (var name in trans.Round.Name)
                        meta_info.Round.Name.AddTranslation(name.lang, name.Value);
                }
            }
            if (trans.Sport != null)
            {
                if (trans.Sport.id == meta_info.Sport.Id)
                {
                    foreach (var name in trans.Sport.Name)
                        meta_info.Sport.Name.AddTranslation(name.lang, name.Value);
                }
            }
            if (trans.Tournament != null)
            {
                if (trans.Tournament.id == meta_info.Tournament.Id)
                {
                    foreach (var name in trans.Tournament.Name)
                        meta_info.Tournament.Name.AddTranslation(name.lang, name.Value);
                }
            }
        }
    }
}
