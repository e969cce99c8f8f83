using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.ProtocolProviders
{
    /// <summary>
    /// A <see cref="IProtocolProvider" /> that loads data to or from LIVEODDS broker for VFL operators
    /// </summary>
	public class LiveOddsProtocolProviderVfl : LiveOddsProtocolProvider
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="LiveOddsProtocolProviderVfl"/> class.
        /// </summary>
        /// <param name="connection_provider">The connection provider.</param>
        /// <param name="data">The protocol data.</param>
        /// <param name="logger_data">The logger data.</param>
        /// <param name="sdk_logger">The SDK logger.</param>
        public LiveOddsProtocolProviderVfl(IConnectionProvider connection_provider, IProtocolData data, ILoggerData logger_data, ISdkLogger sdk_logger)
            : base(connection_provider, data, logger_data, sdk_logger)
        {
        }

        /// <summary>
        /// Reports the VFL type. It inherits all sending, login and parsing behaviour from
        /// LiveOddsProtocolProvider, including its schemas and message types.
        /// </summary>
        public override ProtocolProviderType Type
        {
            get { return ProtocolProviderType.LIVEODDS_VFL; }
        } 
    }
}
