using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    /// <summary>
    /// Represents innings for both teams in a match.
    /// </summary>
    [Serializable]
    public class Innings
    {
        /// <summary>
        /// Gets the number of dismissals
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the number of dismissals
        /// </value>
        public int Dismissals { get; internal set; }

        /// <summary>
        /// Gets the number of runs
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the number of runs
        /// </value>
        public int Runs { get; internal set; }

        /// <summary>
        /// Gets the status identifier of this instance.
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the status id
        /// </value>
        public int StatusId { get; internal set; }

        /// <summary>
        /// Gets the status name of this instance. (e.g. Innings Break).
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the status name
        /// </value>
        public string StatusName { get; internal set; }

        /// <summary>
        /// Creates a <see cref="string"/> that represents the current <see cref="Innings"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="Innings"/>.</returns>
        public override string ToString()
        {
            // Every exception from the builder is caught, so ToString on Innings always returns a
            // string.
            try
            {
                // Fields are appended in declaration order: Dismissals, Runs, StatusId,
                // StatusName. StatusId and StatusName sit side by side, so the numeric and
                // readable status stay next to each other in the log.
                return new ToStringBuilder<Innings>(this)
                    .Append(this, m => m.Dismissals)
                    .Append(this, m => m.Runs)
                    .Append(this, m => m.StatusId)
                    .Append(this, m => m.StatusName)
                    .ToString();
            }
            catch (Exception)
            {
                // On failure none of the four values appear, only this fixed text.
                return "Error at ToString()";
            }
        }
    }
}
