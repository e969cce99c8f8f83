using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    /// <summary>
    /// Represents the goals for a specific match.
    /// Note that the content/supported match properties are sport dependent.
    /// </summary>
    [Serializable]
    public class Goals
    {
        /// <summary>
        /// Gets the number of goals for team 1
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the number of goals of team 1.
        /// </value>
        public int T1 { get; internal set; }

        /// <summary>
        /// Gets the number of goals for team 2
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the number of goals of team 2.
        /// </value>
        public int T2 { get; internal set; }

        /// <summary>
        /// Gets the type of score, where is "regular" for penalty shootout type
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the score type.
        /// </value>
        public string Type { get; internal set; }

        /// <summary>
        /// Creates a <see cref="string"/> that represents the current <see cref="Goals"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="Goals"/>.</returns>
        public override string ToString()
        {
            // A failure while formatting yields a fixed message instead of an exception, so
            // logging goals cannot interrupt handling of the feed.
            try
            {
                // Fields are appended T1, T2, then Type. A line such as one for T1 2 and T2 1
                // always lists the team 1 count before the team 2 count, followed by the score
                // type.
                return new ToStringBuilder<Goals>(this)
                    .Append(this, m => m.T1)
                    .Append(this, m => m.T2)
                    .Append(this, m => m.Type)
                    .ToString();
            }
            catch (Exception)
            {
                // The same fallback text is used by every type in this namespace, so the log alone
                // does not show which type failed.
                return "Error at ToString()";
            }
        }
    }
}
