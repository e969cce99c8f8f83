/*
 * Turns deserialized virtual dog racing live-odds messages (DalvemexLiveOdds) into the SDK's
 * entity objects. Each public build method checks that the message status matches the entity it
 * produces, creates the entity and hands it to shared Fill helpers. FillOddsEntityBase copies
 * message-level fields, FillSingleHeaderEvent adds the single race header, and
 * FillSingleHeaderWithOddsEvent adds that race's odds. Private Build helpers map nested Race,
 * Odds, OddsField, Raceday and Property elements. The only state is the server timekeeper, which
 * BuildFakeBetStop uses to timestamp a synthesized bet stop.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds;
using Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Vdr;
using Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vdr.Incoming;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// Implements entity factory for messages sent by a virtual dog&apos;s racing provider (VDR).
    /// </summary>
    /// <seealso cref="Renlavan.SDK.Common.Interfaces.IEntityFactory" />
  public class VdrEntityFactory : IFakeBetStopFactory
  {
    /// <summary>
    /// Source of server time for artificial bet stops; when it has no value, BuildFakeBetStop falls
    /// back to the local UTC clock.
    /// </summary>
    private readonly ITimeKeeper m_server_timekeeper;

        /// <summary>
        /// Initializes a new instance of the <see cref="VdrEntityFactory" /> class.
        /// </summary>
        /// <param name="server_timekeeper">The server timekeeper.</param>
        /// <exception cref="ArgumentNullException">server_timekeeper</exception>
        public VdrEntityFactory(ITimeKeeper server_timekeeper)
        {
      // Rejecting null here lets BuildFakeBetStop read ServerTime without its own check.
      if (server_timekeeper == null)
      {
        throw new ArgumentNullException(nameof(server_timekeeper));
      }
      m_server_timekeeper = server_timekeeper;
        }

        /// <summary>
        /// Builds the alive.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>Alive.</returns>
        /// <exception cref="System.ArgumentNullException">input</exception>
        /// <exception cref="ArgumentException">input</exception>
        public Alive buildAlive(DalvemexLiveOdds input)
    {
        if (input == null)
        {
            throw new ArgumentNullException(nameof(input));
        }

        // A message whose status is not alive is refused, so a message meant for another builder
        // cannot be misread as an alive.
        if (input.status != DalvemexLiveOddsStatus.alive)
        {
            throw new ArgumentException("input");
        }

        Alive entity = new Alive();
        // The header list is always created, so an alive with no Race elements yields an empty
        // list rather than null; each race adds one header and its odds are not read.
        entity.EventHeaders = new List<EventHeader>();
        if (input.Race != null)
        {
            foreach (Race race in input.Race)
            {
                entity.EventHeaders.Add(BuildRaceHeader(race));
            }
        }

        // Besides the message-level fields, this takes Msgnr from the race only when the alive
        // carries exactly one race.
        FillOddsEntityBase(entity, input);

        return entity;
    }

        /// <summary>
        /// Builds the bet clear.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>BetClear.</returns>
        /// <exception cref="ArgumentException">input</exception>
        public BetClear buildBetClear(DalvemexLiveOdds input)
    {
        // The race count is not checked here; FillSingleHeaderWithOddsEvent enforces exactly one
        // race through FillSingleHeaderEvent.
        if (input.status != DalvemexLiveOddsStatus.clearbet)
        {
            throw new ArgumentException("input");
        }

        BetClear entity = new BetClear();
        FillSingleHeaderWithOddsEvent(entity, input);

        return entity;
    }

        /// <summary>
        /// Builds the bet start.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>BetStart.</returns>
        /// <exception cref="ArgumentException">input</exception>
        public BetStart buildBetStart(DalvemexLiveOdds input)
    {
        if (input.status != DalvemexLiveOddsStatus.betstart)
        {
            throw new ArgumentException("input");
        }

        // A bet start must describe exactly one race; zero or two races raise ArgumentException
        // before any entity is built.
        if (input.Race.Length != 1)
        {
            throw new ArgumentException("DalvemexLiveOdds.Race");
        }

        BetStart entity = new BetStart();
        FillSingleHeaderEvent(entity, input);

        return entity;
    }

        /// <summary>
        /// Builds the bet stop.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>BetStop.</returns>
        /// <exception cref="ArgumentException">input</exception>
        public BetStop buildBetStop(DalvemexLiveOdds input)
    {
        if (input.status != DalvemexLiveOddsStatus.betstop)
        {
            throw new ArgumentException("input");
        }

        BetStop entity = new BetStop();

        FillSingleHeaderEvent(entity, input);

        return entity;
    }

        /// <summary>
        /// Builds a synthetic betstop message for the given id and runs it through buildBetStop, so
        /// the fake entity gets the same status check and mapping as a real one.
        /// </summary>
        public BetStop BuildFakeBetStop(Int64 match_id)
        {
            DalvemexLiveOdds live_odds = new DalvemexLiveOdds();
            // The timestamp is converted to the message's timestamp form because
            // FillOddsEntityBase later reads it back with FromTimestamp.
            live_odds.timestamp = m_server_timekeeper.ServerTime.GetValueOrDefault(DateTime.UtcNow).ToTimestamp();
            live_odds.status = DalvemexLiveOddsStatus.betstop;
            // The id is cast to int; a value outside the int range keeps only its low 32 bits
            // unless overflow checking is enabled. The race is marked active with bet status
            // stopped, and its status is left at the enum default.
            live_odds.Race = new Race[] { new Race(){active = 1, betstatusSpecified = true, betstatus = RaceBetstatus.stopped, id = (int) match_id } };
            BetStop entity = buildBetStop(live_odds);
            // Flags the stop as produced locally rather than received from the feed.
            entity.IsArtificial = true;
            // Overrides the header status taken from the race's default status value.
            entity.EventHeader.Status = EventStatus.UNDEFINED;
            return entity;
        }

    /// <summary>
    /// Builds the MetaInfo.
    /// </summary>
    /// <param name="input">The input.</param>
    /// <returns>MetaInfo.</returns>
    /// <exception cref="ArgumentException">input</exception>
    public MetaInfo buildMetaInfo(DalvemexLiveOdds input)
    {
        if (input.status != DalvemexLiveOddsStatus.meta)
        {
            throw new ArgumentException(nameof(input));
        }

            MetaInfo entity = new MetaInfo();
            // Message-level fields are filled before the race data; they do not depend on it.
            FillOddsEntityBase(entity, input);

            var raceInfos = new List<RaceHeaderInfo>();
            if (input.Race != null)
            {
                foreach (Race race in input.Race)
                {
                    // Each race yields a header and a race info that are kept together as one
                    // pair, in message order.
                    var raceHeader = BuildRaceHeader(race);
                    var raceInfo = BuildRaceInfo(race);
                    raceInfos.Add(new RaceHeaderInfo(raceHeader, raceInfo));
                }
            }

            var raceDays = new List<RaceDay>();
            if (input.Raceday != null)
            {
                foreach (Raceday raceday in input.Raceday)
                {
                    raceDays.Add(buildRaceDay(raceday));
                }
            }

            // Both lists are always assigned, empty when the message has no races or race days.
            entity.MetaInfoDataContainer = new RaceMetaData() { RaceHeaderInfos = raceInfos, RaceDays = raceDays };

      return entity;
    }

        /// <summary>
        /// Builds the odds change.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>OddsChange.</returns>
        /// <exception cref="ArgumentException">input</exception>
        public OddsChange buildOddsChange(DalvemexLiveOdds input)
    {
        if (input.status != DalvemexLiveOddsStatus.change)
        {
            throw new ArgumentException("input");
        }

        // An odds change must carry exactly one race, since the odds are read from Race[0].
        if (input.Race.Length != 1)
        {
            throw new ArgumentException("DalvemexLiveOdds.Match");
        }

        var entity = new OddsChange();
        FillSingleHeaderWithOddsEvent(entity, input);

        return entity;
    }

        /// <summary>
        /// Builds the bet cancel.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>BetCancel.</returns>
        /// <exception cref="ArgumentException">input</exception>
        public BetCancel buildBetCancel(DalvemexLiveOdds input)
    {
        if (input.status != DalvemexLiveOddsStatus.cancelbet)
        {
            throw new ArgumentException("input");
        }

        // Exactly one race is required; the same rule is enforced again in FillSingleHeaderEvent.
        if (input.Race.Length != 1)
        {
            throw new ArgumentException("DalvemexLiveOdds.Match");
        }

        BetCancel entity = new BetCancel();
        FillSingleHeaderWithOddsEvent(entity, input);

        return entity;
    }

        /// <summary>
        /// No status check is made here; the only input check is the one-race rule in
        /// FillSingleHeaderEvent.
        /// </summary>
        public RaceResult buildRaceResult(DalvemexLiveOdds input)
        {
            RaceResult entity = new RaceResult();
            FillSingleHeaderEvent(entity, input);

            // Each result is an array of properties describing one competitor; when Result is
            // null, Results is not assigned at all.
            Property[][] results = input.Race[0].Result;
            if (results != null)
            {
                // Capacity matches the result count because one competitor is added per result.
                entity.Results = new List<RaceCompetitor>(results.Length);
                foreach (Property[] result in results)
                {
                    entity.Results.Add(buildRaceCompetitor(result));
                }
            }
            return entity;
        }

        /// <summary>
        /// Builds the reply start end.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>ReplyStartEnd.</returns>
        /// <exception cref="ArgumentException">input</exception>
        public ReplyStartEnd buildReplyStartEnd(DalvemexLiveOdds input)
        {
            // Both replystart and replyend are accepted and map to the same entity type.
            if (input.status != DalvemexLiveOddsStatus.replystart && input.status != DalvemexLiveOddsStatus.replyend)
            {
                throw new ArgumentException("input");
            }

            ReplyStartEnd entity = new ReplyStartEnd();
            FillOddsEntityBase(entity, input);
            // IsStart is true for replystart and false for replyend, which is the only field
            // telling the two apart.
            entity.IsStart = input.status == DalvemexLiveOddsStatus.replystart;

            return entity;
        }

        #region Build methods for entity construction

        /// <summary>
        /// Maps one Odds element; integer flags such as active become true for any non-zero value.
        /// </summary>
        private EventOdds BuildEventOdds(Odds input)
        {
            EventOdds eventOdds = new EventOdds();

            //**required
            eventOdds.Active = input.active != 0;

            //*optional
            if (input.changedSpecified)
            {
                // Changed is assigned only when the serializer saw the attribute, so an absent
                // value leaves the entity default.
                eventOdds.Changed = input.changed;
            }

            //*optional
            eventOdds.Combination = input.combination;

            //*optional
            eventOdds.Freetext = input.freetext.ToString();
            //*optional
            eventOdds.Id = input.id;
            //*optional
            eventOdds.SpecialOddsValue = input.specialoddsvalue.ToString();
            //*optional
            eventOdds.SubType = input.subtype;

            //*optional
            eventOdds.Type = input.type.ConvertEnumByName<OddsType, EventOddsType>();

            //*optional
            eventOdds.TypeId = input.typeid;

            //handling OddsFields
            if (input.OddsField != null)
            {
                // Fields are keyed by their type text; two fields with the same type make
                // Dictionary.Add throw ArgumentException, failing the whole message.
                Dictionary<string, EventOddsField> eventOddsFields = new Dictionary<string, EventOddsField>();
                // The running index records each field's position in the message, e.g. fields
                // typed 1, X and 2 get ViewIndex 0, 1 and 2.
                int index = 0;
                foreach (OddsField Field in input.OddsField)
                {
                    eventOddsFields.Add(Field.type, buildEventOddsField(Field, index++));
                }
                // OddsFields is assigned only when the message has fields, so odds without fields
                // keep the entity's default.
                eventOdds.OddsFields = eventOddsFields;
            }

            return eventOdds;
        }

        /// <summary>
        /// Maps one odds field; each optional value is copied only when its Specified flag is set,
        /// following the XmlSerializer pattern for optional value-type attributes.
        /// </summary>
        private EventOddsField buildEventOddsField(OddsField input, int index)
        {
            EventOddsField eventOddsField = new EventOddsField();

            eventOddsField.ViewIndex = index;

            //**required
            eventOddsField.Active = input.active != 0;

            //*optional
            if (input.outcomeSpecified)
            {
              // Outcome becomes true for any non-zero value.
              eventOddsField.Outcome = input.outcome != 0;
            }

            //**required
            eventOddsField.Type = new LocalizedString(input.type);

            //*optional
            if (input.typeidSpecified)
            {
                eventOddsField.TypeId = input.typeid;
            }

            //*optional
            if (input.voidfactorSpecified)
            {
                eventOddsField.VoidFactor = input.voidfactor;
            }

            //optional
            if (input.Value != null)
            {
                // The text value is converted with ParseDecimal only when present.
                eventOddsField.Value = input.Value.ParseDecimal();
            }

            return eventOddsField;
        }

        /// <summary>
        /// Each competitor comes from a list of property elements merged by FillRaceCompetitor.
        /// </summary>
        private RaceCompetitorVdr buildRaceCompetitor(IEnumerable<Property> input)
        {
            var entity = new RaceCompetitorVdr();
            FillRaceCompetitor(entity, input);
            return entity;
        }

        private RaceDay buildRaceDay(Raceday input)
        {
            RaceDay entity = new RaceDay();

            //This attribute is required by xsd, but it is actually optional
            entity.Active = input.active != 0;

            entity.Id = input.id;

            //This element is actually optional, so due to backward compatibility we do not throw exception if it is missing
            entity.ParentId = input.parentid;

            //This field is actually required
            entity.Status = input.status.ConvertEnumByName<RacedayStatus, EventStatus>();

            // Properties are merged in order, so when several set the same field the last one
            // wins.
            foreach (Property property in input.Properties)
            {
                if (property.channelidSpecified)
                {
                    entity.ChannelId = property.channelid;
                }

                if (property.endtimeSpecified)
                {
                    entity.EndTime = property.endtime.FromTimestamp();
                }

                if (property.name != null)
                {
                    // The name's own text becomes the base value and any Name children add
                    // per-language translations.
                    entity.Name = new LocalizedString(property.name);
                    FillLocalizedString(entity.Name, property);
                }

                if (property.raceday_numberSpecified)
                {
                    entity.RaceDayNumber = property.raceday_number;
                }

                if (property.starttimeSpecified)
                {
                    entity.StartTime = property.starttime.FromTimestamp();
                }

                if (property.surface != null)
                {
                    entity.Surface = property.surface;
                }

                if (property.trackname != null)
                {
                    entity.TrackName = new LocalizedString(property.trackname);
                    FillLocalizedString(entity.TrackName, property);
                }

                // The fallback runs only while no race day number is known and the name is
                // non-empty; a later raceday_number still overwrites it.
                if (!entity.RaceDayNumber.HasValue && !string.IsNullOrEmpty(property.name))
                {
                    // Do once as a fallback
                    int attr_raceday_number;
                    // Takes the text after the last space, e.g. "Raceday 12" gives "12", parsed to
                    // 12. A name with no space gives index -1 + 1 = 0, so the whole name is
                    // parsed, and non-numeric text leaves the number unset.
                    if (int.TryParse(property.name?.Substring(property.name.LastIndexOf(" ", StringComparison.InvariantCultureIgnoreCase) + 1), out attr_raceday_number))
                    {
                        entity.RaceDayNumber = attr_raceday_number;
                    }
                }
            }

            return entity;
        }

        /// <summary>
        /// Builds the header used by every single-race entity and by alive and meta messages.
        /// </summary>
        private RaceHeader BuildRaceHeader(Race race)
        {
            RaceHeader entity = new RaceHeader();

            entity.Active = race.active != 0;

            if (race.betstatusSpecified)
            {
                // Bet status is set only when the attribute was present; status is always
                // converted.
                entity.BetStatus = race.betstatus.ConvertEnumByName<RaceBetstatus, EventBetStatus>();
            }

            entity.Id = race.id;
            entity.ParentId = race.parentid;

            if (race.msgnrSpecified)
            {
                entity.Msgnr = race.msgnr;
            }

            entity.Status = race.status.ConvertEnumByName<RaceStatus, EventStatus>();

            return entity;
        }

        /// <summary>
        /// Every Property array in Competitors becomes one competitor, in message order.
        /// </summary>
        private RaceInfo BuildRaceInfo(Race race)
        {
            RaceInfo entity = new RaceInfo();

            List<RaceCompetitor> competitors = new List<RaceCompetitor>();
            foreach(Property[] ptrs in race.Competitors)
                competitors.Add(buildRaceCompetitor(ptrs));

            entity.Competitors = competitors;

            // Race-level properties are merged onto the info after the competitors are attached.
            MapRaceInfoProperties(entity, race.Properties);

            return entity;
        }
        #endregion Build methods for entity construction

        #region Fill methods for entity construction

        /// <summary>
        /// Adds one translation per Name child, keyed by its lang value; with no Name children the
        /// string keeps only its base text.
        /// </summary>
        private void FillLocalizedString(LocalizedString ls, Property property)
        {
            if (property.Name != null)
            {
                foreach (Name name in property.Name)
                {
                    ls.AddTranslation(name.lang, name.Value);
                }
            }
        }

        /// <summary>
        /// Copies fields shared by every entity; timestamp, server version and status are read
        /// unconditionally.
        /// </summary>
        private void FillOddsEntityBase(OddsEntityBase entity, DalvemexLiveOdds input)
        {
            //**required
            entity.Timestamp = input.timestamp.FromTimestamp();

            //**required
            entity.ServerVersion = input.serverversion;

            //**required
            entity.Status = input.status.ConvertEnumByName<DalvemexLiveOddsStatus, OddsStatus>();

            //*optional - only present on alive and meta
            if (input.replynrSpecified)
            {
                entity.ReplyNr = input.replynr;
            }

            //*optional - only present on alive and meta
            if (input.replytypeSpecified)
            {
                entity.ReplyType = input.replytype.ConvertEnumByName<DalvemexLiveOddsReplytype, OddsReplyType>();
            }

            //*optional - MSGNR presence based on race->msgnr presence
            if (input.Race != null && input.Race.Length == 1)
            {
                if (input.Race[0].msgnrSpecified)
                {
                    entity.Msgnr = input.Race[0].msgnr;
                }
            }

            //*optional
            if (input.virtualgameidSpecified)
            {
                entity.VirtualGameId = input.virtualgameid;
            }
        }

        /// <summary>
        /// Merges all properties into one competitor; each field is set only when present, and a
        /// later property overrides an earlier one.
        /// </summary>
        private void FillRaceCompetitor(RaceCompetitorVdr competitor, IEnumerable<Property> properties)
        {
            foreach (var property in properties)
            {
                if (property.dogidSpecified)
                {
                    competitor.DogId = property.dogid;
                }

                if (property.dogname != null)
                {
                    competitor.DogName = new LocalizedString(property.dogname);
                    FillLocalizedString(competitor.DogName, property);
                }

                if (property.positionSpecified)
                {
                    // The position value is cast to int before it is stored.
                    competitor.Position = (int)property.position;
                }

                if (property.racetimeSpecified)
                {
                    competitor.Time = property.racetime;
                }

                if (property.startboxSpecified)
                {
                    competitor.StartBox = property.startbox;
                }
            }
        }

        /// <summary>
        /// Shared base for single-race entities: enforces exactly one race, then fills the message
        /// fields and the race header.
        /// </summary>
        private void FillSingleHeaderEvent(SingleHeaderEvent entity, DalvemexLiveOdds input)
        {
            if (input.Race.Length != 1)
            {
                throw new ArgumentException("DalvemexLiveOdds.Match should be the size of 1");
            }

            FillOddsEntityBase(entity, input);
            entity.EventHeader = BuildRaceHeader(input.Race[0]);
            // The event id is copied from the header so the entity carries the race id directly.
            entity.m_event_id = entity.EventHeader.Id;
        }

        //Match = 1 constraint is the same as FillSingleHeaderEvent assets
        private void FillSingleHeaderWithOddsEvent(SingleHeaderWithOddsEvent entity, DalvemexLiveOdds input)
        {
            // Running the one-race check first is what allows Race[0] to be read below.
            FillSingleHeaderEvent(entity, input);

            //Build odds
            entity.Odds = new List<EventOdds>();
            // The odds list is always created, so a race without odds yields an empty list.
            if (input.Race[0].Odds != null)
            {
                foreach (Odds odds in input.Race[0].Odds)
                {
                    entity.Odds.Add(BuildEventOdds(odds));
                }
            }
        }

        /// <summary>
        /// Merges race-level properties onto the info; later properties override earlier ones field
        /// by field.
        /// </summary>
        private void MapRaceInfoProperties(RaceInfo race, Property[] properties)
        {
            foreach(Property ptr in properties)
            {
                if(ptr.distanceSpecified)
                {
                    // The distance value is stored as the text of its value, with any Name
                    // children added as translations.
                    race.Distance = new LocalizedString(ptr.distance.ToString());
                    FillLocalizedString(race.Distance, ptr);
                }

                if(ptr.distancenameSpecified)
                {
                    race.DistanceName = new LocalizedString(ptr.distancename.ToString());
                    FillLocalizedString(race.DistanceName, ptr);
                }

                 if(ptr.endtimeSpecified)
                {
                    race.EndTime = ptr.endtime.FromTimestamp();
                }

                if(ptr.starttimeSpecified)
                {
                    race.StartTime = ptr.starttime.FromTimestamp();
                }
                if(ptr.participantsSpecified)
                {
                    // The participant count is cast to int before it is stored.
                    race.NumParticipants = (int)ptr.participants;
                }
                if(ptr.trackname != null)
                {
                    race.TrackName = new LocalizedString(ptr.trackname);
                    FillLocalizedString(race.TrackName, ptr);
                }
                if(ptr.race_numberSpecified)
                {
                    race.RaceNumber = ptr.race_number;
                }
            }
        }

    #endregion Fill methods for entity construction
  }
}
