using System;
using Renlavan.SDK.Common;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.ReliableLog;
using Renlavan.SDK.Services.SdkConfiguration;

namespace Renlavan.SDK.Services.SdkConfigurationManipulation
{
    /// <summary>
    /// Builds a configured feed's protocol provider over its connection provider
    /// </summary>
    public interface IProviderFactory
    {
        /// <summary>
        /// Builds the protocol provider of a LiveOdds-family feed; null when the feed is not configured
        /// </summary>
        IProtocolProvider BuildLiveOddsProvider(ISdkConfiguration config, ProtocolProviderType type, Func<ISdkConfiguration, SdkConfigurationLiveFeed> get_local_config, ILogInterceptor log_interceptor);

        /// <summary>
        /// Builds the protocol provider of the LiveScout feed; null when the feed is not configured
        /// </summary>
        IProtocolProvider BuildLiveScoutProvider(ISdkConfiguration config, ProtocolProviderType type, Func<ISdkConfiguration, SdkConfigurationLiveFeed> get_local_config, ILogInterceptor log_interceptor);
    }
}
