using System;
using Renlavan.SDK.FeedProviders.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Outrights
{
    /// <summary>
    /// The meta data of an outright: its name, end, sport, category, tournament and season
    /// </summary>
    [Serializable]
    public class OutrightInfo
    {
        /// <summary>
        /// Gets the name of the outright
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// Gets the end of the outright (UTC)
        /// </summary>
        public DateTime EndDate { get; internal set; }

        /// <summary>
        /// Gets the sport, or null if not given
        /// </summary>
        public IdNameTuple Sport { get; internal set; }

        /// <summary>
        /// Gets the category, or null if not given
        /// </summary>
        public IdNameTuple Category { get; internal set; }

        /// <summary>
        /// Gets the tournament, or null if not given
        /// </summary>
        public IdNameTuple Tournament { get; internal set; }

        /// <summary>
        /// Gets the unique tournament, or null if not given
        /// </summary>
        public IdNameTuple UniqueTournament { get; internal set; }

        /// <summary>
        /// Gets the season, or null if not given
        /// </summary>
        public IdNameTuple Season { get; internal set; }
    }
}
