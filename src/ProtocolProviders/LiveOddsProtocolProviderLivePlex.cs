/*
 * Live odds provider variant that only fixes its provider type; all connection, parsing and
 * sending behaviour comes from LiveOddsProtocolProvider through its four-argument constructor.
 */
namespace Renlavan.SDK.ProtocolProviders
{
    #region Using Directives

    using System;
    using Renlavan.SDK.Common;
    using Renlavan.SDK.Common.Interfaces;
    using Renlavan.SDK.Services.SdkLogger;

    #endregion

    public class LiveOddsProtocolProviderLivePlex : LiveOddsProtocolProvider
    {
        #region Constructors and Destructors

        public LiveOddsProtocolProviderLivePlex(IConnectionProvider connection_provider, IProtocolData data, ILoggerData logger_data,
            ISdkLogger sdk_Logger)
            : base(connection_provider, data, logger_data, sdk_Logger)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Reports LIVEODDS_LIVEPLEX as this provider's type; nothing else is overridden.
        /// </summary>
        public override ProtocolProviderType Type
        {
            get { return ProtocolProviderType.LIVEODDS_LIVEPLEX; }
        }

        #endregion
    }
}
