using System;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.Common;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
	/// <summary>
    /// Represents a single goal
    /// </summary>
    [Serializable]
    public class GoalEntity
    {
        /// <summary>
        /// Gets the scorer
        /// </summary>
        public PlayerEntity Player { get; internal set; }

        /// <summary>
        /// Gets the id of the goal
        /// </summary>
        public long Id { get; internal set; }

        /// <summary>
        /// Gets the scoring team
        /// </summary>
        public Team ScoringTeam { get; internal set; }

        /// <summary>
        /// Gets the score resulting from the goal
        /// </summary>
        public HomeAway<long?> Score { get; internal set; }

        /// <summary>
        /// Gets time in minutes
        /// </summary>
        public string Time { get; internal set; }

        /// <summary>
        /// Gets the type of the goal
        /// </summary>
        public string Type { get; internal set; }

        /// <summary>
        /// Returns a <see cref="string"/> that represents the current <see cref="GoalEntity"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="GoalEntity"/>.</returns>
        public override string ToString()
        {
            // Any exception from building the summary is caught here, so logging or debugging a
            // goal with half-filled properties never throws from ToString.
            try
            {
                // Player and ScoringTeam are rendered through their own ToString, so a failure
                // inside a nested entity yields its own fallback text instead of escaping here.
                return new ToStringBuilder<GoalEntity>(this)
                    // Object properties
                    .Append(m => m.Id)
                    .Append(m => m.Player)
                    .Append(m => m.Score)
                    .Append(m => m.ScoringTeam)
                    .Append(m => m.Time)
                    .Append(m => m.Type)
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
