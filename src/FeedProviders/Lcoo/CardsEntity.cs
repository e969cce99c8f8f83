using System;
using System.Collections.Generic;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
    /// <summary>
    /// Represents a list of cards
    /// </summary>
    [Serializable]
    public class CardsEntity
    {
        /// <summary>
        /// Gets the list of cards
        /// </summary>
        /// <value>The list of cards</value>
        public List<CardEntity> Cards { get; internal set; }

        /// <summary>
        /// Gets value indicating if cards are doubtful
        /// </summary>
        /// <value>The doubtful</value>
        public bool Doubtful { get; internal set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // An exception while formatting gives a fixed error text instead.
            try
            {
                // Each card in the list is formatted in turn, so a single bad card falls back to
                // this method's error text.
                return new ToStringBuilder<CardsEntity>(this)
                    .Append(m => m.Cards)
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
