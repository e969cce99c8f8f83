using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
	/// <summary>
    /// Represents an outright result
    /// </summary>
    [Serializable]
    public class OutrightResultEntity
	{
        /// <summary>
        /// Gets the result ID
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// Gets the dead heat factor
        /// </summary>
        public double? DeadHeatFactor { get; internal set; }

        /// <summary>
        /// Gets the value
        /// </summary>
        public string Value { get; internal set; }

        /// <summary>
        /// Returns a <see cref="string"/> that represents the current <see cref="OutrightResultEntity"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="OutrightResultEntity"/>.</returns>
        public override string ToString()
        {
            // The guard returns the fixed fallback text instead of letting the builder's exception
            // escape.
            try
            {
                // DeadHeatFactor is not part of the summary; only Id and Value are rendered.
                return new ToStringBuilder<OutrightResultEntity>(this)
                    .Append(m => m.Id)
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
