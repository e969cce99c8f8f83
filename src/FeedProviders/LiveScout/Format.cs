using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    /// <summary>
    /// Represents a format of a match (i.e. bo3, bo5, R2, 40p...)
    /// </summary>
    [Serializable]
    public class Format
    {
        /// <summary>
        /// Gets the type of format
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the <see cref="FormatType"/>
        /// </value>
        public FormatType Type { get; internal set; }

        /// <summary>
        /// Gets the value of the format
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the value of the format
        /// </value>
        public int Value { get; internal set; }

        /// <summary>
        /// Creates a <see cref="string"/> that represents the current <see cref="Format"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="Format"/>.</returns>
        public override string ToString()
        {
            // Formatting errors turn into a fixed message, so logging a Format never throws from
            // this method.
            try
            {
                // Type is appended before Value. The pair only makes sense together, because Value
                // counts in whatever unit the FormatType implies.
                return new ToStringBuilder<Format>(this)
                    .Append(this, m => m.Type)
                    .Append(this, m => m.Value)
                    .ToString();
            }
            catch (Exception)
            {
                // This is the shared fallback text; it carries no field values.
                return "Error at ToString()";
            }
        }
    }
}
