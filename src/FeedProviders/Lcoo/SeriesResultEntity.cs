using System;
using System.Linq;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
	/// <summary>
    /// Represents result text, e.g. current result
    /// </summary>
    [Serializable]
    public class SeriesResultEntity
    {
        /// <summary>
        /// Gets or sets the value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the name of the winner
        /// </summary>
        public string Winner { get; set; }

        /// <summary>
        /// Returns a <see cref="string" /> that represents the current <see cref="SeriesResultEntity" />.
        /// </summary>
        /// <returns>A <see cref="string" /> that represents the current <see cref="SeriesResultEntity" />.</returns>
        public override string ToString()
        {
            // Unlike the other entities, these properties have public setters, so values may
            // change between calls; the guard still keeps rendering from throwing.
            try
            {
                // This renders the same two properties as ToStringWithoutTypeName, but with the
                // type name header.
                return new ToStringBuilder<SeriesResultEntity>(this)
                    .Append(m => m.Value)
                    .Append(m => m.Winner)
                    .ToString();
            }
            catch (Exception)
            {
                // do not throw from ToString function implementation
                return "Error at ToString()";
            }
        }

        /// <summary>
        /// Returns a <see cref="string" /> that represents the current <see cref="SeriesResultEntity" />.
        /// </summary>
        /// <returns>A <see cref="string" /> that represents the current <see cref="SeriesResultEntity" />.</returns>
        public string ToStringWithoutTypeName()
        {
            // The catch reports the same fallback text as ToString, so the two methods cannot be
            // told apart by their failure output.
            try
            {
                // Omitting the type name lets this text be embedded inside an enclosing entity's
                // summary.
                return new ToStringBuilder<SeriesResultEntity>(this)
                    .Append(m => m.Value)
                    .Append(m => m.Winner)
                    .ToStringWithoutTypeName();
            }
            catch (Exception)
            {
                // do not throw from ToString function implementation
                return "Error at ToString()";
            }
        }
    }
}
