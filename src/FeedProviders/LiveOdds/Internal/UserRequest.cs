using System.Collections.Generic;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// The reply to a client's request, collected entity by entity between its replystart and replyend
    /// </summary>
    public class UserRequest
    {
        /// <summary>
        /// Gets the entities of the reply, in the order received
        /// </summary>
        public List<OddsEntityBase> List { get; } = new List<OddsEntityBase>();
    }
}
