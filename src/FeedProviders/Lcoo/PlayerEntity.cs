using System;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
	/// <summary>
    /// Extends text entity and
    /// Represents a player, including jockey or rider
    /// </summary>
	[Serializable]
    public class PlayerEntity : TextsEntity
    {
        /// <summary>
        /// Gets the ID that identifies the player
        /// </summary>
        public long? Id { get; internal set; }

        /// <summary>
        /// Gets localized name(s) of the player
        /// </summary>
        public LocalizedString Name { get; internal set; }

        /// <summary>
        /// Gets the order
        /// </summary>
        public int Order { get; internal set; }

        /// <summary>
        /// Gets the super ID
        /// </summary>
        public long? SuperId { get; internal set; }

        /// <summary>
        /// Gets the id of the team to which the player belongs
        /// </summary>
        public long? TeamId { get; internal set; }

        /// <summary>
        /// Gets the value
        /// </summary>
        public string Value { get; internal set; }

        /// <summary>
        /// Returns a <see cref="string"/> that represents the current <see cref="PlayerEntity"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="PlayerEntity"/>.</returns>
        public override string ToString()
        {
            // Exceptions from the inherited TextsEntity rendering are caught here too.
            try
            {
                // The inherited TextsEntity part is rendered first without a type name, so its
                // values come before the player's own properties under a single PlayerEntity
                // header.
                return new ToStringBuilder<PlayerEntity>(this)
                    .Append(ToStringWithoutTypeName())
                    .Append(m => m.Id)
                    .Append(m => m.Name)
                    .Append(m => m.Order)
                    .Append(m => m.SuperId)
                    .Append(m => m.TeamId)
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
