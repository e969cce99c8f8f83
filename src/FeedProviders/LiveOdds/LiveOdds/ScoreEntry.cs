using System;
using System.Collections.Generic;
using Renlavan.SDK.FeedProviders.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds
{
    /// <summary>
    /// One entry of the score summary of a match
    /// </summary>
    [Serializable]
    public class ScoreEntry
    {
        /// <summary>
        /// Gets the id of the entry, or null if not given
        /// </summary>
        public long? Id { get; internal set; }

        /// <summary>
        /// Gets the name of the player who scored
        /// </summary>
        public string AffectedPlayer { get; internal set; }

        /// <summary>
        /// Gets the id of the player who scored, or null if not given
        /// </summary>
        public long? PlayerId { get; internal set; }

        /// <summary>
        /// Gets the team that scored (NONE if not given)
        /// </summary>
        public Team AffectedTeam { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the score was cancelled
        /// </summary>
        public bool Cancelled { get; internal set; }

        /// <summary>
        /// Gets the match time of the score
        /// </summary>
        public int Time { get; internal set; }

        /// <summary>
        /// Gets the kind of score
        /// </summary>
        public OddsScoreType Type { get; internal set; }

        /// <summary>
        /// Gets the score after this entry
        /// </summary>
        public HomeAway<double> Score { get; internal set; }
    }

    /// <summary>
    /// Orders score entries by time, then by id
    /// </summary>
    public class ScoreEntryComparer : IComparer<ScoreEntry>
    {
        /// <summary>
        /// Compares two score entries by time, then by id (null entries first)
        /// </summary>
        public int Compare(ScoreEntry x, ScoreEntry y)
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
