using System;
using Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds;
using Renlavan.SDK.ProtocolProviders;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// The test manager of a LiveOdds feed that runs against the test server
    /// </summary>
    public class LiveOddsTestManager : ILiveOddsTestManager
    {
        /// <summary>
        /// The protocol provider of the feed
        /// </summary>
        private readonly IProtocolProvider m_protocol_provider;

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveOddsTestManager"/> class
        /// </summary>
        /// <param name="protocol_provider">The protocol provider of the feed</param>
        public LiveOddsTestManager(IProtocolProvider protocol_provider)
        {
            if (protocol_provider == null)
            {
                throw new ArgumentNullException("protocol_provider");
            }
            m_protocol_provider = protocol_provider;
        }
    }
}
