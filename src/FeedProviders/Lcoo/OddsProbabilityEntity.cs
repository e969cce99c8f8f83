using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
	/// <summary>
    /// Represents an additional probability for a specific match time interval
    /// </summary>
    [Serializable]
    public class OddsProbabilityEntity
    {
        /// <summary>
        /// Gets the value assigned for integer as odds or probability for outcome
        /// </summary>
        public long? Id { get; internal set; }

        /// <summary>
        /// Gets the outcome as string
        /// </summary>
        public string Outcome { get; internal set; }

        /// <summary>
        /// Gets the outcome ID
        /// </summary>
        public string OutcomeId { get; internal set; }

        /// <summary>
        /// Gets the player ID when applicable
        /// </summary>
        public string PlayerId { get; internal set; }

        /// <summary>
        /// Gets the special bet value when applicable
        /// </summary>
        public string SpecialBetValue { get; internal set; }

        /// <summary>
        /// Gets the team ID when applicable
        /// </summary>
        public string TeamId { get; internal set; }

        /// <summary>
        /// Gets the value
        /// </summary>
        public string Value { get; internal set; }

        /// <summary>
        /// Returns a <see cref="string" /> that represents the current <see cref="OddsProbabilityEntity" />.
        /// </summary>
        /// <returns>A <see cref="string" /> that represents the current <see cref="OddsProbabilityEntity" />.</returns>
        public override string ToString()
        {
            // Same shape as OddsEntity, except that Id is a nullable long here rather than a
            // nullable int. Failures while rendering fall back to a fixed string.
            try
            {
                // Properties are appended in declaration order, and Value stays the unparsed feed
                // text.
                return new ToStringBuilder<OddsProbabilityEntity>(this)
                    .Append(m => m.Id)
                    .Append(m => m.Outcome)
                    .Append(m => m.OutcomeId)
                    .Append(m => m.PlayerId)
                    .Append(m => m.SpecialBetValue)
                    .Append(m => m.TeamId)
                    .Append(m => m.Value)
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
