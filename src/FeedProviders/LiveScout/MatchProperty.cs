using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    /// <summary>
    /// Represents additional match properties for a specific match.
    /// Note that the content/supported match properties are sport dependent.
    /// </summary>
    [Serializable]
    public class MatchProperty
    {
        /// <summary>
        /// Gets the type of the match property
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the type of property
        /// </value>
        public string Type { get; internal set; }
        /// <summary>
        /// Gets the value of the match property
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the value of property
        /// </value>
        public string Value { get; internal set; }

        /// <summary>
        /// Creates a <see cref="string"/> that represents the current <see cref="MatchProperty"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="MatchProperty"/>.</returns>
        public override string ToString()
        {
            // Any exception raised while building the text becomes a fixed message, so logging a
            // MatchProperty never throws from here.
            try
            {
                // The fields appear in the text in the order they are appended: Type first, then
                // Value. Reordering these calls changes every log line written for a match
                // property.
                return new ToStringBuilder<MatchProperty>(this)
                    .Append(this, m => m.Type)
                    .Append(this, m => m.Value)
                    .ToString();
            }
            catch (Exception)
            {
                // The message names no field, so a failed log entry cannot be traced back to a
                // particular property value.
                return "Error at ToString()";
            }
        }
    }
}
