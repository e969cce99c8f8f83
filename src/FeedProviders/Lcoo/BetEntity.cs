using System;
using System.Collections.Generic;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
    /// <summary>
    /// Represents a bet.
    /// </summary>
    [Serializable]
    public class BetEntity
    {
        /// <summary>
        /// Gets the odds for the current bet.
        /// </summary>
        /// <value>Available odds for the current bet.</value>
        public List<OddsEntity> Odds { get; set; }

        /// <summary>
        /// Gets the odds type of the current bet.
        /// </summary>
        /// <value>The odds type.</value>
        public int OddsType { get; set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Any exception during formatting gives a fixed error text instead.
            try
            {
                // A null Odds list is passed to the builder as it is; how it is shown is up to
                // ToStringBuilder.
                return new ToStringBuilder<BetEntity>(this)
                    .Append(m => m.Odds)
                    .Append(m => m.OddsType)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
