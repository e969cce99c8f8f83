using System;
using System.Collections.Generic;
using Renlavan.SDK.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// The odds of one bet type of an event with its outcomes
    /// </summary>
    [Serializable]
    public class EventOdds
    {
        /// <summary>
        /// Gets the id of the odds
        /// </summary>
        public long Id { get; internal set; }

        /// <summary>
        /// Gets the bet type
        /// </summary>
        public EventOddsType Type { get; internal set; }

        /// <summary>
        /// Gets the bet type id (the wire typeid)
        /// </summary>
        public int TypeId { get; internal set; }

        /// <summary>
        /// Gets the sub type of the bet type, or null if it has none
        /// </summary>
        public int? SubType { get; internal set; }

        /// <summary>
        /// Gets the name of the bet type with its translations, or null if it is not known
        /// </summary>
        public LocalizedString Name { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the odds are active (may be bet on)
        /// </summary>
        public bool Active { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the odds changed with this message, or null if not given
        /// </summary>
        public bool? Changed { get; internal set; }

        /// <summary>
        /// Gets the combination value, or null if not given
        /// </summary>
        public int? Combination { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether these are the most balanced odds of their bet type, or null if not given
        /// </summary>
        public bool? MostBalanced { get; internal set; }

        /// <summary>
        /// Gets the special odds value (e.g. the handicap or total line)
        /// </summary>
        public string SpecialOddsValue { get; internal set; }

        /// <summary>
        /// Gets the free text of the odds
        /// </summary>
        public string Freetext { get; internal set; }

        /// <summary>
        /// Gets the "for the rest" value (score from which the rest of the match is bet on)
        /// </summary>
        public string ForTheRest { get; internal set; }

        /// <summary>
        /// Gets the outcomes, keyed by the international outcome name
        /// </summary>
        public IDictionary<string, EventOddsField> OddsFields { get; internal set; }
    }
}
