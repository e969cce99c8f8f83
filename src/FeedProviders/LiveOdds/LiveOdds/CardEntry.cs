using System;
using System.Collections.Generic;
using Renlavan.SDK.FeedProviders.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds
{
    /// <summary>
    /// One entry of the card summary of a match
    /// </summary>
    [Serializable]
    public class CardEntry
    {
        /// <summary>
        /// Gets the id of the entry, or null if not given
        /// </summary>
        public long? Id { get; internal set; }

        /// <summary>
        /// Gets the name of the player who got the card
        /// </summary>
        public string AffectedPlayer { get; internal set; }

        /// <summary>
        /// Gets the id of the player who got the card, or null if not given
        /// </summary>
        public long? PlayerId { get; internal set; }

        /// <summary>
        /// Gets the team that got the card
        /// </summary>
        public Team AffectedTeam { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the card was cancelled
        /// </summary>
        public bool Cancelled { get; internal set; }

        /// <summary>
        /// Gets the match time of the card
        /// </summary>
        public int Time { get; internal set; }

        /// <summary>
        /// Gets the kind of card
        /// </summary>
        public Card Type { get; internal set; }
    }

    /// <summary>
    /// Orders card entries by time, then by id
    /// </summary>
    public class CardEntryComparer : IComparer<CardEntry>
    {
        /// <summary>
        /// Compares two card entries by time, then by id (null entries first)
        /// </summary>
        public int Compare(CardEntry x, CardEntry y)
        {
            if (ReferenceEquals(x, y))
            {
                return 0;
            }
            if (x == null)
            {
                return -1;
            }
            if (y == null)
            {
                return 1;
            }
            var by_time = x.Time.CompareTo(y.Time);
            return by_time != 0 ? by_time : Nullable.Compare(x.Id, y.Id);
        }
    }
}
