using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
    /// <summary>
    /// Class AggregateScoreEntity
    /// </summary>
    [Serializable]
    public class AggregateScoreEntity : SeriesResultEntity
    {
        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Formatting errors are caught so that logging an entity never throws.
            try
            {
                // Uses the base series result text without the type name, so the output shows this
                // type's name only once.
                return new ToStringBuilder<AggregateScoreEntity>(this)
                    .Append(ToStringWithoutTypeName())
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
