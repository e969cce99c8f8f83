using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
    /// <summary>
    /// Represents a betfair id.
    /// </summary>
    [Serializable]
    public class BetfairIdEntity
    {
        /// <summary>
        /// Gets the event identifier.
        /// </summary>
        /// <value>The event identifier.</value>
        public int EventId { get; internal set; }

        /// <summary>
        /// Gets the first runner.
        /// </summary>
        /// <value>The first runner.</value>
        public int Runner1 { get; internal set; }

        /// <summary>
        /// Gets the second runner.
        /// </summary>
        /// <value>The second runner.</value>
        public int Runner2 { get; internal set; }

        /// <summary>
        /// Gets the sport identifier.
        /// </summary>
        /// <value>The sport identifier.</value>
        public int SportId { get; internal set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Formatting failures give a fixed error string, so ToString never throws.
            try
            {
                // All four ids are ints, so a value that was never set shows as 0.
                return new ToStringBuilder<BetfairIdEntity>(this)
                    .Append(m => m.EventId)
                    .Append(m => m.Runner1)
                    .Append(m => m.Runner2)
                    .Append(m => m.SportId)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
