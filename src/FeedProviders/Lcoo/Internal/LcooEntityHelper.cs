/*
 * Converts deserialized LCoO protocol objects from the Incoming namespace into the SDK's entity
 * objects, with one static Build method per source type. Top-level builders such as
 * BuildMatchEntity, BuildOutrightEntity and BuildThreeBallEntity call BuildFixtureEntity and the
 * odds, result and text builders. These in turn descend into player, text and score builders, so
 * data flows from a message root down to leaf values like TextEntity. Most builders return null
 * for a null input, while BuildCardEntity, BuildGoalEntity and BuildPlayersEntity throw
 * ArgumentException instead. Date strings are converted by CommonUtils.StringToDateTime with the
 * shared static FixtureTimeZone, except where BuildTimestamp finds a zone on the timestamp itself,
 * so that property should be set before date-bearing objects are built.
 */
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.Common;
using Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming;
using System;
using System.Collections.Generic;

namespace Renlavan.SDK.FeedProviders.Lcoo.Internal
{
    /// <summary>
    /// Holds no instance state: every member is static. FixtureTimeZone is the only value that
    /// persists between calls, and it is read by the date conversions in BuildDateInfoEntity,
    /// BuildEventInfoEntity and BuildTvChannelEntity, and as a fallback in BuildTimestamp.
    /// </summary>
    public class LcooEntityHelper
    {
        /// <summary>
        /// Everytime LCoO sends a timestamp, Renlavan recommends this timestamp to be translated according to the
        ///  user's timezone as they will display the content in the users' timezone. LCoO will decide if there is no timezone 
        /// attached to the timestamp. There may of course be events and tournaments which are attached to a specific location and
        ///  therefore the "local" time is of the utmost interest.
        /// </summary>
        /// <returns>The fixture time zone.</returns>
        public static string FixtureTimeZone
        {
            // Static, so one value serves every caller in the process, and changing it between two
            // builds changes how the dates in the second build are interpreted. It is read at each
            // conversion rather than captured, so the value current when a Build call runs is the
            // one applied.
            get; set;
        }

        public static AggregateScoreEntity BuildAggregateScoreEntity(AggregateScore aggregate_score)
        {
            // A null input yields null, not an empty entity. BuildFixtureEntity passes only the
            // first element of the fixture's AggregateScore array here.
            if (aggregate_score == null)
                return null;
            AggregateScoreEntity entity = new AggregateScoreEntity();

            // Value and winner are copied unchanged; no parsing or validation happens in this
            // builder.
            entity.Value = aggregate_score.Value;
            entity.Winner = aggregate_score.winner;

            return entity;
        }

        /// <summary>
        /// Builds a List of Renlavan.SDK.FeedProviders.LCoO.Entities.BetEntity from Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.MatchOdds
        /// </summary>
        public static List<BetEntity> BuildBetEntities(MatchOdds odds)
        {
            // Both a null MatchOdds and one with no Bet array yield null, so a match without odds
            // gets Odds set to null rather than to an empty list. The list is presized to the
            // array length and keeps its order, and a null element becomes a null entry because
            // BuildBetEntity(Bet) returns null for it.
            if (odds == null || odds.Bet == null)
                return null;
            List<BetEntity> bet_entities = new List<BetEntity>(odds.Bet.Length);
            foreach (Bet bet in odds.Bet)
                bet_entities.Add(BuildBetEntity(bet));
            return bet_entities;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.BetEntity from Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.OutrightOdds
        /// </summary>
        public static BetEntity BuildBetEntity(OutrightOdds odd)
        {
            if (odd == null)
                return null;
            // OutrightOdds and Bet share the same mapping: the odds array goes through
            // BuildOddsEntities, which yields null when the array is null, and OddsType is copied
            // as is.
            BetEntity bet_entity = new BetEntity();
            bet_entity.Odds = BuildOddsEntities(odd.Odds);
            bet_entity.OddsType = odd.OddsType;
            return bet_entity;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.BetEntity from Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Bet
        /// </summary>
        public static BetEntity BuildBetEntity(Bet bet)
        {
            if (bet == null)
                return null;
            // Same mapping as the OutrightOdds overload. BuildMatchEntity and BuildThreeBallEntity
            // reach this overload through BuildBetEntities, while BuildOutrightEntity uses the
            // other one directly.
            BetEntity bet_entity = new BetEntity();
            bet_entity.Odds = BuildOddsEntities(bet.Odds);
            bet_entity.OddsType = bet.OddsType;
            return bet_entity;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.BetfairIdEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.BetfairIDs
        /// </summary>
        public static BetfairIdEntity BuildBetfairIdEntity(BetfairIDs betfair)
        {
            if (betfair == null)
                return null;
            // All four Betfair ids are copied as they are. BuildMatchEntity calls this builder
            // without its own null check and relies on the null return above.
            return new BetfairIdEntity()
            {
                EventId = betfair.EventID,
                Runner1 = betfair.Runner1,
                Runner2 = betfair.Runner2,
                SportId = betfair.SportID
            };
        }

        /// <summary>
        /// Builds a List of Renlavan.SDK.FeedProviders.LCoO.Entities.BetResultEntity from
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.BetResultW[]
        /// </summary>
        public static List<BetResultEntity> BuildBetResultEntities(BetResultW[] bet_results)
        {
            // A null array yields null and an empty array yields an empty list. Null elements
            // become null entries, so positions stay aligned with the input array.
            if (bet_results == null)
                return null;
            List<BetResultEntity> entity_list = new List<BetResultEntity>(bet_results.Length);
            foreach (BetResultW br in bet_results)
                entity_list.Add(BuildBetResultEntity(br));
            return entity_list;
        }

        /// <summary>
        /// Builds BetResultEntity from Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.BetResultW
        /// </summary>
        public static BetResultEntity BuildBetResultEntity(BetResultW input)
        {
            if (input == null)
                return null;
            BetResultEntity _dest_object = new BetResultEntity();

            _dest_object.OddsType = input.OddsType;
            _dest_object.TeamId = input.TeamId;
            // Status maps to a boolean only when present. Exactly "W", compared case-sensitively,
            // gives true; any other string, such as "L" or "w", gives false; and a null Status
            // leaves the entity's Status at its default.
            string status_str = input.Status;
            if (status_str != null)
                _dest_object.Status = status_str.Equals("W");
            // OutCome, OutComeId and the remaining fields are copied without conversion, only
            // renamed where the entity uses different casing.
            _dest_object.Outcome = input.OutCome;
            _dest_object.OutcomeId = input.OutComeId;
            _dest_object.PlayerId = input.PlayerId;
            _dest_object.Reason = input.Reason;
            _dest_object.SpecialBetValue = input.SpecialBetValue;
            _dest_object.VoidFactor = input.VoidFactor;
            return _dest_object;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.CardEntity from
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.CardsCard
        /// </summary>
        public static CardEntity BuildCardEntity(CardsCard card)
        {
            // Unlike most builders here, a null card throws ArgumentException. Because
            // BuildCardsEntity loops over every array element, one null card in the feed aborts
            // the whole Cards conversion.
            if (card == null)
                throw new ArgumentException("CardsCard should not be null");
            CardEntity entity = new CardEntity();
            entity.Id = card.Id;
            Player player = card.Player;
            // Player is optional. When present it goes through the private BuildPlayer, which does
            // not check for null itself, so this check keeps a missing player from throwing.
            if (player != null)
                entity.Player = BuildPlayer(player);
            // The card type string is matched against CardType member names by
            // CommonUtils.ConvertEnumByName. A null Type leaves the entity's Type at its default.
            if (card.Type != null)
                entity.Type = CommonUtils.ConvertEnumByName<CardType>(card.Type);
            entity.Time = card.Time;
            return entity;
        }

        /// <summary>
        /// BUilds a new Renlavan.SDK.FeedProviders.LCoO.Entities.CardsEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Cards
        /// </summary>
        public static CardsEntity BuildCardsEntity(Cards cards)
        {
            if (cards == null)
                return null;
            CardsEntity entity = new CardsEntity();
            // Doubtful passes through Convert.ToInt32 before IntegerToBoolean, so the feed value
            // must be convertible to an integer; a value that Convert.ToInt32 cannot handle
            // throws.
            if (cards.Doubtful != null)
                entity.Doubtful = CommonUtils.IntegerToBoolean(Convert.ToInt32(cards.Doubtful));
            // Cards stays unset when the Card array is null; otherwise the list mirrors the array
            // in order, one CardEntity per element.
            if (cards.Card != null)
            {
                List<CardEntity> card_list = new List<CardEntity>(cards.Card.Length);
                foreach (CardsCard card in cards.Card)
                    card_list.Add(BuildCardEntity(card));
                entity.Cards = card_list;
            }
            return entity;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.CategoryEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Category
        /// </summary>
        public static CategoryEntity BuildCategoryEntity(Category category)
        {
            // A category whose DalvemexCategoryID is 0 is treated as absent and yields null, the
            // same as a null category.
            if (category == null || category.DalvemexCategoryID == 0)
                return null;
            CategoryEntity entity = new CategoryEntity();
            // Texts is optional: without it the entity leaves Texts unset, while Id and the ISO
            // fields are still filled.
            if (category.Texts != null)
                entity.Texts = BuildTexts(category.Texts.Text);
            entity.Id = category.DalvemexCategoryID;
            entity.IsoId = category.IsoID;
            entity.IsoName = category.IsoName;
            return entity;
        }

        /// <summary>
        /// Builds a List of Renlavan.SDK.FeedProviders.LCoO.Entities.CommentEntity from
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Comment[]
        /// </summary>
        public static List<CommentEntity> BuildCommentEntities(Comment[] comments)
        {
            // A null array gives null. BuildCommentEntity returns null for comments without Items,
            // so such elements appear as null entries in the list.
            if (comments == null)
                return null;
            List<CommentEntity> entity_list = new List<CommentEntity>(comments.Length);
            foreach (Comment comment in comments)
                entity_list.Add(BuildCommentEntity(comment));
            return entity_list;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.CommentEntity from
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Comment
        /// </summary>
        public static CommentEntity BuildCommentEntity(Comment comment)
        {
            if (comment == null)
                return null;
            CommentEntity entity = new CommentEntity();
            // Comment content arrives as an untyped Items array. A null Items array makes the
            // whole comment null, even when its Language is set.
            if (comment.Items == null)
                return null;
            // Each item is either a Texts block or a plain string, and if several of the same kind
            // appear, the last one wins; items of any other type are ignored. Example: Items =
            // {Texts block, "score corrected"} gives Texts from the block and Value "score
            // corrected".
            foreach (var item in comment.Items)
            {
                if (item is Texts)
                    entity.Texts = BuildTexts(((Texts)item).Text);
                else if (item is string)
                    entity.Value = item.ToString();
            }
            entity.Language = comment.Language;
            return entity;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.CompetitorsEntity from
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Competitors
        /// </summary>
        public static CompetitorsEntity BuildCompetitorsEntity(Competitors competitors)
        {
            if (competitors == null)
                return null;
            CompetitorsEntity entity = new CompetitorsEntity();
            // Players are collected in slot order 1 to 4, and a slot is skipped when its builder
            // returns null (missing player or no Items). Order on each entity keeps the slot
            // number, so with Player1 absent and Player2 present the list holds one entity whose
            // Order is 2.
            List<PlayerEntity> players = new List<PlayerEntity>();
            PlayerEntity one = BuildPlayer1Entity(competitors.Player1);
            if (one != null)
                players.Add(one);
            PlayerEntity two = BuildPlayer2Entity(competitors.Player2);
            if (two != null)
                players.Add(two);
            PlayerEntity three = BuildPlayer3Entity(competitors.Player3);
            if (three != null)
                players.Add(three);
            PlayerEntity four = BuildPlayer4Entity(competitors.Player4);
            if (four != null)
                players.Add(four);
            entity.Players = players;
            // Competitor-level texts go through BuildTextsList, which gives null when the Texts
            // array is null.
            entity.Texts = BuildTextsList(competitors.Texts);
            return entity;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.CoordinatesEntity from
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Coordinates
        /// </summary>
        public static CoordinatesEntity BuildCoordinatesEntity(Coordinates coordinates)
        {
            if (coordinates == null)
                return null;
            // Latitude and Longitude are copied as they are, without range checks.
            return new CoordinatesEntity() { Latitude = coordinates.Latitude, Longitude = coordinates.Longitude };
        }

        /// <summary>
        /// Builds DateInfoEntity from Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.DateInfo
        /// apply fixture time zone
        /// </summary>
        public static DateInfoEntity BuildDateInfoEntity(DateInfo date_info)
        {
            if (date_info == null)
                return null;
            DateInfoEntity entity = new DateInfoEntity();
            if (date_info.Comment != null)
                entity.Comment = BuildCommentEntities(date_info.Comment);
            // Each date string is converted with the current FixtureTimeZone. A null string leaves
            // the matching property at its default and StringToDateTime is not called.
            if (date_info.ConfirmedMatchStart != null)
                entity.ConfirmedMatchStart = CommonUtils.StringToDateTime(date_info.ConfirmedMatchStart, FixtureTimeZone);
            // BuildInfo handles a null Info itself, so Info needs no guard here, unlike the other
            // fields.
            entity.Info = BuildInfo(date_info.Info);
            if (date_info.MatchDate != null)
                entity.MatchDate = CommonUtils.StringToDateTime(date_info.MatchDate, FixtureTimeZone);
            return entity;
        }

        /// <summary>
        /// Builds an 
        /// Renlavan.SDK.FeedProviders.LCoO.Entities.EventInfo
        /// From an 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.EventInfo
        /// apply fixture time zone
        /// </summary>
        public static EventInfoEntity BuildEventInfoEntity(EventInfo event_info)
        {
            if (event_info == null)
                return null;
            EventInfoEntity _dest_object = new EventInfoEntity();
            // Active is set only when Off is specified: Off 0 means active and any other value
            // switched off, as in BuildStatusInfo. If Off is unspecified, Active keeps its default.
            if (event_info.OffSpecified)
                _dest_object.Active = event_info.Off == 0;
            // Each Specified flag gates its value: TournamentId and NumberOfWinners are copied
            // only when their flag is true, so an unset field is not taken as 0.
            if (event_info.TournamentIdSpecified)
                _dest_object.TournamentId = event_info.TournamentId;
            // EventDate, EventStart and EventEndDate are converted independently with
            // FixtureTimeZone; any of them may be absent without affecting the others.
            if (event_info.EventDate != null)
                _dest_object.EventDate = CommonUtils.StringToDateTime(event_info.EventDate, FixtureTimeZone);
            if (event_info.EventStart != null)
                _dest_object.EventStart = CommonUtils.StringToDateTime(event_info.EventStart, FixtureTimeZone);
            if (event_info.EventEndDate != null)
                _dest_object.EventEndDate = CommonUtils.StringToDateTime(event_info.EventEndDate, FixtureTimeZone);

            // BuildEventName returns null when no name form is present, which leaves EventName
            // null.
            _dest_object.EventName = BuildEventName(event_info.EventName);

            if (event_info.NumberOfWinnersSpecified)
                _dest_object.NumberOfWinners = event_info.NumberOfWinners;
            return _dest_object;
        }

        /// <summary>
        /// Builds an 
        /// Renlavan.SDK.FeedProviders.LCoO.Entities.TextsEntity
        /// From an 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.EventName
        /// </summary>
        public static TextsEntity BuildEventName(EventName event_name)
        {
            if (event_name == null)
                return null;
            // The structured form, a Texts block holding Text elements, takes precedence; when it
            // is present, the plain string array is never read.
            if (event_name.Texts != null && event_name.Texts.Text != null)
            {
                TextsEntity texts_entity = new TextsEntity();
                texts_entity.Texts = new List<TextEntity>();
                foreach (Text text in event_name.Texts.Text)
                {
                    // Null Text elements are skipped, but a non-null Text with null Items still
                    // adds a null entry, because BuildTextEntity returns null for it.
                    if (text != null)
                        texts_entity.Texts.Add(BuildTextEntity(text));
                }

                return texts_entity;
            }

            // Fallback for names given only as plain strings: each string becomes a TextEntity
            // that holds just Value, with no language or id. Example: Text = {"Final"} yields one
            // TextEntity with Value "Final".
            if (event_name.Text != null)
            {
                TextsEntity texts_entity = new TextsEntity();
                texts_entity.Texts = new List<TextEntity>();

                foreach (string text in event_name.Text)
                {
                    TextEntity te = new TextEntity();
                    te.Value = text;
                    texts_entity.Texts.Add(te);
                }

                return texts_entity;

            }
            // With neither form present, the name is treated as absent.
            return null;
        }

        /// <summary>
        /// Build 
        /// Renlavan.SDK.FeedProviders.LCoO.Entities.FixtureEntity from
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Fixture
        /// </summary>
        public static FixtureEntity BuildFixtureEntity(Fixture fixture)
        {
            if (fixture == null)
                return null;
            FixtureEntity entity = new FixtureEntity();
            // Fixture children arrive as arrays, and for each single-valued field only the first
            // element is read, so a non-null array must hold at least one element and any further
            // elements are ignored. StreamingMatch is the only array converted in full.
            if (fixture.AggregateScore != null)
                entity.AggregateScore = BuildAggregateScoreEntity(fixture.AggregateScore[0]);
            if (fixture.AustrianDistrict != null)
                entity.AustrianDistrict = (long)fixture.AustrianDistrict[0];
            if (fixture.AAMS_CalendarID != null)
                entity.AamsCalendarId = fixture.AAMS_CalendarID[0];
            if (fixture.Competitors != null)
                entity.Competitors = BuildCompetitorsEntity(fixture.Competitors[0]);
            if (fixture.DateInfo != null)
                entity.DateInfo = BuildDateInfoEntity(fixture.DateInfo[0]);
            if (fixture.EventInfo != null)
                entity.EventInfo = BuildEventInfoEntity(fixture.EventInfo[0]);
            // HasStatistics holds its number as text in Value. int.Parse turns, for example, "1"
            // into 1 before IntegerToBoolean, and a non-numeric or null Value throws.
            if (fixture.HasStatistics != null)
                entity.HasStatistics = CommonUtils.IntegerToBoolean(int.Parse(fixture.HasStatistics[0].Value));
            if (fixture.LiveMultiCast != null)
                entity.LiveMultiCast = CommonUtils.IntegerToBoolean(fixture.LiveMultiCast[0]);
            if (fixture.LiveScore != null)
                entity.LiveScore = CommonUtils.IntegerToBoolean(fixture.LiveScore[0]);
            if (fixture.NeutralGround != null)
                entity.NeutralGround = CommonUtils.IntegerToBoolean(fixture.NeutralGround[0]);
            if (fixture.NumberOfFrames != null)
                entity.NumberOfFrames = fixture.NumberOfFrames[0];
            if (fixture.NumberOfSets != null)
                entity.NumberOfSets = fixture.NumberOfSets[0];
            if (fixture.RoundInfo != null)
                entity.RoundInfo = BuildRoundInfoEntity(fixture.RoundInfo[0]);
            if (fixture.SeriesResult != null)
                entity.SeriesResult = BuildSeriesResultEntity(fixture.SeriesResult[0]);
            if (fixture.StreamingMatch != null)
            {
                // Every streaming entry is kept in input order. BuildStreamingMatch does not
                // accept null, so each element of this array must be non-null.
                List<StreamingMatch> streamingMatches = new List<StreamingMatch>();
                foreach (var stream in fixture.StreamingMatch)
                {
                    StreamingMatch streamingEntity = BuildStreamingMatch(stream);
                    streamingMatches.Add(streamingEntity);
                }
                entity.StreamingMatch = streamingMatches;
            }
            if (fixture.Venue != null)
                entity.Venue = BuildVenueEntity(fixture.Venue[0]);
            // BuildStatusInfo and BuildPlayersEntity do not return null for a null input (the
            // first dereferences it, the second throws), so the first StatusInfo and Players
            // elements must be non-null.
            if (fixture.StatusInfo != null)
                entity.StatusInfo = BuildStatusInfo(fixture.StatusInfo[0]);
            if (fixture.Players != null)
                entity.Players = BuildPlayersEntity(fixture.Players[0]);

            return entity;
        }

        /// <summary>
        /// Private helper used only by BuildFixtureEntity, and the input must be non-null. Disabled
        /// is set only when disabledSpecified is true, and then any nonzero value means disabled: 1
        /// or 2 give true, 0 gives false. Otherwise Disabled keeps its default.
        /// </summary>
        private static StreamingMatch BuildStreamingMatch(Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.StreamingMatch input)
        {
            StreamingMatch output = new StreamingMatch();
            output.Value = input.Value;
            if (input.disabledSpecified)
                output.Disabled = input.disabled != 0;

            return output;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.GoalEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.GoalsGoal
        /// </summary>
        public static GoalEntity BuildGoalEntity(GoalsGoal goal)
        {
            // A null goal throws rather than returning null, so BuildGoalsEntity fails on any null
            // element in its array.
            if (goal == null)
                throw new ArgumentException("Goals.Goal should not be null");
            GoalEntity entity = new GoalEntity() { Id = goal.Id };
            Player player = goal.Player;
            if (player != null)
                entity.Player = BuildPlayer(player);
            // Team1 is passed first and Team2 second, the same home-then-away order used by the
            // ScoringTeam mapping below and by BuildPitcherEntity; either count may be null.
            entity.Score = new HomeAway<Nullable<long>>(goal.Team1, goal.Team2);
            // ScoringTeam codes map 0 to NONE, 1 to HOME and 2 to AWAY. Any other number, for
            // example 3 or -1, becomes UNDEFINED instead of throwing.
            switch (goal.ScoringTeam)
            {
                case 0:
                    entity.ScoringTeam = Common.Team.NONE;
                    break;
                case 1:
                    entity.ScoringTeam = Common.Team.HOME;
                    break;
                case 2:
                    entity.ScoringTeam = Common.Team.AWAY;
                    break;
                default:
                    entity.ScoringTeam = Common.Team.UNDEFINED;
                    break;
            }

            entity.Time = goal.Time;
            entity.Type = goal.Type;
            return entity;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.GoalsEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Goals
        /// </summary>
        public static GoalsEntity BuildGoalsEntity(Goals goals)
        {
            if (goals == null)
                return null;
            GoalsEntity entity = new GoalsEntity();
            // Doubtful goes through the same Convert.ToInt32 and IntegerToBoolean path as in
            // BuildCardsEntity and BuildCornersEntity, with the same requirement that the value
            // convert to an integer.
            if (goals.Doubtful != null)
                entity.Doubtful = CommonUtils.IntegerToBoolean(Convert.ToInt32(goals.Doubtful));
            if (goals.Goal != null)
            {
                List<GoalEntity> goal_list = new List<GoalEntity>(goals.Goal.Length);
                foreach (GoalsGoal goal in goals.Goal)
                    goal_list.Add(BuildGoalEntity(goal));
                entity.Goals = goal_list;
            }
            return entity;
        }

        /// <summary>
        /// Builds Renlavan.SDK.Common.TypeValueTuple from
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Info
        /// </summary>
        public static TypeValueTuple BuildInfo(Info info)
        {
            if (info == null)
                return null;
            // The lowercase type member becomes TypeValueTuple.Type, and Value is copied as is.
            return new TypeValueTuple() { Type = info.type, Value = info.Value };
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.MatchEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Match
        /// </summary>
        public static MatchEntity  BuildMatchEntity(
            Match match,
            FeedType? feed_type,
            DateTime? message_time,
            SportEntity sport,
            CategoryEntity category,
            TournamentEntity tournament)
        {
            if (match == null)
                return null;
            // The entity combines the match's own data with the feed type, message time and the
            // sport, category and tournament entities supplied by the caller. These three context
            // entities are not built here, and they are stored as given, null included.
            MatchEntity entity = new MatchEntity();
            entity.FeedType = feed_type;
            // AAMS and Betdaq ids are read from their wrapper objects only when the wrapper
            // exists.
            if (match.AAMSIDs != null)
                entity.Aamsids = match.AAMSIDs.AAMSMatchId;

            if (match.BetdaqIDs != null)
                entity.BetdaqId = match.BetdaqIDs.MatchID;
            entity.BetfairId = BuildBetfairIdEntity(match.BetfairIDs);
            // BetResult is unwrapped to its W array before mapping, so a BetResult without results
            // yields null through BuildBetResultEntities.
            if (match.BetResult != null)
                entity.BetResults = BuildBetResultEntities(match.BetResult.W);
            if (match.Cards != null)
                entity.Cards = BuildCardsEntity(match.Cards);
            // This guard is required: BuildCornersEntity reads corners.Doubtful directly and would
            // throw on null.
            if (match.Corners != null)
                entity.Corners = BuildCornersEntity(match.Corners);
            // BuildFixtureEntity and the odds, pitcher, probability, result, rotation and TV
            // builders further down all accept null and return null, so those calls need no guard.
            entity.Fixture = BuildFixtureEntity(match.Fixture);
            if (match.Information != null)
            {
                // Information.Texts is copied into a list and back into an array before
                // BuildTextsList, so the result holds one TextsEntity per Texts block, in the same
                // order.
                List<Texts> texts_list = new List<Texts>();
                foreach (Texts texts in match.Information.Texts)
                    texts_list.Add(texts);
                entity.Information = BuildTextsList(texts_list.ToArray());
            }
            if (match.Goals != null)
                entity.Goals = BuildGoalsEntity(match.Goals);
            entity.MatchId = match.DalvemexMatchID;
            entity.MonitoringMatchId = match.MonitoringMatchID;
            entity.Odds = BuildBetEntities(match.MatchOdds);
            entity.Pitcher = BuildPitcherEntity(match.Pitcher);
            entity.Probabilities = BuildProbabilityEntities(match.Probabilities);
            entity.Result = BuildResultEntity(match.Result);
            entity.RotationNumber = BuildRotationNumber(match.RotationNumber);
            entity.TvChannels = BuildTvChannelEntities(match.TVChannelInfo);
            entity.MessageTime = message_time;
            entity.Sport = sport;
            entity.Category = category;
            entity.Tournament = tournament;

            // The four home and away team ids are copied only when their Specified flags are set
            // and stay unset otherwise.
            if (match.AwayTeamDalvemexMatchIDSpecified)
                entity.AwayTeamDalvemexMatchId = match.AwayTeamDalvemexMatchID;

            if (match.AwayTeamMonitoringMatchIDSpecified)
                entity.AwayTeamMonitoringMatchId = match.AwayTeamMonitoringMatchID;

            if (match.HomeTeamDalvemexMatchIDSpecified)
                entity.HomeTeamDalvemexMatchId = match.HomeTeamDalvemexMatchID;

            if (match.HomeTeamMonitoringMatchIDSpecified)
                entity.HomeTeamMonitoringMatchId = match.HomeTeamMonitoringMatchID;

            return entity;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.OddsEntity from
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Odds[]
        /// </summary>
        public static List<OddsEntity> BuildOddsEntities(Odds[] odds)
        {
            // A null array gives null, and elements map one to one, with null elements becoming
            // null entries.
            if (odds == null)
                return null;
            List<OddsEntity> odds_entities = new List<OddsEntity>(odds.Length);
            foreach (Odds o in odds)
                odds_entities.Add(BuildOddsEntity(o));
            return odds_entities;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.OddsEntity from
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Odds
        /// </summary>
        public static OddsEntity BuildOddsEntity(Odds odds)
        {
            if (odds == null)
                return null;
            OddsEntity entity = new OddsEntity();

            // Id is taken only when IDSpecified is true; the remaining fields are copied without
            // conversion.
            if (odds.IDSpecified)
                entity.Id = odds.ID;

            entity.Value = odds.Value;
            entity.OutCome = odds.OutCome;
            entity.OutcomeId = odds.OutComeId;
            entity.PlayerId = odds.PlayerId;
            entity.SpecialBetValue = odds.SpecialBetValue;
            entity.TeamId = odds.TeamId;
            return entity;
        }

        /// <summary>
        /// Builds a List of Renlavan.SDK.FeedProviders.LCoO.Entities.OddsProbabilityEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.P
        /// </summary>
        public static List<OddsProbabilityEntity> BuildOddsProbabilityEntities(List<P> p_list)
        {
            // Takes a List rather than an array because BuildProbabilityEntity first copies the P
            // array into a list. Null elements map to null entries.
            if (p_list == null)
                return null;
            List<OddsProbabilityEntity> odds_probabilities = new List<OddsProbabilityEntity>(p_list.Count);
            foreach (P p in p_list)
                odds_probabilities.Add(BuildOddsProbabilityEntity(p));
            return odds_probabilities;
        }

        /// <summary>
        /// Builds a Renlavan.SDK.FeedProviders.LCoO.Entities.OddsProbabilityEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.P
        /// </summary>
        public static OddsProbabilityEntity BuildOddsProbabilityEntity(P p)
        {
            if (p == null)
                return null;
            // Unlike BuildOddsEntity, ID is copied here without any Specified check.
            return new OddsProbabilityEntity()
            {
                Outcome = p.OutCome,
                OutcomeId = p.OutComeId,
                Id = p.ID,
                PlayerId = p.PlayerId,
                SpecialBetValue = p.SpecialBetValue,
                TeamId = p.TeamId,
                Value = p.Value
            };
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.OutrightEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Outright
        /// </summary>
        public static OutrightEntity BuildOutrightEntity(
            Outright outright,
            FeedType? feed_type,
            DateTime? message_time,
            SportEntity sport_entity,
            CategoryEntity category)
        {
            if (outright == null)
                return null;
            // As in BuildMatchEntity, sport and category come from the caller. There is no
            // tournament parameter, and the single OutrightOdds goes through BuildBetEntity
            // instead of a list of bets.
            OutrightEntity entity = new OutrightEntity();
            entity.FeedType = feed_type;
            entity.Fixture = BuildFixtureEntity(outright.Fixture);
            entity.Id = outright.DalvemexOutrightID;
            entity.Odds = BuildBetEntity(outright.OutrightOdds);
            // OutrightResult is unwrapped to its Result array, which BuildOutrightResultEntities
            // maps one to one.
            if (outright.OutrightResult != null)
                entity.Result = BuildOutrightResultEntities(outright.OutrightResult.Result);
            entity.StageId = outright.StageID;
            entity.MessageTime = message_time;
            entity.Sport = sport_entity;
            entity.Category = category;
            // AamsCalendarId is gated by its Specified flag, while AAMSOutrightIDs is gated by a
            // null check on its wrapper.
            if (outright.AAMS_CalendarIDSpecified)
                entity.AamsCalendarId = outright.AAMS_CalendarID;
            if (outright.AAMSOutrightIDs != null)
                entity.AAmsOutrightIDs = outright.AAMSOutrightIDs.AAMSOutrightId;

            return entity;
        }

        /// <summary>
        /// Builds a List of 
        /// Renlavan.SDK.FeedProviders.LCoO.Entities.OutrightResultEntity from
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.OutrightResultResult[]
        /// </summary>
        public static List<OutrightResultEntity> BuildOutrightResultEntities(OutrightResultResult[] results)
        {
            if (results == null)
                return null;
            List<OutrightResultEntity> entity_list = new List<OutrightResultEntity>(results.Length);
            foreach (OutrightResultResult result in results)
                entity_list.Add(BuildOutrightResultEntity(result));
            return entity_list;
        }

        /// <summary>
        /// Builds 
        /// Renlavan.SDK.FeedProviders.LCoO.Entities.OutrightResultEntity from
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.OutrightResultResult
        /// </summary>
        public static OutrightResultEntity BuildOutrightResultEntity(OutrightResultResult result)
        {
            if (result == null)
                return null;
            OutrightResultEntity entity = new OutrightResultEntity();
            entity.Value = result.Value;
            // DeadHeatFactor is set only when its flag is set; Value and ID are always copied.
            if (result.DeadHeatFactorSpecified)
                entity.DeadHeatFactor = result.DeadHeatFactor;
            entity.Id = result.ID;
            return entity;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Enttities.PitcherEntity
        /// from Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Pitcher
        /// </summary>
        /// <exception cref="System.ArgumentException">Thrown if Hand is not "R" or "L"</exception>
        public static HomeAway<PitcherEntity> BuildPitcherEntity(Pitcher pitcher)
        {
            if (pitcher == null)
                return null;
            // Home and away are handled the same way and independently, so the result can pair a
            // pitcher with null when only one side is given.
            Home home = pitcher.Home;
            PitcherEntity home_entity = null;
            if (home != null)
            {
                // Hand is classified by its first character, case-sensitively. A string starting
                // with "R" gives RIGHT and one starting with "L" gives LEFT; anything else, for
                // example "r", "S" or an empty string, gives NONE, which the next check turns into
                // an ArgumentException. A null Hand string throws from StartsWith.
                home_entity = new PitcherEntity()
                {
                    Hand = home.Hand.StartsWith("R", StringComparison.Ordinal) ?
                                   Hand.RIGHT :
                                   home.Hand.StartsWith("L", StringComparison.Ordinal) ?
                                   Hand.LEFT :
                                   Hand.NONE
                };
                if (home_entity.Hand == Hand.NONE)
                    throw new ArgumentException("Pitcher.Home.Hand");
                home_entity.Name = home.Value;
            }
            Away away = pitcher.Away;
            PitcherEntity away_entity = null;
            if (away != null)
            {
                // Same classification as the home side; the exception names the away side so the
                // failing side can be identified.
                away_entity = new PitcherEntity()
                {
                    Hand = away.Hand.StartsWith("R", StringComparison.Ordinal) ?
                                Hand.RIGHT :
                                away.Hand.StartsWith("L", StringComparison.Ordinal) ?
                                Hand.LEFT :
                                Hand.NONE
                };
                if (away_entity.Hand == Hand.NONE)
                    throw new ArgumentException("Pitcher.Away.Hand");
                away_entity.Name = away.Value;
            }
            // Returns a HomeAway even when both sides are null, as long as the Pitcher object
            // itself exists.
            return new HomeAway<PitcherEntity>(home_entity, away_entity);
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.PlayerEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Player1
        /// </summary>
        public static PlayerEntity BuildPlayer1Entity(Player1 player)
        {
            if (player == null)
                return null;
            // A player without Items yields null, and BuildCompetitorsEntity then leaves that slot
            // out.
            if (player.Items == null)
                return null;
            string value = null;
            List<Text> texts = new List<Text>();
            // Items mixes three kinds of content: Texts blocks are flattened into their Text
            // elements, single Text items are added directly, and a string is the plain name, with
            // the last string winning. Example: Items = {Texts with a BET and an en Text, "Player
            // A"} gives two texts and value "Player A".
            foreach (var item in player.Items)
            {
                if (item is Texts)
                {
                    foreach (Text text in ((Texts)item).Text)
                        texts.Add(text);
                }
                if (item is Text)
                    texts.Add((Text)item);
                if (item is string)
                    value = (string)item;
            }
            // SUPERID is passed only when SUPERIDSpecified is set and is null otherwise; ID is
            // passed unconditionally.
            PlayerEntity entity = BuildPlayerEntity(texts, value, player.SUPERIDSpecified ? new Nullable<int>(player.SUPERID) : null, player.ID);
            // Order records the slot, 1 for Player1, so positions stay distinguishable after
            // BuildCompetitorsEntity drops missing slots.
            entity.Order = 1;
            return entity;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.PlayerEntity from
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Player2
        /// </summary>
        public static PlayerEntity BuildPlayer2Entity(Player2 player)
        {
            if (player == null)
                return null;
            // Same collection as BuildPlayer1Entity; only the Order value differs.
            if (player.Items == null)
                return null;
            string value = null;
            List<Text> texts = new List<Text>();
            foreach (var item in player.Items)
            {
                if (item is Texts)
                {
                    foreach (Text text in ((Texts)item).Text)
                        texts.Add(text);
                }
                if (item is Text)
                    texts.Add((Text)item);

                if (item is string)
                    value = (string)item;
            }
            PlayerEntity entity = BuildPlayerEntity(texts, value, player.SUPERIDSpecified ? new Nullable<int>(player.SUPERID) : null, player.ID);
            // Order 2 marks the second competitor slot.
            entity.Order = 2;
            return entity;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.PlayerEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Player3
        /// </summary>
        public static PlayerEntity BuildPlayer3Entity(Player3 player)
        {
            if (player == null)
                return null;
            if (player.Items == null)
                return null;
            string value = null;
            List<Text> texts = new List<Text>();
            foreach (var item in player.Items)
            {
                if (item is Texts)
                {
                    foreach (Text text in ((Texts)item).Text)
                        texts.Add(text);
                }
                if (item is Text)
                    texts.Add((Text)item);

                if (item is string)
                    value = (string)item;
            }
            PlayerEntity entity = BuildPlayerEntity(texts, value, player.SUPERIDSpecified ? new Nullable<int>(player.SUPERID) : null, player.ID);
            // Order 3 marks the third competitor slot.
            entity.Order = 3;
            return entity;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.PlayerEntity from
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Player4
        /// </summary>
        public static PlayerEntity BuildPlayer4Entity(Player4 player)
        {
            if (player == null)
                return null;
            if (player.Items == null)
                return null;
            string value = null;
            List<Text> texts = new List<Text>();
            foreach (var item in player.Items)
            {
                if (item is Texts)
                {
                    foreach (Text text in ((Texts)item).Text)
                        texts.Add(text);
                }
                if (item is Text)
                    texts.Add((Text)item);

                if (item is string)
                    value = (string)item;
            }
            PlayerEntity entity = BuildPlayerEntity(texts, value, player.SUPERIDSpecified ? new Nullable<int>(player.SUPERID) : null, player.ID);
            // Order 4 marks the fourth competitor slot.
            entity.Order = 4;
            return entity;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.PlayerEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Text list, string, Nullable of int and int
        /// </summary>
        /// <exception cref="System.ArgumentException">Thrown if Text.Language is null</exception>
        public static PlayerEntity BuildPlayerEntity(List<Text> texts, string value, int? superid, int id)
        {
            PlayerEntity entity = new PlayerEntity();
            entity.Id = id;
            entity.SuperId = superid;
            // The plain value is used when there are no texts (a null or empty list).
            if ((texts == null || texts.Count == 0) && value != null)
                entity.Name = new LocalizedString(value);
            else if (texts != null)
            {
                // Finds the first Text whose language is "BET", compared after ToUpper so "bet"
                // also matches, and takes its last string item as bet_name, the base value of the
                // name. A Text with a null Language throws ArgumentException if it comes before
                // the BET entry.
                string bet_name = null;
                foreach (Text text in texts)
                {
                    if (text.Language == null)
                        throw new ArgumentException("bet language should be specified");
                    if (text.Language.ToUpper().Equals("BET"))
                    {
                        foreach (var item in text.Items)
                        {
                            if (item is string)
                                bet_name = (string)item;
                        }
                        break;
                    }
                }

                // Without a BET entry, Name stays unset even when texts is non-empty, and the
                // plain value is not used as a fallback. Example: texts [en "Team"] with value
                // "Team" leaves Name unset.
                if (bet_name != null)
                {
                    LocalizedString localized_string = new LocalizedString(bet_name);
                    // Every non-BET Text adds a translation under its own language, using its last
                    // string item or "" if it has none. Example: BET "Team A", de "Mannschaft A"
                    // and an fr Text with no string give base "Team A", translation de "Mannschaft
                    // A" and translation fr "".
                    foreach (Text text in texts)
                    {
                        string texty = "";
                        foreach (var item in text.Items)
                        {
                            if (item is string)
                                texty = (string)item;
                        }
                        if (!text.Language.ToUpper().Equals("BET"))
                            localized_string.AddTranslation(text.Language, texty);
                    }

                    entity.Name = localized_string;
                }
            }
            return entity;
        }

        /// <summary>
        /// Builds a List of Renlavan.SDK.FeedProviders.LCoO.Entities.ProbabilityEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Probabilities
        /// </summary>
        public static List<ProbabilityEntity> BuildProbabilityEntities(Probabilities probabilities)
        {
            // A null Probabilities or PR array gives null, and a PR element without P becomes a
            // null entry.
            if (probabilities == null || probabilities.PR == null)
                return null;
            List<ProbabilityEntity> probability_entities = new List<ProbabilityEntity>(probabilities.PR.Length);
            foreach (PR pr in probabilities.PR)
                probability_entities.Add(BuildProbabilityEntity(pr));
            return probability_entities;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.ProbablityEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.PR
        /// </summary>
        public static ProbabilityEntity BuildProbabilityEntity(PR probability)
        {
            if (probability == null || probability.P == null)
                return null;
            // P is copied into a list because BuildOddsProbabilityEntities takes a List; order is
            // preserved.
            List<P> ops = new List<P>();
            foreach (P p in probability.P)
                ops.Add(p);
            return new ProbabilityEntity() { OddsProbabilities = BuildOddsProbabilityEntities(ops), OddsType = probability.OddsType };
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.ResultEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Result
        /// </summary>
        public static ResultEntity BuildResultEntity(Result result)
        {
            if (result == null)
                return null;
            // Each part builder accepts null, so a Result with only some parts yields an entity
            // whose other parts are null.
            return new ResultEntity()
            {
                WinningOutcome = BuildWinningOutcomeEntity(result.W),
                ScoresInfo = BuildScoresInfoEntity(result.ScoreInfo),
                Comment = BuildCommentEntity(result.Comment)
            };
        }

        /// <summary>
        /// Build Renlavan.SDK.FeedProviders.Common.HomeAway{System.Nullable{long}} from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.RotationNumber
        /// </summary>
        public static HomeAway<Nullable<long>> BuildRotationNumber(RotationNumber rotation_number)
        {
            if (rotation_number == null)
                return null;
            // Home and Away are passed in that order, and either may be null inside the HomeAway.
            return new HomeAway<Nullable<long>>(rotation_number.Home, rotation_number.Away);
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.RoundInfoEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.RoundInfo
        /// </summary>
        public static RoundInfoEntity BuildRoundInfoEntity(RoundInfo round_info)
        {
            if (round_info == null)
                return null;
            RoundInfoEntity entity = new RoundInfoEntity();
            // Id is gated by IDSpecified and Cupround and Matchnr are copied as is. Round, when
            // present, goes through Convert.ToInt64, so a value it cannot convert throws.
            if (round_info.IDSpecified)
                entity.Id = round_info.ID;
            entity.Cupround = round_info.Cupround;
            entity.MatchNr = round_info.Matchnr;
            if (round_info.Round != null)
                entity.Round = Convert.ToInt64(round_info.Round);
            return entity;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.ScoresInfoEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.ScoreInfo
        /// </summary>
        public static ScoresInfoEntity BuildScoresInfoEntity(ScoreInfo score_info)
        {
            if (score_info == null)
                return null;
            ScoresInfoEntity entity = new ScoresInfoEntity();
            entity.DecidedByFa = score_info.decidedbyfa;
            // Each Score becomes a TypeValueTuple in input order, and Scores stays unset when the
            // Score array is null.
            if (score_info.Score != null)
            {
                List<TypeValueTuple> score_list = new List<TypeValueTuple>(score_info.Score.Length);
                foreach (Score score in score_info.Score)
                {
                    TypeValueTuple tuple = new TypeValueTuple() { Type = score.Type, Value = score.Value };
                    score_list.Add(tuple);
                }
                entity.Scores = score_list;
            }
            return entity;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.SeriesResultEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.SeriesResult
        /// </summary>
        public static SeriesResultEntity BuildSeriesResultEntity(SeriesResult series_result)
        {
            if (series_result == null)
                return null;
            // Value and winner are copied unchanged, as in BuildAggregateScoreEntity.
            return new SeriesResultEntity() { Value = series_result.Value, Winner = series_result.winner };
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.SportEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Sport
        /// </summary>
        public static SportEntity BuildSportEntity(Sport sport)
        {
            // A sport without Texts yields null even if it has an id, so callers receive either Id
            // and Texts together or nothing.
            if (sport == null || sport.Texts == null)
                return null;
            return new SportEntity() { Id = sport.DalvemexSportID, Texts = BuildTexts(sport.Texts.Text) };
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.TextEntity from
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Text
        /// </summary>
        public static TextEntity BuildTextEntity(Text text)
        {
            // Text content is an Items array mixing nested Text elements and a plain string; a
            // Text with null Items yields null.
            if (text == null || text.Items == null)
                return null;
            TextEntity entity = new TextEntity();
            if (text.IDSpecified)
                entity.Id = text.ID;
            entity.Language = text.Language;
            entity.Type = text.Type;
            if (text.SUPERIDSpecified)
                entity.Superid = text.SUPERID;
            if (text.TeamIdSpecified)
                entity.TeamId = text.TeamId;
            // Text is always a new list, empty when there are no nested Text items, so a built
            // entity never has a null Text list.
            entity.Text = new List<TextEntity>();
            // Nested Text items are built recursively, each level handled the same way, and for
            // strings the last one becomes Value. Example: Items = {Text en "A", "B"} gives one
            // child with Value "A", and Value "B" on this entity.
            foreach (var text2 in text.Items)
            {
                if (text2 is Text)
                    entity.Text.Add(BuildTextEntity((Text)text2));
                if (text2 is string)
                    entity.Value = (string)text2;
            }
            return entity;
        }

        /// <summary>
        /// Builds List of Renlavan.SDK.FeedProviders.LCoO.Entities.TextEntity from
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Text[]
        /// </summary>
        public static List<TextEntity> BuildTexts(Text[] texts)
        {
            // A null array gives null. An element that is null or has null Items becomes a null
            // entry, so the list length always equals the array length.
            if (texts == null)
                return null;
            List<TextEntity> text_entities = new List<TextEntity>(texts.Length);
            foreach (Text text in texts)
                text_entities.Add(BuildTextEntity(text));
            return text_entities;
        }

        /// <summary>
        /// Turns each Texts block into a TextsEntity whose Texts list comes from BuildTexts. A null
        /// array gives null, and each element must be non-null, since txt_lst.Text is read
        /// directly.
        /// </summary>
        public static List<TextsEntity> BuildTextsList(Texts[] texts)
        {
            if (texts == null)
                return null;
            List<TextsEntity> text_entities = new List<TextsEntity>(texts.Length);
            foreach (Texts txt_lst in texts)
            {
                TextsEntity entity = new TextsEntity();
                entity.Texts = BuildTexts(txt_lst.Text);
                text_entities.Add(entity);
            }
            return text_entities;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.ThreeBallEntity from
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.ThreeBall
        /// </summary>
        public static ThreeBallEntity BuildThreeBallEntity(
        ThreeBall three_ball,
            FeedType? feed_type,
            DateTime? message_time,
            SportEntity sport,
            CategoryEntity category,
            TournamentEntity tournament)
        {
            if (three_ball == null)
                return null;
            // Built like BuildMatchEntity but with fewer parts. ThreeBallID and round are
            // converted with Convert.ToInt64 only when present, and a value it cannot convert
            // throws.
            ThreeBallEntity entity = new ThreeBallEntity();
            entity.FeedType = feed_type;
            if (three_ball.ThreeBallID != null)
                entity.Id = Convert.ToInt64(three_ball.ThreeBallID);
            entity.Fixture = BuildFixtureEntity(three_ball.Fixture);
            entity.Odds = BuildBetEntities(three_ball.MatchOdds);
            entity.Result = BuildResultEntity(three_ball.Result);
            if (three_ball.round != null)
                entity.Round = Convert.ToInt64(three_ball.round);
            entity.MessageTime = message_time;
            entity.Sport = sport;
            entity.Category = category;
            entity.Tournament = tournament;

            return entity;
        }

        /// <summary>
        /// Builds a nullable DateTime from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Timestamp
        /// </summary>
        public static DateTime? BuildTimestamp(Timestamp timestamp)
        {
            // The timestamp's own TimeZone wins, and FixtureTimeZone is used only when the
            // timestamp carries none. A null timestamp or a null CreatedTime yields null rather
            // than a default date.
            if (timestamp != null)
            {
                string sequence = timestamp.CreatedTime;
                string timezone = timestamp.TimeZone;
                if (sequence != null)
                    return timezone != null ? CommonUtils.StringToDateTime(sequence, timezone) :
                        CommonUtils.StringToDateTime(sequence, FixtureTimeZone);
            }
            return null;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.TournamentEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Tournament
        /// </summary>
        public static TournamentEntity BuildTournamentEntity(Tournament tournament)
        {
            // As with BuildSportEntity, a tournament without Texts gives null even when it has an
            // id.
            if (tournament == null || tournament.Texts == null)
                return null;
            TournamentEntity entity = new TournamentEntity();
            entity.Texts = BuildTexts(tournament.Texts.Text);
            entity.Id = tournament.DalvemexTournamentID;
            // SuperTournament is optional; when present, its SuperID and Name are wrapped in an
            // IdNameTuple.
            SuperTournament super = tournament.SuperTournament;
            if (super != null)
                entity.SuperTournament = new IdNameTuple(super.SuperID, super.Name, true);
            return entity;
        }

        /// <summary>
        /// Builds List of Renlavan.SDK.FeedProviders.LCoO.Entities.TvChannelEntity from
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.TVChannelInfo
        /// </summary>
        public static List<TvChannelEntity> BuildTvChannelEntities(TVChannelInfo tv_channels)
        {
            // A null TVChannelInfo or a missing MatchOnTV array gives null; otherwise elements map
            // one to one.
            if (tv_channels == null || tv_channels.MatchOnTV == null)
                return null;
            List<TvChannelEntity> channels = new List<TvChannelEntity>(tv_channels.MatchOnTV.Length);
            foreach (MatchOnTV channel in tv_channels.MatchOnTV)
                channels.Add(BuildTvChannelEntity(channel));
            return channels;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.TvChannelEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.MatchOnTV
        /// </summary>
        public static TvChannelEntity BuildTvChannelEntity(MatchOnTV tv_channel)
        {
            if (tv_channel == null)
                return null;
            TvChannelEntity entity = new TvChannelEntity();
            entity.Name = tv_channel.ChannelName;
            entity.Id = tv_channel.ChannelID;
            // StartDate is converted with FixtureTimeZone only when present.
            if (tv_channel.StartDate != null)
                entity.StartDate = CommonUtils.StringToDateTime(tv_channel.StartDate, FixtureTimeZone);
            return entity;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.VenueEntity
        /// from Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Venue
        /// </summary>
        public static VenueEntity BuildVenueEntity(Venue venue)
        {
            if (venue == null || venue.Items == null)
                return null;
            // Venue Items are gathered like player Items: Texts blocks are flattened, single Text
            // items are added directly, and the last string becomes Value.
            string value = null;
            List<Text> texts = new List<Text>();
            foreach (var item in venue.Items)
            {
                if (item is Texts)
                {
                    foreach (Text text2 in ((Texts)item).Text)
                        texts.Add(text2);
                }
                if (item is Text)
                {
                    Text text = (Text)item;
                    texts.Add(text);
                }
                if (item is string)
                    value = (string)item;
            }
            // Texts becomes an empty list, not null, when the venue has Items but no text entries,
            // because BuildTexts receives an empty array. Id is null unless IDSpecified is set.
            return new VenueEntity()
            {
                Texts = BuildTexts(texts.ToArray()),
                Value = value,
                Id = venue.IDSpecified ? new Nullable<long>(venue.ID) : null,
                Coordinates = BuildCoordinatesEntity(venue.Coordinates)
            };
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.WinningOutcomeEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.W
        /// </summary>
        public static WinningOutcomeEntity BuildWinningOutcomeEntity(W outcome)
        {
            // A null W yields null, which lets BuildResultEntity pass result.W without checking
            // it.
            if (outcome == null)
                return null;
            return new WinningOutcomeEntity() { Outcome = outcome.OutCome, Reason = outcome.Reason };
        }

        /// <summary>
        /// Private helper for BuildCornersEntity; the corner must be non-null. Team is HOME only
        /// for "home" in any letter case, and every other value, including null or "away", gives
        /// AWAY. Count comes from Convert.ToInt32 on Value, which throws for a value it cannot
        /// convert.
        /// </summary>
        private static CornerEntity BuildCornerEntity(CornersCornerCount corner)
        {
            return new CornerEntity()
            {
                Count = Convert.ToInt32(corner.Value),
                Team = string.Equals(corner.Team, "home", System.StringComparison.OrdinalIgnoreCase) ? Common.Team.HOME : Common.Team.AWAY,
                Type = corner.Type
            };
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.CornersEntity from
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Corners
        /// </summary>
        private static CornersEntity BuildCornersEntity(Corners corners)
        {
            // Requires a non-null Corners: the argument is dereferenced directly, and
            // BuildMatchEntity checks it before calling.
            CornersEntity entity = new CornersEntity();
            if (corners.Doubtful != null)
                entity.Doubtful = CommonUtils.IntegerToBoolean(Convert.ToInt32(corners.Doubtful));
            // Corners stays unset when CornerCount is null or empty, so an empty array is treated
            // the same as a missing one.
            if ((corners.CornerCount != null) && (corners.CornerCount.Length > 0))
            {
                entity.Corners = new List<CornerEntity>();
                foreach (CornersCornerCount corner in corners.CornerCount)
                {
                    entity.Corners.Add(BuildCornerEntity(corner));
                }
            }
            return entity;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.PlayerEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Player
        /// </summary>
        private static PlayerEntity BuildPlayer(Player player)
        {
            // Requires a non-null player. BuildCardEntity and BuildGoalEntity check first, while
            // BuildPlayersEntity passes array elements unchecked. Id and TeamId are gated by their
            // Specified flags, and Name, when given, becomes a LocalizedString with no
            // translations.
            PlayerEntity entity = new PlayerEntity();
            if (player.IdSpecified)
                entity.Id = player.Id;
            if (player.Name != null)
                entity.Name = new LocalizedString(player.Name);
            if (player.TeamIdSpecified)
                entity.TeamId = player.TeamId;
            object[] items = player.Items;
            if (items != null)
            {
                // Among the Items, the last Texts block sets Texts and the last string sets Value;
                // other item types are ignored.
                foreach (var item in items)
                {
                    if (item is Texts)
                        entity.Texts = BuildTexts(((Texts)item).Text);
                    else if (item is string)
                        entity.Value = item.ToString();
                }
            }
            return entity;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCoO.Entities.PlayersEntity from 
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Players
        /// </summary>
        private static PlayersEntity BuildPlayersEntity(Players input)
        {
            // A null Players throws, while a Players with a null Player array yields an entity
            // with an empty list.
            if (input == null)
                throw new ArgumentException("players should not be null");
            PlayersEntity entity = new PlayersEntity();
            List<PlayerEntity> player_list = new List<PlayerEntity>();
            Player[] player_array = input.Player;
            if (player_array != null)
            {
                foreach (Player player in player_array)
                    player_list.Add(BuildPlayer(player));
            }
            entity.Players = player_list;
            return entity;
        }

        /// <summary>
        /// Builds Renlavan.SDK.FeedProviders.LCOO.Entities.StatusInfoEntity from
        /// Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.StatusInfo
        /// </summary>
        private static StatusInfoEntity BuildStatusInfo(StatusInfo status_info)
        {
            // Off 0 means active and every other value, for example 1, means inactive. status_info
            // must be non-null because it is dereferenced directly.
            return new StatusInfoEntity() { IsActive = status_info.Off == 0 };
        }
    }
}
