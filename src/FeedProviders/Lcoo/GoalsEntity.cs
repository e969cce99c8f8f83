using System;
using System.Collections.Generic;
using System.Linq;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
	/// <summary>
    /// Represents goals
    /// </summary>
    [Serializable]
    public class GoalsEntity
    {
        /// <summary>
        /// Gets the collection of goals
        /// </summary>
        public List<GoalEntity> Goals { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether goals are doubtful
        /// </summary>
        public bool Doubtful { get; internal set; }

        /// <summary>
        /// Returns a <see cref="string"/> that represents the current <see cref="GoalsEntity"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="GoalsEntity"/>.</returns>
        public override string ToString()
        {
            // The fallback text is returned whenever the builder throws, so callers always receive
            // a string, even when Goals is null.
            try
            {
                // Goals is a list of GoalEntity; each element is rendered with the GoalEntity
                // summary, which carries its own exception guard.
                return new ToStringBuilder<GoalsEntity>(this)
                    .Append(m => m.Doubtful)
                    .Append(m => m.Goals)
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
