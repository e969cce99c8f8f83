using System;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.Common;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
    /// <summary>
    /// Represents a corner
    /// </summary>
    [Serializable]
    public class CornerEntity
    {
        /// <summary>
        /// Gets the number of corners
        /// </summary>
        /// <value>The number of corners</value>
        public int Count { get; internal set; }

        /// <summary>
        /// Gets the team from the corner
        /// </summary>
        /// <value>The team from the corner</value>
        public Team Team { get; internal set; }

        /// <summary>
        /// Gets the timing of the corner
        /// </summary>
        /// <value>The timing of the corner</value>
        public string Type { get; internal set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Any exception gives a fixed error text instead.
            try
            {
                // Count is an int, so a missing count shows as 0.
                return new ToStringBuilder<CornerEntity>(this)
                    .Append(m => m.Count)
                    .Append(m => m.Team)
                    .Append(m => m.Type)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
