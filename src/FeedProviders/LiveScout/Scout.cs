using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    /// <summary>
    /// Represents a scout (event) that references related live adapters.
    /// </summary>
    [Serializable]
    public class Scout
    {
        /// <summary>
        /// Gets the identifier of the scout
        /// </summary>
        /// <value>
        /// An attribute whose value indicates the id of the related scout.
        /// </value>
        public int Id { get; internal set; }

        /// <summary>
        /// Creates a <see cref="string"/> that represents the current <see cref="Scout"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="Scout"/>.</returns>
        public override string ToString()
        {
            // Any exception is caught, so ToString on a Scout always returns a string.
            try
            {
                // Id is the only field; the text form shows only which scout is referenced.
                return new ToStringBuilder<Scout>(this)
                    .Append(this, m => m.Id)
                    .ToString();
            }
            catch (Exception)
            {
                // Shared fallback text, which does not include the Id.
                return "Error at ToString()";
            }
        }
    }
}
