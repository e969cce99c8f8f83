using System;
using System.Collections.Generic;
using System.Linq;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
	/// <summary>
    /// Represents a collection of <see cref="PlayerEntity"/> instances
    /// </summary>
	[Serializable]
    public class PlayersEntity
    {
        /// <summary>
        /// Gets the collection of players
        /// </summary>
        public List<PlayerEntity> Players { get; internal set; }

        /// <summary>
        /// Returns a <see cref="string"/> that represents the current <see cref="PlayersEntity"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="PlayersEntity"/>.</returns>
        public override string ToString()
        {
            // Any failure while rendering the player list falls back to the fixed string.
            try
            {
                // The type derives from object, so base.ToString here yields the plain type name.
                return new ToStringBuilder<PlayersEntity>(this)
                    .Append(base.ToString())
                    .Append(m => m.Players)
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
