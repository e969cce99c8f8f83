using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
    /// <summary>
    /// Represents a card
    /// </summary>
    [Serializable]
    public class CardEntity
    {
        /// <summary>
        /// Gets the player receiving the card
        /// </summary>
        /// <value>The player receiving the card</value>
        public PlayerEntity Player { get; internal set; }

        /// <summary>
        /// Gets the id of the card given to the player
        /// </summary>
        /// <value>The id of the card</value>
        public long Id { get; internal set; }

        /// <summary>
        /// Gets the match time of when the card was given
        /// </summary>
        /// <value>The match time of when the card was given</value>
        public string Time { get; internal set; }

        /// <summary>
        /// Gets the type of the card
        /// </summary>
        /// <value>The type of the card</value>
        public CardType? Type { get; internal set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Formatting errors give a fixed string, so callers that log this entity never see an
            // exception.
            try
            {
                // Player is formatted through its own ToString, so a failure there ends up in this
                // catch too. Type is nullable and may be empty.
                return new ToStringBuilder<CardEntity>(this)
                    .Append(m => m.Id)
                    .Append(m => m.Player)
                    .Append(m => m.Time)
                    .Append(m => m.Type)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
