using System;
using System.Collections.Generic;
using System.Linq;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds
{
    /// <summary>
    /// The bet types of one match to register or unregister (RegisterBetTypes, UnregisterBetTypes).
    /// A struct: the request producer logs an array of these with string.Join, which is ambiguous for
    /// an array of a class type.
    /// </summary>
    [Serializable]
    public struct RegisterUnregisterBetType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterUnregisterBetType"/> struct
        /// </summary>
        /// <param name="match_id">The id of the match</param>
        /// <param name="bet_types">The bet types (at least one)</param>
        public RegisterUnregisterBetType(long match_id, IEnumerable<BetTypeEntry> bet_types)
            : this()
        {
            MatchId = match_id;
            BetTypes = bet_types == null ? new List<BetTypeEntry>() : bet_types.ToList();
        }

        /// <summary>
        /// Gets or sets the id of the match
        /// </summary>
        public long MatchId { get; set; }

        /// <summary>
        /// Gets or sets the bet types (at least one)
        /// </summary>
        public IList<BetTypeEntry> BetTypes { get; set; }

        /// <summary>
        /// Returns the entry as e.g. "42: [THREEWAY, TOTAL/3]"
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: [{1}]", MatchId, BetTypes == null ? string.Empty : string.Join(", ", BetTypes));
        }
    }

    /// <summary>
    /// A bet type, with its sub type if it has one
    /// </summary>
    [Serializable]
    public class BetTypeEntry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BetTypeEntry"/> class
        /// </summary>
        public BetTypeEntry()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BetTypeEntry"/> class
        /// </summary>
        /// <param name="type">The bet type</param>
        /// <param name="sub_type">The sub type, or null if the bet type has none</param>
        public BetTypeEntry(EventOddsType type, int? sub_type)
        {
            Type = type;
            SubType = sub_type;
        }

        /// <summary>
        /// Gets or sets the bet type
        /// </summary>
        public EventOddsType Type { get; set; }

        /// <summary>
        /// Gets or sets the sub type, or null if the bet type has none
        /// </summary>
        public int? SubType { get; set; }

        /// <summary>
        /// Returns the entry as "TYPE" or "TYPE/SubType", e.g. "TOTAL/3"
        /// </summary>
        public override string ToString()
        {
            return SubType.HasValue ? string.Format("{0}/{1}", Type, SubType) : Type.ToString();
        }
    }
}
