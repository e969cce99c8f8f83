using System;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    /// <summary>
    /// Represents a match role - the type of role
    /// </summary>
    [Serializable]
    public class MatchRole
    {
        /// <summary>
        /// Gets or sets the description
        /// </summary>
        /// <value>
        /// The match role description
        /// </value>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the identifier
        /// </summary>
        /// <value>
        /// The match role identifier.
        /// </value>
        public int Id { get; set; }

        /// <summary>
        /// Creates a <see cref="string"/> that represents the current <see cref="MatchRole"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="MatchRole"/>.</returns>
        public override string ToString()
        {
            // Any exception while formatting is caught, so logging a MatchRole never throws.
            try
            {
                // Description comes before Id here, unlike Court, which puts its Id before its
                // Name.
                return new ToStringBuilder<MatchRole>(this)
                    .Append(this, m => m.Description)
                    .Append(this, m => m.Id)
                    .ToString();
            }
            catch (Exception)
            {
                // This is the same fixed fallback text as the other types.
                return "Error at ToString()";
            }
        }
    }
}
