using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
    /// <summary>
    /// Represents a bet result
    /// </summary>
    [Serializable]
    public class BetResultEntity
    {
        /// <summary>
        /// Gets the id of the void factor
        /// </summary>
        /// <value>The void factor</value>
        public string VoidFactor { get; internal set; }

        /// <summary>
        /// Gets the status of the bet
        /// </summary>
        /// <value> true if the bet is a win, false if the bet is lost and null if the bet is cancelled</value>
        public bool? Status { get; internal set; }

        /// <summary>
        /// Gets the reason for the bet result type
        /// </summary>
        /// <value>The reason for the bet result type</value>
        public string Reason { get; internal set; }

        /// <summary>
        /// Gets the value specifying the bet type
        /// </summary>
        /// <value>The id of the bet</value>
        public long OddsType { get; internal set; }

        /// <summary>
        /// Gets the value specifying the result
        /// </summary>
        /// <value>The value specifying the result</value>
        public string Outcome { get; internal set; }

        /// <summary>
        /// Gets the player id
        /// </summary>
        /// <value>The player id</value>
        public string PlayerId { get; internal set; }

        /// <summary>
        /// Gets the team id
        /// </summary>
        /// <value>The team id</value>
        public string TeamId { get; internal set; }

        /// <summary>
        /// Gets special bet value
        /// </summary>
        /// <value>The special bet value</value>
        public string SpecialBetValue { get; internal set; }

        /// <summary>
        /// Gets outcome id value
        /// </summary>
        /// <value>The outcome id value</value>
        public string OutcomeId { get; internal set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Any exception while building the text gives a fixed error string instead.
            try
            {
                // Fields are added in alphabetical order, not in the order they are declared.
                // Status is nullable, so a cancelled bet shows an empty status and not false.
                return new ToStringBuilder<BetResultEntity>(this)
                    .Append(m => m.OddsType)
                    .Append(m => m.Outcome)
                    .Append(m => m.OutcomeId)
                    .Append(m => m.PlayerId)
                    .Append(m => m.Reason)
                    .Append(m => m.SpecialBetValue)
                    .Append(m => m.Status)
                    .Append(m => m.TeamId)
                    .Append(m => m.VoidFactor)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
