using System;
using System.Collections.Generic;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
    /// <summary>
    /// Represents corners
    /// </summary>
    [Serializable]
    public class CornersEntity
    {
        /// <summary>
        /// Gets the corners
        /// </summary>
        /// <value>The corners</value>
        public List<CornerEntity> Corners { get; internal set; }

        /// <summary>
        /// Gets value indicating if corner is doubtful
        /// </summary>
        /// <value>The doubtful</value>
        public bool Doubtful { get; internal set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Formatting errors give a fixed error string.
            try
            {
                // Each corner is formatted in turn; a failure in any of them leads to this
                // method's error text.
                return new ToStringBuilder<CornersEntity>(this)
                    .Append(m => m.Corners)
                    .Append(m => m.Doubtful)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
