using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    /// <summary>
    /// Represents the net worth for both teams (as an integer) 
    /// for a specific map/game in a match.
    /// </summary>
    [Serializable]
    public class Networth
    {
        /// <summary>
        /// Gets the map number
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the number of the map
        /// </value>
        public int MapNr { get; internal set; }

        /// <summary>
        /// Gets the net worth for team 1
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the net worth for team 1
        /// </value>
        public int T1 { get; internal set; }

        /// <summary>
        /// Gets the net worth for team 2
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the net worth for team 2
        /// </value>
        public int T2 { get; internal set; }

        /// <summary>
        /// Creates a <see cref="string"/> that represents the current <see cref="Networth"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="Networth"/>.</returns>
        public override string ToString()
        {
            // Exceptions during formatting are swallowed, so ToString on Networth always returns a
            // string.
            try
            {
                // This uses the same MapNr, T1, T2 order as Gold. Per-map gold and net worth lines
                // for one match can be read side by side without reordering.
                return new ToStringBuilder<Networth>(this)
                    .Append(this, m => m.MapNr)
                    .Append(this, m => m.T1)
                    .Append(this, m => m.T2)
                    .ToString();
            }
            catch (Exception)
            {
                // Shared fallback text, carrying no map number or team values.
                return "Error at ToString()";
            }
        }
    }
}
