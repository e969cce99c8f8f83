using System;
using System.Collections.Generic;
using System.Linq;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
	/// <summary>
    /// Represents the intermediate score elements
    /// </summary>
    [Serializable]
    public class ScoresInfoEntity
    {
        /// <summary>
        /// Gets a collection of score elements
        /// </summary>
        public List<TypeValueTuple> Scores { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the match was decided by FA
        /// </summary>
        public bool DecidedByFa { get; internal set; }

        /// <summary>
        /// Returns a <see cref="string" /> that represents the current <see cref="ScoresInfoEntity" />.
        /// </summary>
        /// <returns>A <see cref="string" /> that represents the current <see cref="ScoresInfoEntity" />.</returns>
        public override string ToString()
        {
            // Guarded so a null Scores list never makes ToString throw.
            try
            {
                // DecidedByFa is a plain bool, so it prints false when absent.
                return new ToStringBuilder<ScoresInfoEntity>(this)
                    .Append(m => m.DecidedByFa)
                    .Append(m => m.Scores)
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
