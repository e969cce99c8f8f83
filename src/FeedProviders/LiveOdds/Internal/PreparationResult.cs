using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// A prepared request: its number and the action that sends it
    /// </summary>
    public class PreparationResult
    {
        /// <summary>
        /// Gets or sets the request number, which the server echoes as the reply number
        /// </summary>
        public long ReplyNumber { get; set; }

        /// <summary>
        /// Gets or sets the action that sends the request
        /// </summary>
        public Action Execute { get; set; }
    }
}
