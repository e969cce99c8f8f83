/*
 * Turns a deserialized bet-data message into an LcooBetDataEntity by walking its sport, category
 * and tournament hierarchy and flattening every outright, match and three-ball into one of three
 * separate lists. Message-wide values (feed type and timestamp) are resolved once up front. Each
 * parent level's entity is built once and passed to every child builder along with those values,
 * so each child carries its full context. A missing message, Sports or Sport list throws, while
 * missing categories, outrights or tournaments are skipped.
 */
using System;
using System.Collections.Generic;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Exceptions;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.Common;
using Renlavan.SDK.FeedProviders.Lcoo;
using Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming;
using Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Scores;
using Match = Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming.Match;

namespace Renlavan.SDK.FeedProviders.Lcoo.Internal
{
    /// <summary>
    /// A <see cref="ILcooEntityFactory"/> used to build LCoO feed entities
    /// </summary>
    public class LcooEntityFactory : ILcooEntityFactory
    {
        /// <summary>
        /// The checks come first so the walk below can read Sports.Sport without further guards; an
        /// empty Sport list yields a result whose three lists are all empty.
        /// </summary>
        public LcooBetDataEntity BuildLcooEntity(DalvemexBetData orig)
        {
            if (orig == null)
            {
                throw new ArgumentNullException("orig");
            }

            Sports sports = orig.Sports;
            if (sports == null)
            {
                throw new InvalidDataReceivedException("orig.Sports should not be null");
            }

            if (sports.Sport == null)
            {
                throw new InvalidDataReceivedException("orig.Sports.Sport should not be null");
            }

            var matchEntities = new List<MatchEntity>();
            var threeBallEntities = new List<ThreeBallEntity>();
            var outrightEntities = new List<OutrightEntity>();
            DateTime? timestamp = null;
            // Timestamp is optional: when absent it stays null, but when present and
            // BuildTimestamp cannot produce a value the whole message is rejected rather than
            // passing on a null that would hide a bad value.
            if (orig.Timestamp != null)
            {
                var stamp = LcooEntityHelper.BuildTimestamp(orig.Timestamp);
                if (!stamp.HasValue)
                {
                    throw new InvalidDataReceivedException("BuildTimestamp returned null, was input invalid?");
                }
                timestamp = stamp;
            }

            FeedType? feedType = null;
            if (orig.feedtype != null)
            {
                // Converts by enum member name; when feedtype is absent, every built entity
                // receives a null feed type.
                feedType  = CommonUtils.ConvertEnumByName<FeedType>(orig.feedtype);
            }

            foreach (Sport sp in sports.Sport)
            {
                // Built once per sport, and the same instance is passed to every outright, match
                // and three-ball beneath it.
                SportEntity sportEntity = LcooEntityHelper.BuildSportEntity(sp);
                if (sp.Category != null)
                {
                    foreach (Category ca in sp.Category)
                    {
                        CategoryEntity category = LcooEntityHelper.BuildCategoryEntity(ca);

                        if (ca.Outright != null)
                        {
                            // Outrights hang directly off the category, so they receive only sport
                            // and category context and no tournament.
                            foreach (var o in ca.Outright)
                            {
                                OutrightEntity outright = LcooEntityHelper.BuildOutrightEntity(o, feedType, 
                                    timestamp, sportEntity, category);
                                outrightEntities.Add(outright);
                            }
                        }

                        if (ca.Tournament != null)
                        {
                            foreach (Tournament to in ca.Tournament)
                            {
                                TournamentEntity tournament = LcooEntityHelper.BuildTournamentEntity(to);

                                // Items is a mixed list; each element is tested separately against
                                // Match and ThreeBall, and an element of any other type produces
                                // no entity.
                                foreach (var item in to.Items)
                                {
                                    if (item is Match )
                                    {
                                        MatchEntity matchEntity = LcooEntityHelper.BuildMatchEntity((Match) item, 
                                            feedType, timestamp, 
                                            sportEntity, category, 
                                            tournament);
                                        matchEntities.Add(matchEntity);
                                    }
                                    if (item is ThreeBall)
                                    {
                                        ThreeBallEntity threeBallEntity = LcooEntityHelper.BuildThreeBallEntity((ThreeBall)item, 
                                            feedType, timestamp,
                                            sportEntity, category, 
                                            tournament);
                                        threeBallEntities.Add(threeBallEntity);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Each list keeps feed order across sports and categories, so two matches in
            // tournament A followed by one in tournament B appear as A1, A2, B1.
            var bdEntity = new LcooBetDataEntity
                               {
                                   MatchEntities = matchEntities,
                                   ThreeBallEntities = threeBallEntities,
                                   OutrightEntities = outrightEntities
                               };
            return bdEntity;
        }
    }
}
