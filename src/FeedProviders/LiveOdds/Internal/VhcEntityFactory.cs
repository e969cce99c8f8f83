using System.Collections.Generic;
using System.Linq;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Vhc;
using Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vhc.Incoming;
using VdrMessage = Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vdr.Incoming.DalvemexLiveOdds;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// Implements entity factory for messages sent by a virtual horse racing provider (VHC). A Vhc message
    /// has the layout of a Vdr message but for the competitors' properties (horse and jockey instead of
    /// dog), so it is read again as a Vdr message and built by <see cref="VdrEntityFactory"/>; the
    /// competitors are then completed from the Vhc properties.
    /// </summary>
    public class VhcEntityFactory : VdrEntityFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VhcEntityFactory" /> class.
        /// </summary>
        /// <param name="server_timekeeper">The server timekeeper (for the artificial bet stops).</param>
        public VhcEntityFactory(ITimeKeeper server_timekeeper)
            : base(server_timekeeper)
        {
        }

        /// <summary>
        /// Builds the alive.
        /// </summary>
        public Alive buildAlive(DalvemexLiveOdds input) => base.buildAlive(AsVdr(input));

        /// <summary>
        /// Builds the bet start.
        /// </summary>
        public BetStart buildBetStart(DalvemexLiveOdds input) => base.buildBetStart(AsVdr(input));

        /// <summary>
        /// Builds the bet stop.
        /// </summary>
        public BetStop buildBetStop(DalvemexLiveOdds input) => base.buildBetStop(AsVdr(input));

        /// <summary>
        /// Builds the odds change.
        /// </summary>
        public OddsChange buildOddsChange(DalvemexLiveOdds input) => base.buildOddsChange(AsVdr(input));

        /// <summary>
        /// Builds the bet cancel.
        /// </summary>
        public BetCancel buildBetCancel(DalvemexLiveOdds input) => base.buildBetCancel(AsVdr(input));

        /// <summary>
        /// Builds the bet clear.
        /// </summary>
        public BetClear buildBetClear(DalvemexLiveOdds input) => base.buildBetClear(AsVdr(input));

        /// <summary>
        /// Builds the reply start or end.
        /// </summary>
        public ReplyStartEnd buildReplyStartEnd(DalvemexLiveOdds input) => base.buildReplyStartEnd(AsVdr(input));

        /// <summary>
        /// Builds the MetaInfo; its races' competitors are <see cref="RaceCompetitorVhc"/>.
        /// </summary>
        public MetaInfo buildMetaInfo(DalvemexLiveOdds input)
        {
            var entity = base.buildMetaInfo(AsVdr(input));
            // one race info per race, in the order of the message
            var race_infos = ((RaceMetaData)entity.MetaInfoDataContainer).RaceHeaderInfos;
            for (int i = 0; i < race_infos.Count; i++)
            {
                race_infos[i].RaceInfo.Competitors = BuildCompetitors(race_infos[i].RaceInfo.Competitors, input.Race[i].Competitors);
            }
            return entity;
        }

        /// <summary>
        /// Builds the race result; its competitors are <see cref="RaceCompetitorVhc"/>.
        /// </summary>
        public RaceResult buildRaceResult(DalvemexLiveOdds input)
        {
            var entity = base.buildRaceResult(AsVdr(input));
            if (entity.Results != null)
            {
                entity.Results = BuildCompetitors(entity.Results, input.Race[0].Result);
            }
            return entity;
        }

        private static VdrMessage AsVdr(DalvemexLiveOdds input) => input.ReadAs<VdrMessage>();

        /// <summary>
        /// Builds the Vhc competitors from the ones built from the Vdr message (position, time, start box)
        /// and the Vhc properties at the same places
        /// </summary>
        private static List<RaceCompetitor> BuildCompetitors(List<RaceCompetitor> built, Property[][] properties)
        {
            return built.Select((common, index) => (RaceCompetitor)BuildCompetitor(common, properties[index])).ToList();
        }

        private static RaceCompetitorVhc BuildCompetitor(RaceCompetitor common, IEnumerable<Property> properties)
        {
            var competitor = new RaceCompetitorVhc { Position = common.Position, Time = common.Time, StartBox = common.StartBox };
            // a later property's value replaces an earlier one's, as for the other competitor fields
            foreach (var property in properties)
            {
                if (property.horseidSpecified)
                {
                    competitor.HorseId = property.horseid;
                }
                if (property.horsename != null)
                {
                    competitor.HorseName = Localized(property.horsename, property);
                }
                if (property.jockeyid != null)
                {
                    competitor.JockeyId = property.jockeyid;
                }
                if (property.jockeyname != null)
                {
                    competitor.JockeyName = Localized(property.jockeyname, property);
                }
            }
            return competitor;
        }

        /// <summary>
        /// The text with the property's translations (its Name elements)
        /// </summary>
        private static LocalizedString Localized(string text, Property property)
        {
            var localized = new LocalizedString(text);
            foreach (var name in property.Name ?? Enumerable.Empty<Name>())
            {
                localized.AddTranslation(name.lang, name.Value);
            }
            return localized;
        }
    }
}
