using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
	/// <summary>
    /// Represents a single odds
    /// </summary>
    [Serializable]
    public class OddsEntity
    {
        /// <summary>
        /// Gets the value assigned for integer as odds or probability for outcome
        /// </summary>
        public int? Id { get; internal set; }

        /// <summary>
        /// Gets the outcome as string
        /// </summary>
        public string OutCome { get; internal set; }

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
        /// Gets the value assigned for odds or probability for outcome
        /// </summary>
        public string Value { get; internal set; }

        /// <summary>
        /// Returns a <see cref="string" /> that represents the current <see cref="OddsEntity" />.
        /// </summary>
        /// <returns>A <see cref="string" /> that represents the current <see cref="OddsEntity" />.</returns>
        public override string ToString()
        {
            // Every property is optional and is stored as text, apart from the nullable Id, so the
            // summary must cope with any of them being null. Any exception still yields the
            // fallback string.
            try
            {
                // Value is kept as the raw string from the feed, with no numeric parsing, so odds
                // are shown exactly as received.
                return new ToStringBuilder<OddsEntity>(this)
                    .Append(m => m.Id)
                    .Append(m => m.OutCome)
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
