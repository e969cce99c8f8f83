/*
 * Turns each parsed LiveScout server message into the SDK entity that the feed provider queues and
 * later raises as a client event. BuildEntity picks a builder by the message's runtime type. Match
 * messages, alone or inside match lists, go through BuildMatchUpdate, which folds every child
 * element into one MatchUpdate beside a header built from the match's attributes. Optional wire
 * values whose xxxSpecified flag is unset become null, and absent child arrays become empty lists.
 * The only shared state is a reflection table of the event attributes, built once and only read
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.Common;
using Renlavan.SDK.FeedProviders.Common.Enum;
using Renlavan.SDK.FeedProviders.Common.UtilityResolver;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveScout.Types;
using Renlavan.SDK.ProtocolProviders.LiveScout.Server;

namespace Renlavan.SDK.FeedProviders.LiveScout.MessageProcessing
{
    /// <summary>
    /// Builds the LiveScout entities from the server's messages
    /// </summary>
    public class LiveScoutEntityFactory
    {
        // the event's attributes, each with its xxxSpecified property (null for a reference type)
        private static readonly Tuple<PropertyInfo, PropertyInfo>[] g_event_attributes = typeof(@event).GetProperties()
            .Where(p => p.GetCustomAttributes(typeof(XmlAttributeAttribute), true).Length > 0)
            .Select(p => Tuple.Create(p, typeof(@event).GetProperty(p.Name + "Specified"))).ToArray();

        /// <summary>
        /// Builds the entity of a server message
        /// </summary>
        /// <param name="msg">The message</param>
        /// <returns>The entity, or null for a session message (login, servertime, ...) the client gets no entity for</returns>
        public ScoutEntityBase BuildEntity(ServerData msg)
        {
            // A null message matches no type pattern, so it falls to the default and yields null,
            // as does any message type not listed here; the feed provider then queues nothing.
            switch (msg)
            {
                // Only a bare match message yields a MatchUpdate; the feed provider relies on this
                // when it casts the response back to a match to look for a status element.
                case match m:
                    return BuildMatchUpdate(m);
                // Each match in the list goes through the same builder as a single match; a list
                // with no match element gives an empty list, not null.
                case matchlist l:
                    return new MatchList { Matches = (l.match ?? new match[0]).Select(BuildMatchUpdate).ToList() };
                case matchlistupdate u:
                    return new MatchListUpdate { Matches = (u.match ?? new match[0]).Select(BuildMatchUpdate).ToList() };
                // The result is compared ignoring case, so "valid" or "VALID" gives true, while
                // "invalid", any other text or a null result gives false.
                case bookmatch b:
                    return new MatchBooking { MatchId = b.matchid, IsValid = string.Equals(b.result, "valid", StringComparison.OrdinalIgnoreCase), Message = b.message };
                // When the feed provider sees this entity, it also drops the stopped match from
                // its subscriptions.
                case matchstop s:
                    return new MatchStop { MatchId = s.matchid, Reason = s.reason };
                case infos i:
                    return new ScoutInfos { MatchId = i.matchid, Infos = (i.info ?? new info[0]).Select(x => new ScoutInfo { Id = x.id, Type = x.type, Value = x.value }).ToList() };
                case lineups l:
                    return BuildLineups(l);
                case matchdata d:
                    return new MatchData { MatchId = d.matchid };
                // The keep-alive still becomes an entity so that it passes through the dispatcher,
                // where it raises no client event.
                case ct _:
                    return new ConnectionTest();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Copies the line-up lists one to one. A missing player, manager, official, match role or
        /// attribute array gives an empty list, and Order stays null unless orderSpecified is set.
        /// </summary>
        private static Lineups BuildLineups(lineups l)
        {
            return new Lineups
            {
                MatchId = l.matchid,
                Players = (l.player ?? new player[0]).Select(p => new Player
                {
                    Id = p.id,
                    Name = p.name,
                    Nickname = p.nickname,
                    ShirtNumber = p.shirtnumber,
                    Team = ToTeam(p.team),
                    IsSubstitute = p.substitute,
                    Position = p.position,
                    Order = p.orderSpecified ? p.order : (int?)null,
                    MatchRoles = (p.matchrole ?? new matchrole[0]).Select(r => new MatchRole { Id = r.id, Description = r.description }).ToList(),
                    Attributes = (p.attribute ?? new attribute[0]).Select(a => new Attribute { Type = a.type, TypeId = a.typeid, Value = a.value, ValueId = a.valueid }).ToList(),
                }).ToList(),
                Managers = (l.manager ?? new manager[0]).Select(m => new Manager { Id = m.id, Name = m.name, Team = ToTeam(m.team) }).ToList(),
                TeamOfficials = (l.teamofficial ?? new teamofficial[0]).Select(o => new TeamOffical { Id = o.id, Name = o.name, Team = ToTeam(o.team) }).ToList(),
            };
        }

        /// <summary>
        /// Builds a match update: the match's attributes in its header, each child element in its member
        /// </summary>
        private static MatchUpdate BuildMatchUpdate(match m)
        {
            // The header comes from the match's attributes; the loop then fills one member per
            // known child element, so a match without children yields a header only.
            var update = new MatchUpdate { MatchHeader = BuildMatchHeader(m) };
            foreach (var item in m.Items ?? new object[0])
            {
                // Element types not listed here are skipped without error. Most cases overwrite
                // their member, so when an element kind repeats, the last one wins; innings,
                // matchformat and score accumulate instead.
                switch (item)
                {
                    case attacks x: update.Attacks = Pair(x.t1, x.t2); break;
                    case behinds x: update.Behinds = new Behinds { T1 = x.t1, T2 = x.t2, Type = x.type }; break;
                    case black x: update.BlackCards = Pair(x.t1, x.t2); break;
                    // Category, sport and tournament pass true as the third argument, whereas the
                    // header passes the t1id/t2id Specified flags in that place.
                    case category x: update.Category = new IdNameTuple(x.id, x.name, true); break;
                    case corners x: update.Corners = Pair(x.t1, x.t2); break;
                    // CourtSeq stays null unless courtseqSpecified is set.
                    case court x: update.Court = new Court { Id = x.id, Name = x.name, CourtSeq = x.courtseqSpecified ? x.courtseq : (int?)null }; break;
                    case dangerousattacks x: update.DangerousAttacks = Pair(x.t1, x.t2); break;
                    case directfoulsperiod x: update.DirectFoulsPeriod = Pair(x.t1, x.t2); break;
                    case directfreekicks x: update.DirectFreeKicks = Pair(x.t1, x.t2); break;
                    // Each event goes through BuildEvent; an events element without event children
                    // gives an empty list.
                    case events x: update.Events = (x.@event ?? new @event[0]).Select(BuildEvent).ToList(); break;
                    // The kickoff and opening-faceoff members take ResolveTeam's result as it is
                    // and may stay null, unlike members set through ToTeam.
                    case firstkickoffteam1sthalf x: update.KickoffTeamFirstHalf = EnumResolver.ResolveTeam(x.team); break;
                    case firstkickoffteam2ndhalf x: update.KickoffTeamSecondHalf = EnumResolver.ResolveTeam(x.team); break;
                    case firstkickoffteamot x: update.KickoffTeamOt = EnumResolver.ResolveTeam(x.team); break;
                    case freekicks x: update.FreeKicks = Pair(x.t1, x.t2); break;
                    case freethrows x: update.FreeThrows = Pair(x.t1, x.t2); break;
                    case goalkeepersaves x: update.GoalkeeperSaves = Pair(x.t1, x.t2); break;
                    case goalkicks x: update.GoalKicks = Pair(x.t1, x.t2); break;
                    case goals x: update.Goals = new Goals { T1 = x.t1, T2 = x.t2, Type = x.type }; break;
                    case gold x: update.Gold = new Gold { MapNr = x.mapnr, T1 = x.t1, T2 = x.t2 }; break;
                    case green x: update.GreenCards = Pair(x.t1, x.t2); break;
                    // Condition names resolve to their enums with UNKNOWN given as the default;
                    // weatherconditions and status pass their name through ToString first.
                    case iceconditions x: update.IceConditions = EnumResolver.Resolve(x.name, IceConditions.UNKNOWN); break;
                    case injuries x: update.Injuries = Pair(x.t1, x.t2); break;
                    // The first innings element creates the list and each further one is appended,
                    // so two innings elements give two entries in wire order.
                    case innings x: (update.Innings ?? (update.Innings = new List<Innings>())).Add(new Innings { Runs = x.runs, Dismissals = x.dismissals, StatusId = x.statusid, StatusName = x.statusname }); break;
                    case jerseys x: update.Jerseys = (x.jersey ?? new jersey[0]).Select(BuildJersey).ToList(); break;
                    case kickoffteam x: update.KickoffTeam = EnumResolver.ResolveTeam(x.team); break;
                    // Formats accumulate in the same way as innings; the type resolves against
                    // FormatType with UNKNOWN as the default.
                    case matchformat x: (update.MatchFormat ?? (update.MatchFormat = new List<Format>())).Add(new Format { Type = EnumResolver.Resolve(x.type, FormatType.UNKNOWN), Value = x.value }); break;
                    case matchproperties x: update.Properties = (x.matchproperty ?? new matchproperty[0]).Select(p => new MatchProperty { Type = p.type, Value = p.value }).ToList(); break;
                    case networth x: update.Networth = new Networth { MapNr = x.mapnr, T1 = x.t1, T2 = x.t2 }; break;
                    case offsides x: update.Offsides = Pair(x.t1, x.t2); break;
                    case openingfaceoff1stperiod x: update.OpeningFaceoff1StPeriod = EnumResolver.ResolveTeam(x.team); break;
                    case openingfaceoff2ndperiod x: update.OpeningFaceoff2NdPeriod = EnumResolver.ResolveTeam(x.team); break;
                    case openingfaceoff3rdperiod x: update.OpeningFaceoff3RdPeriod = EnumResolver.ResolveTeam(x.team); break;
                    case openingfaceoffovertime x: update.OpeningFaceoffOvertime = EnumResolver.ResolveTeam(x.team); break;
                    case penalties x: update.Penalties = Pair(x.t1, x.t2); break;
                    case pitchconditions x: update.PitchConditions = EnumResolver.Resolve(x.name, PitchConditions.UNKNOWN); break;
                    // Possession keeps each side null when its t1Specified or t2Specified flag is
                    // unset, so an absent value is not read as 0.
                    case possession x:
                        update.PossessionTeam = ToTeam(x.team);
                        update.Possession = new HomeAway<int?>(x.t1Specified ? x.t1 : (int?)null, x.t2Specified ? x.t2 : (int?)null);
                        break;
                    case red x: update.RedCards = Pair(x.t1, x.t2); break;
                    // Each score is added to Scores and also stored in the obsolete Score
                    // dictionary keyed by type, with a null type under the empty key. Two scores
                    // of the same type give two entries in Scores but only the later one in the
                    // dictionary.
                    case score x:
                        (update.Scores ?? (update.Scores = new List<Score>())).Add(new Score(x));
#pragma warning disable 618
                        (update.Score ?? (update.Score = new Dictionary<string, HomeAway<double>>()))[x.type ?? string.Empty] = new HomeAway<double>(x.t1, x.t2);
#pragma warning restore 618
                        break;
                    case scout x: update.Scout = new Scout { Id = x.id }; break;
                    case serve x: update.Serve = ToTeam(x.team); break;
                    case shotsblocked x: update.ShotsBlocked = Pair(x.t1, x.t2); break;
                    case shotsofftarget x: update.ShotsOffTarget = Pair(x.t1, x.t2); break;
                    case shotsontarget x: update.ShotsOnTarget = Pair(x.t1, x.t2); break;
                    case sport x: update.Sport = new IdNameTuple(x.id, x.name, true); break;
                    // The feed provider reads MatchStatus and MatchStatusStart: when the status is
                    // final, the start time is recorded as the time the subscribed match ended and
                    // drives its expiry.
                    case status x:
                        update.MatchStatus = EnumResolver.Resolve(x.name.ToString(), ScoutMatchStatus.UNKNOWN);
                        update.MatchStatusId = x.id;
                        update.MatchStatusStart = x.start.FromTimestamp(DateTimeKind.Utc);
                        break;
                    case subteam x: update.SubTeam = new SubTeam { Id = x.id, Name = x.name, Team = ToTeam(x.team) }; break;
                    case surfacetype x: update.SurfaceType = EnumResolver.Resolve(x.name, SurfaceType.UNKNOWN); break;
                    // PowerPlay goes through ToTeam, so it is never null, while the suspension
                    // counts are copied unchanged.
                    case suspensions x: update.Suspensions = new Suspensions { Team1 = x.t1, Team2 = x.t2, PowerPlay = ToTeam(x.powerplay) }; break;
                    // Each team's side goes through ToTeam; nationality and date of birth are
                    // copied as sent.
                    case teams x: update.Teams = (x.team ?? new team[0]).Select(t => new MatchTeam { Side = ToTeam(t.side), Nationality = t.nationality, DateOfBirth = t.dateofbirth }).ToList(); break;
                    case throwins x: update.Throwins = Pair(x.t1, x.t2); break;
                    case tiebreak x: update.IsTieBreak = x.value; break;
                    case tournament x: update.Tournament = new IdNameTuple(x.id, x.name, true); break;
                    case weatherconditions x: update.WeatherConditions = EnumResolver.Resolve(x.name.ToString(), WeatherConditions.UNKNOWN); break;
                    case yellow x: update.YellowCards = Pair(x.t1, x.t2); break;
                }
            }
            // The update is returned even when no child element was recognised.
            return update;
        }

        /// <summary>
        /// Maps the match's attributes to the header. Each value with an xxxSpecified flag becomes
        /// null when the flag is unset, and integer flags such as booked or active become true when
        /// non-zero: active 0 gives false, 2 gives true. A specified feedtype other than full is
        /// taken as DELTA.
        /// </summary>
        private static MatchHeader BuildMatchHeader(match m)
        {
            return new MatchHeader
            {
                MatchId = m.matchid,
                ExtMatchId = m.extmatchid,
                SourceId = m.sourceid,
                FeedType = m.feedtypeSpecified ? (m.feedtype == matchFeedtype.full ? ScoutFeedType.FULL : ScoutFeedType.DELTA) : (ScoutFeedType?)null,
                Start = m.startSpecified ? m.start.FromTimestamp(DateTimeKind.Utc) : (DateTime?)null,
                ServerTime = m.stimeSpecified ? m.stime.FromTimestamp(DateTimeKind.Utc) : (DateTime?)null,
                MatchTime = m.matchtime,
                Teams = new HomeAway<IdNameTuple>(new IdNameTuple(m.t1id, m.t1name, m.t1idSpecified), new IdNameTuple(m.t2id, m.t2name, m.t2idSpecified)),
                TeamAbbreviations = new HomeAway<string>(m.t1abbr, m.t2abbr),
                TeamNaturalNames = new HomeAway<string>(m.t1namenatural, m.t2namenatural),
                TeamDivisions = new HomeAway<string>(m.t1division, m.t2division),
                TeamStates = new HomeAway<string>(m.homestate, m.awaystate),
                SubTeamIds = new HomeAway<int?>(m.st1idSpecified ? m.st1id : (int?)null, m.st2idSpecified ? m.st2id : (int?)null),
                BetStarted = m.betstatusSpecified ? m.betstatus == matchBetstatus.started : (bool?)null,
                Booked = m.bookedSpecified ? m.booked != 0 : (bool?)null,
                Active = m.activeSpecified ? m.active != 0 : (bool?)null,
                IsCancelled = m.iscancelledSpecified ? m.iscancelled != 0 : (bool?)null,
                TimeRunning = m.timerunningSpecified ? m.timerunning != 0 : (bool?)null,
                CoveredFrom = m.coveredfromSpecified ? EnumResolver.Resolve(m.coveredfrom.ToString(), CoveredFromType.NA) : (CoveredFromType?)null,
                CoverageStatusId = m.coveragestatusidSpecified ? m.coveragestatusid : (int?)null,
                ConnectionStatus = m.connectionstatusSpecified ? m.connectionstatus : (int?)null,
                Dc = m.dcSpecified ? m.dc : (int?)null,
                Device = m.deviceSpecified ? m.device : (int?)null,
                Var = m.varSpecified ? m.var : (int?)null,
                SportId = m.sportidSpecified ? m.sportid : (int?)null,
                Sex = m.sexSpecified ? m.sex : (int?)null,
                Distance = m.distanceSpecified ? m.distance : (int?)null,
                ExtraInfo = m.extrainfoSpecified ? m.extrainfo : (int?)null,
                FirstServe = m.firstserveSpecified ? EnumResolver.ResolveTeam(m.firstserve.ToString()) : null,
                FirstServeTieBreak = m.firstservetiebreakSpecified ? EnumResolver.ResolveTeam(m.firstservetiebreak.ToString()) : null,
                FirstServeGoldenSet = m.firstservegoldensetSpecified ? EnumResolver.ResolveTeam(m.firstservegoldenset.ToString()) : null,
                WonJumpBall = m.wonjumpballSpecified ? EnumResolver.ResolveTeam(m.wonjumpball.ToString()) : null,
                NumberOfSets = m.numberofsetsSpecified ? m.numberofsets : (int?)null,
                SetLimit = m.setlimitSpecified ? m.setlimit : (int?)null,
                TieBreakLastSet = m.tiebreaklastsetSpecified ? m.tiebreaklastset : (int?)null,
                TeamMatch = m.teammatchSpecified ? m.teammatch != 0 : (bool?)null,
                TeamMatchId = m.teammatchidSpecified ? m.teammatchid : (long?)null,
                VbpClassification = m.vbpclassificationSpecified ? m.vbpclassification.ToString() : null,
                Venue = m.venue,
                Region = m.region,
            };
        }

        /// <summary>
        /// Maps one event element. ServerTime is always converted, while HappenedAt is converted
        /// only when happenedatSpecified is set, and Values carries every set attribute again as
        /// text.
        /// </summary>
        private static ScoutEvent BuildEvent(@event e)
        {
            return new ScoutEvent
            {
                Id = e.id,
                Uuid = e.uuid,
                RefUuid = e.refuuid,
                TypeId = e.type,
                Info = e.info,
                Side = ToTeam(e.side.ToString()),
                MatchTime = e.mtime,
                ServerTime = e.stime.FromTimestamp(DateTimeKind.Utc),
                HappenedAt = e.happenedatSpecified ? e.happenedat.FromTimestamp(DateTimeKind.Utc) : (DateTime?)null,
                ExtraInfo = e.extrainfoSpecified ? e.extrainfo : (long?)null,
                PosX = e.posxSpecified ? e.posx : (int?)null,
                PosY = e.posySpecified ? e.posy : (int?)null,
                Player1 = e.player1Specified ? e.player1 : (int?)null,
                Player2 = e.player2Specified ? e.player2 : (int?)null,
                PeriodNumber = e.periodnumberSpecified ? e.periodnumber : (int?)null,
                SetNumber = e.setnumberSpecified ? e.setnumber : (int?)null,
                GameNumber = e.gamenumberSpecified ? e.gamenumber : (int?)null,
                MatchScore = e.matchscore,
                PeriodScore = e.periodscore,
                SetScore = e.setscore,
                GameScore = e.gamescore,
                InningScores = (e.inningscore ?? new inningscore[0]).Select(s => new InningScore { Inning = s.inning, Score = Pair(s.t1, s.t2) }).ToList(),
                Values = EventValues(e),
            };
        }

        /// <summary>
        /// Every attribute the event carries (a value type only when its xxxSpecified is set), as its wire text
        /// </summary>
        private static IDictionary<string, string> EventValues(@event e)
        {
            // Keys are the property names of the generated event class, not the XML attribute
            // names.
            var values = new Dictionary<string, string>();
            // The attribute table is built once by reflection, pairing each XmlAttribute property
            // with its xxxSpecified property, or with null when the class has none.
            foreach (var attribute in g_event_attributes)
            {
                var value = attribute.Item1.GetValue(e, null);
                // An attribute is left out when its value is null or when its Specified flag
                // exists and is false; a reference type has no flag and is kept whenever it is
                // non-null.
                if (value == null || (attribute.Item2 != null && !(bool)attribute.Item2.GetValue(e, null)))
                {
                    continue;
                }
                // Booleans are lowercased, so True becomes "true"; other values use the invariant
                // culture, so a double 1.5 gives "1.5" whatever the thread's culture.
                values[attribute.Item1.Name] = value is bool ? value.ToString().ToLowerInvariant() : System.Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            return values;
        }

        /// <summary>
        /// Copies the jersey's attributes one to one, with no conversion or defaulting.
        /// </summary>
        private static Jersey BuildJersey(jersey j)
        {
            return new Jersey
            {
                Side = j.side,
                JerseyType = j.type,
                Number = j.number,
                Base = j.@base,
                Sleeve = j.sleeve,
                Split = j.split,
                Squares = j.squares,
                Outline = j.outline,
                ShirtType = j.shirttype,
                HorizontalStripes = j.horizontalstripes,
                VerticalStripes = j.verticalstripes,
            };
        }

        /// <summary>
        /// Home is t1 and away is t2; every per-team counter in the update is built this way.
        /// </summary>
        private static HomeAway<int> Pair(int t1, int t2)
        {
            return new HomeAway<int>(t1, t2);
        }

        /// <summary>
        /// A null result from ResolveTeam becomes Team.UNDEFINED, so members filled through this
        /// method are never null.
        /// </summary>
        private static Team ToTeam(string team)
        {
            return EnumResolver.ResolveTeam(team) ?? Team.UNDEFINED;
        }
    }
}
