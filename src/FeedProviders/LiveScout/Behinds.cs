using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    /// <summary>
    /// Represents a behinds for both teams in a match.
    /// </summary>
    [Serializable]
    public class Behinds
    {
        /// <summary>
        /// Gets the number of behinds for team 1.
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the number of behinds for team 1.
        /// </value>
        public int T1 { get; internal set; }

        /// <summary>
        /// Gets the number of behinds for team 2.
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the number of behinds for team 2.
        /// </value>
        public int T2 { get; internal set; }

        /// <summary>
        /// Gets the type where "regular" for regular score.
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the type of score.
        /// </value>
        public string Type { get; internal set; }

        /// <summary>
        /// Creates a <see cref="string"/> that represents the current <see cref="Behinds"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="Behinds"/>.</returns>
        public override string ToString()
        {
            // Any exception while formatting is caught here, so logging Behinds cannot throw.
            try
            {
                // This follows the same T1, T2, Type order as Goals, so goal and behind lines for
                // one match line up field by field when read together.
                return new ToStringBuilder<Behinds>(this)
                    .Append(this, m => m.T1)
                    .Append(this, m => m.T2)
                    .Append(this, m => m.Type)
                    .ToString();
            }
            catch (Exception)
            {
                // This fixed text replaces all three values on failure.
                return "Error at ToString()";
            }
        }
    }
}
