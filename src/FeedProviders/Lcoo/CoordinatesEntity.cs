using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
    /// <summary>
    /// Represents the coordinates of e.g. a venue
    /// </summary>
    [Serializable]
    public class CoordinatesEntity
    {
        /// <summary>
        ///  Gets the latitude coordinate
        /// </summary>
        /// <value>The latitude coordinate</value>
        public float Latitude { get; internal set; }

        /// <summary>
        /// Gets the longitude coordinate
        /// </summary>
        /// <value>The longitude coordinate</value>
        public float Longitude { get; internal set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Formatting errors give a fixed string.
            try
            {
                // base is object, so this adds the type name ahead of the two float coordinates.
                return new ToStringBuilder<CoordinatesEntity>(this)
                    .Append(base.ToString())
                    .Append(m => m.Latitude)
                    .Append(m => m.Longitude)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
