/*
 * Live odds provider variant that only fixes its provider type; connection, parsing and sending
 * all come from LiveOddsProtocolProvider.
 */
namespace Renlavan.SDK.ProtocolProviders
{
    #region Using Directives

    using Renlavan.SDK.Common;
    using Renlavan.SDK.Common.Interfaces;
    using Renlavan.SDK.Services.SdkLogger;

    #endregion

    public class LiveOddsProtocolProviderVbl : LiveOddsProtocolProvider
    {
        #region Constructors and Destructors

        public LiveOddsProtocolProviderVbl(IConnectionProvider connection_provider, IProtocolData data, ILoggerData logger_data, ISdkLogger sdk_logger)
            : base(connection_provider, data, logger_data, sdk_logger)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Reports LIVEODDS_VBL as this provider's type; nothing else is overridden.
        /// </summary>
        public override ProtocolProviderType Type
        {
            get { return ProtocolProviderType.LIVEODDS_VBL; }
        }

        #endregion
    }
}
