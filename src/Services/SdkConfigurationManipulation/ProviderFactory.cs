/*
 * Turns a feed type and the global configuration into a ready protocol provider. Each build method
 * fetches its feed configuration through the supplied delegate and returns null unless that
 * configuration has the expected type and is initialized. It then maps the type and the SSL and
 * test flags to a server type with Convert, and wraps everything in one ProviderConfig that serves
 * as protocol, logger and connection data. Next it picks a logger, then a TCP connection provider,
 * and last the protocol provider. Safe mode writes settings onto the local configuration before
 * the connection provider is chosen, which forces the insecure connection; only code in the same
 * assembly can create the factory.
 */
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.ConnectionProviders;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.ReliableLog;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;
using System;

namespace Renlavan.SDK.Services.SdkConfigurationManipulation
{
    using SdkLogger = Renlavan.SDK.Services.SdkLogger.SdkLogger;

    /// <summary>Encapsulates creation of protocol providers and provides an interface between the provider specific configuration interface and the individual components.</summary>
    public sealed class ProviderFactory : IProviderFactory
    {
        /// <summary>The log</summary>
        static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(ProviderFactory));

        /// <summary>Converts to local server type.</summary>
        private FeedConfig.ServerType Convert(ProtocolProviderType type, bool secure, bool test)
        {
            // The LIVEODDS case is the only one that returns an unsecure server type; every other
            // listed type throws ArgumentException when secure is false. For example, LIVEODDS
            // with secure false and test true yields LIVEODDS_TEST_UNSECURE.
            switch (type)
            {
                // UNKNOWN and any value not listed below both throw an ArgumentException whose
                // message is just "type".
                case ProtocolProviderType.UNKNOWN:
                    throw new ArgumentException("type");

                // All four flag combinations are valid here: test picks between the two test
                // server types, and secure picks within each pair.
                case ProtocolProviderType.LIVEODDS: //Livefeed odds is the only provider that can be unsecure
                    if (test)
                        return secure ? FeedConfig.ServerType.LIVEODDS_TEST : FeedConfig.ServerType.LIVEODDS_TEST_UNSECURE;
                    return secure ? FeedConfig.ServerType.LIVEODDS : FeedConfig.ServerType.LIVEODDS_UNSECURE;

                case ProtocolProviderType.LIVEODDS_VBL:
                    if (!secure)
                        throw new ArgumentException("Vbl can only be used in secure mode");
                    return test ? FeedConfig.ServerType.LIVEODDS_VBL_TEST : FeedConfig.ServerType.LIVEODDS_VBL;

                case ProtocolProviderType.LIVEODDS_VFL:
                    if (!secure)
                        throw new ArgumentException("Vfl can only be used in secure mode");
                    return test ? FeedConfig.ServerType.LIVEODDS_VFL_TEST : FeedConfig.ServerType.LIVEODDS_VFL;

                case ProtocolProviderType.LIVEODDS_VFC:
                    if (!secure)
                        throw new ArgumentException("Vfc can only be used in secure mode");
                    return test ? FeedConfig.ServerType.LIVEODDS_VFC_TEST : FeedConfig.ServerType.LIVEODDS_VFC;

                case ProtocolProviderType.LIVEODDS_BETPAL:
                    if (!secure)
                        throw new ArgumentException("BetPal can only be used in secure mode");
                    return test ? FeedConfig.ServerType.LIVEODDS_BETPAL_TEST : FeedConfig.ServerType.LIVEODDS_BETPAL;

                case ProtocolProviderType.LIVEODDS_VTO:
                    if (!secure)
                        throw new ArgumentException("Vto can only be used in secure mode");
                    return test ? FeedConfig.ServerType.LIVEODDS_VTO_TEST : FeedConfig.ServerType.LIVEODDS_VTO;

                // LivePlex has no test server type, so test is rejected. Because test is checked
                // before secure, a call with test true and secure false reports the
                // production-mode error.
                case ProtocolProviderType.LIVEODDS_LIVEPLEX:
                    if (test)
                        throw new ArgumentException("LivePlex can only be used in production mode");
                    if (!secure)
                        throw new ArgumentException("LivePlex can only be used in secure mode");
                    return FeedConfig.ServerType.LIVEODDS_LIVEPLEX;

                case ProtocolProviderType.LIVEODDS_SOCCER_ROULETTE:
                    if (!secure)
                        throw new ArgumentException("SoccerRoullete can only be used in secure mode");
                    return test ? FeedConfig.ServerType.LIVEODDS_SOCCERROULETTE_TEST: FeedConfig.ServerType.LIVEODDS_SOCCERROULETTE;

                case ProtocolProviderType.LIVEODDS_VHC:
                    if (!secure)
                        throw new ArgumentException("LiveOddsVhc can only be used in secure mode");
                    return test ? FeedConfig.ServerType.LIVEODDS_VHC_TEST : FeedConfig.ServerType.LIVEODDS_VHC;

                case ProtocolProviderType.LIVEODDS_VDR:
                    if (!secure)
                        throw new ArgumentException("LiveOddsVdr can only be used in secure mode");
                    return test ? FeedConfig.ServerType.LIVEODDS_VDR_TEST : FeedConfig.ServerType.LIVEODDS_VDR;

                case ProtocolProviderType.LIVESCOUT:
                    if (!secure)
                        throw new ArgumentException("LiveScout can only be used in secure mode");
                    return test ? FeedConfig.ServerType.LIVESCOUT_TEST : FeedConfig.ServerType.LIVESCOUT;

                default:
                    throw new ArgumentException("type");
            }
        }

        /// <summary>Initializes a new instance of the <see cref="ProviderFactory"/> class.</summary>
        internal ProviderFactory() { } // protect availability of the class to the SDK intentionally.

        #region IProviderFactory Members

        /// <summary>Builds a LiveOdds provider.</summary>
        /// <param name="config">Global configuration model to be used</param>
        /// <param name="type">The type of LiveOdds provider to build</param>
        /// <param name="get_local_config">Method to retrieve the local configuration from the global configuration.</param>
        /// <param name="log_interceptor">User supplied log interceptor</param>
        /// <returns>A LiveOdds provider</returns>
        public IProtocolProvider BuildLiveOddsProvider(ISdkConfiguration config, ProtocolProviderType type, Func<ISdkConfiguration, SdkConfigurationLiveFeed> get_local_config, ILogInterceptor log_interceptor)
        {
            // The as cast turns a configuration of any other type into null, so a wrong delegate
            // result makes this method return null rather than throw. An uninitialized
            // configuration is treated the same way.
            var local_configuration = get_local_config(config) as SdkConfigurationLiveOdds;
            if (local_configuration == null || !local_configuration.IsInitialized)
                return null;

            var feed_configuration = local_configuration;
            // UseSSL and Test are read here, before safe mode sets Insecure below, so the server
            // type still follows UseSSL even in safe mode. Convert can throw for a rejected type
            // or flag combination, and it does so before any logger or connection is created.
            var server_type = Convert(type, feed_configuration.UseSSL, feed_configuration.Test);
            // One object is built and then viewed through three interfaces, so the protocol,
            // logger and connection components all read the same configuration.
            var connection_configuration = new ProviderConfig(config, get_local_config, server_type);

            var protocol_data = (IProtocolData)connection_configuration;
            var logger_data = (ILoggerData)connection_configuration;
            var connection_data = (IConnectionData)connection_configuration;

            ISdkLogger log;
            // Safe mode is checked before the Logging flag. Both safe mode and disabled logging
            // get a SafeSdkLogger, and only the remaining case builds an SdkLogger that uses the
            // caller's log interceptor.
            if (config.Common.SafeMode)
            {
                g_log.Warn("Building SafeMode LiveOdds provider");

                // Save the local configuration
                local_configuration.Insecure = true;
                // These writes go to the configuration object the delegate returned. Setting
                // Insecure here is what makes the check below pick InsecureTcpConnectionProvider,
                // so this block must stay before that check.
                local_configuration.MaxTimeSkew = TimeSpan.Zero;
                local_configuration.LocalizeOdds = false;

                log = new SafeSdkLogger();
            }
            else if (!config.Common.Logging)
            {
                log = new SafeSdkLogger();
            }
            else
            {
                log = new SdkLogger(config, logger_data, log_interceptor);
            }

            IConnectionProvider connection_provider;
            // In safe mode Insecure has just been set to true; otherwise its value comes from the
            // configuration as supplied.
            if (local_configuration.Insecure)
                connection_provider = new InsecureTcpConnectionProvider(type, log, connection_data);
            else
                connection_provider = new TcpConnectionProvider(type, log, connection_data);

            IProtocolProvider provider = null;

            // Each LiveOdds variant maps to its own provider class. LIVESCOUT has no case here, so
            // it passes Convert but then reaches the default and throws.
            switch (type)
            {
                case ProtocolProviderType.LIVEODDS:
                    provider = new LiveOddsProtocolProvider(connection_provider, protocol_data, logger_data, log);
                    break;
                case ProtocolProviderType.LIVEODDS_VFC:
                    provider = new LiveOddsProtocolProviderVfc(connection_provider, protocol_data, logger_data, log);
                    break;
                case ProtocolProviderType.LIVEODDS_VBL:
                    provider = new LiveOddsProtocolProviderVbl(connection_provider, protocol_data, logger_data, log);
                    break;
                case ProtocolProviderType.LIVEODDS_VFL:
                    provider = new LiveOddsProtocolProviderVfl(connection_provider, protocol_data, logger_data, log);
                    break;
                case ProtocolProviderType.LIVEODDS_VTO:
                    provider = new LiveOddsProtocolProviderVto(connection_provider, protocol_data, logger_data, log);
                    break;
                case ProtocolProviderType.LIVEODDS_SOCCER_ROULETTE:
                    provider = new LiveOddsProtocolProviderSoccerRoulette(connection_provider, protocol_data, logger_data, log);
                    break;
                case ProtocolProviderType.LIVEODDS_LIVEPLEX:
                    provider = new LiveOddsProtocolProviderLivePlex(connection_provider, protocol_data, logger_data, log);
                    break;
                case ProtocolProviderType.LIVEODDS_BETPAL:
                    provider = new LiveOddsProtocolProviderBetPal(connection_provider, protocol_data, logger_data, log);
                    break;
                case ProtocolProviderType.LIVEODDS_VHC:
                    provider = new LiveOddsProtocolProviderVhc(connection_provider, protocol_data, logger_data, log);
                    break;
                case ProtocolProviderType.LIVEODDS_VDR:
                    provider = new LiveOddsProtocolProviderVdr(connection_provider, protocol_data, logger_data, log);
                    break;
                default: throw new ArgumentException("type");
            }
            return provider;
        }

        /// <summary>Builds a LiveScout provider.</summary>
        /// <param name="config">Global configuration model to be used</param>
        /// <param name="type">The type of LiveScout provider to build</param>
        /// <param name="get_local_config">Method to retrieve the local configuration from the global configuration.</param>
        /// <param name="log_interceptor">User supplied log interceptor</param>
        /// <returns>A LiveScout provider</returns>
        public IProtocolProvider BuildLiveScoutProvider(ISdkConfiguration config, ProtocolProviderType type, Func<ISdkConfiguration, SdkConfigurationLiveFeed> get_local_config, ILogInterceptor log_interceptor)
        {
            // Follows the same steps as BuildLiveOddsProvider but expects a
            // SdkConfigurationLiveScout; any other configuration type, or an uninitialized one,
            // returns null.
            var local_configuration = get_local_config(config) as SdkConfigurationLiveScout;
            if (local_configuration == null || !local_configuration.IsInitialized)
                return null;

            var feed_configuration = local_configuration;
            // type is not restricted here. Any type that Convert accepts is passed on to the
            // connection provider, and the result is always a LiveScoutProtocolProvider.
            var server_type = Convert(type, feed_configuration.UseSSL, feed_configuration.Test);
            var connection_configuration = new ProviderConfig(config, get_local_config, server_type);

            var protocol_data = (IProtocolData)connection_configuration;
            var logger_data = (ILoggerData)connection_configuration;
            var connection_data = (IConnectionData)connection_configuration;

            ISdkLogger log;

            // As in the LiveOdds path, safe mode takes precedence over the Logging flag when
            // choosing the logger.
            if (config.Common.SafeMode)
            {
                // This safe-mode block sets MaxTimeSkew and Insecure but leaves LocalizeOdds
                // untouched, unlike the LiveOdds path.
                g_log.Warn("Building SafeMode LiveScout provider");

                // Save the local configuration
                local_configuration.MaxTimeSkew = TimeSpan.Zero;
                // Insecure must be set before the connection provider check below, which reads it
                // to choose the insecure TCP connection.
                local_configuration.Insecure = true;

                log = new SafeSdkLogger();
            }
            else if (!config.Common.Logging)
            {
                log = new SafeSdkLogger();
            }
            else
            {
                log = new SdkLogger(config, logger_data, log_interceptor);
            }

            IConnectionProvider connection_provider;
            if (local_configuration.Insecure)
                connection_provider = new InsecureTcpConnectionProvider(type, log, connection_data);
            else
                connection_provider = new TcpConnectionProvider(type, log, connection_data);
            // Unlike the LiveOdds providers, this constructor receives no separate logger data,
            // only the connection provider, protocol data and logger.
            return new LiveScoutProtocolProvider(connection_provider, protocol_data, log);
        }

        #endregion
    }
}
