using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    /// <summary>
    /// Represents time at which gold was achieved per map/game for both teams in a match.
    /// Representative sports: ESports.
    /// </summary>
    [Serializable]
    public class Gold
    {
        /// <summary>
        /// Gets the map number
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the number of a map.
        /// </value>
        public int MapNr { get; internal set; }

        /// <summary>
        /// Gets the time at which gold was achieved for team 1
        /// </summary>
        /// <value>
        /// An attribute whose value indicates time at which gold was achieved for team 1. 
        /// </value>
        public int T1 { get; internal set; }

        /// <summary>
        /// Gets the time at which gold was achieved for team 2
        /// </summary>
        /// <value>
        /// An attribute whose value indicates time at which gold was achieved for team 2. 
        /// </value>
        public int T2 { get; internal set; }

        /// <summary>
        /// Creates a <see cref="string"/> that represents the current <see cref="Gold"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="Gold"/>.</returns>
        public override string ToString()
        {
            // Formatting failures are turned into a fixed message, so logging Gold never throws.
            try
            {
                // MapNr comes first so each line is keyed by map. For example, map 2 with team
                // values T1 and T2 reads map, team 1, team 2, and several maps logged in a row can
                // be told apart.
                return new ToStringBuilder<Gold>(this)
                    .Append(this, m => m.MapNr)
                    .Append(this, m => m.T1)
                    .Append(this, m => m.T2)
                    .ToString();
            }
            catch (Exception)
            {
                // Shared fallback text; it does not say which map failed.
                return "Error at ToString()";
            }
        }
    }
}
