using System;
using System.Collections.Generic;
using System.Linq;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
	/// <summary>
    /// Represents an additional probability for a specific match time interval
    /// </summary>
    [Serializable]
    public class ProbabilityEntity
    {
        /// <summary>
        /// Gets the collection of <see cref="OddsProbabilityEntity"/> entities
        /// </summary>
        public List<OddsProbabilityEntity> OddsProbabilities { get; internal set; }

        /// <summary>
        /// Gets the type of the odds
        /// </summary>
        public int OddsType { get; internal set; }

        /// <summary>
        /// Returns a <see cref="string" /> that represents the current <see cref="ProbabilityEntity" />.
        /// </summary>
        /// <returns>A <see cref="string" /> that represents the current <see cref="ProbabilityEntity" />.</returns>
        public override string ToString()
        {
            // A null or failing probability list collapses to the fallback string rather than
            // throwing.
            try
            {
                // OddsType is an int, so it renders as 0 when the feed omitted it.
                return new ToStringBuilder<ProbabilityEntity>(this)
                    .Append(m => m.OddsProbabilities)
                    .Append(m => m.OddsType)
                    .ToString();
            }
            catch (Exception)
            {
                // do not throw from ToString function implementation
                return "Error at ToString()";
            }
        }
    }
}
