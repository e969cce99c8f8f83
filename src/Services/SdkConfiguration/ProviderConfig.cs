using System;
using System.Security;
using System.Text;
using log4net.Core;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Exceptions;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Services.RateLimiter;

namespace Renlavan.SDK.Services.SdkConfiguration
{
    /// <summary>
    /// Wraps local config and default values with what is needed in the rest of the sdk
    /// </summary>
    public class ProviderConfig : IProtocolData, IConnectionData, ICipherSettings, ILoggerData
    {
        /// <summary>
        /// The SDK configuration
        /// </summary>
        private readonly ISdkConfiguration m_config;
        /// <summary>
        /// A default connection configuration
        /// </summary>
        private readonly IConnectionData m_connection_defaults;   //This _MUST_ be valid
        /// <summary>
        /// Delegate for method used to get the local connection configuration
        /// </summary>
        private readonly Func<ISdkConfiguration, SdkConfigurationLiveFeed> m_get_local_config;
        /// <summary>
        /// A default protocol configuration
        /// </summary>
        private readonly IProtocolData m_protocol_defaults;       //This _MUST_ be valid
        /// <summary>
        /// A default logging configuration
        /// </summary>
        private readonly ILoggerData m_logger_data;               //This _MUST_ be valid
        private IRateGate m_login_limiter;
        private IRateGate m_match_request_limiter;
        private IRateGate m_request_limiter;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProviderConfig"/> class.
        /// </summary>
        /// <param name="config">The configuration.</param>
        /// <param name="get_local_config">The method used to get the local connection configuration</param>
        public ProviderConfig(ISdkConfiguration config, Func<ISdkConfiguration, SdkConfigurationLiveFeed> get_local_config, FeedConfig.ServerType type)
        {
            m_config = config;
            m_get_local_config = get_local_config;
            // The dictionary indexer throws KeyNotFoundException for a type without defaults, so a
            // ProviderConfig is never built without all three defaults.
            m_connection_defaults = FeedConfig.ConnectionData[type];
            m_protocol_defaults = FeedConfig.ProtocolData[type];
            m_logger_data = FeedConfig.LoggerData[type];
        }

        /// <summary>
        /// Gets the common part of SDK configuration
        /// </summary>
        /// <value>The common config.</value>
        private SdkConfigurationCommon CommonConfig
        {
            get
            {
                return m_config.Common;
            }
        }
        /// <summary>
        /// Gets the local connection configuration
        /// </summary>
        /// <value>The local connection configuration.</value>
        private SdkConfigurationLiveFeed LiveFeedConfig
        {
            get
            {
                // Called again on every property access, so after a reload the values come from
                // the new section unless they were cached.
                return m_get_local_config(m_config);
            }
        }
        /// <summary>
        /// Gets the identifier of the bookmaker
        /// </summary>
        /// <value>The bookmaker id.</value>
        public long BookmakerId
        {
            get
            {
                // A per-feed bookmaker id overrides the common one.
                if (LiveFeedConfig.BookmakerId != null)
                {
                    return LiveFeedConfig.BookmakerId.Value;
                }
                else
                {
                    return CommonConfig.BookmakerId;
                }
            }
        }
        /// <summary>
        /// Gets the bookmaker key for login
        /// </summary>
        /// <value>The bookmaker key.</value>
        /// <exception cref="SdkConfigException">Only valid for live odds configuration</exception>
        public SecureString BookmakerKey
        {
            get
            {
                var config_sec = LiveFeedConfig as SdkConfigurationLiveOdds;
                if (config_sec == null)
                {
                    // Feeds that are not live odds have no bookmaker key, so the getter throws.
                    throw new SdkConfigException();
                }
                else
                {
                    return config_sec.BookmakerKey;
                }
            }
        }
        /// <summary>
        /// limits the number of requests sent to the feed per second for all events (eg. getting detail about event)
        /// </summary>
        /// <returns>IRateGate.</returns>
        public IRateGate EventRequestLimiter
        {
            get
            {
                // In safe mode no limiter is returned and nothing is cached, so leaving safe mode
                // later builds one.
                if (CommonConfig.SafeMode)
                {
                    return null;
                }
                // Cached after the first use, so a reload that changes the interval or number has
                // no effect on this instance.
                if (m_match_request_limiter != null)
                {
                    return m_match_request_limiter;
                }
                // A zero interval means the feed does not set it, so the shared default limiter is
                // used.
                if (LiveFeedConfig.EventRequestLimiterInterval == TimeSpan.Zero)
                {
                    m_match_request_limiter = m_protocol_defaults.EventRequestLimiter;
                }
                else
                {
                    // Only the name comes from the default; the number and interval come from the
                    // feed section, with a burst of 1.
                    m_match_request_limiter = new RateGate(m_protocol_defaults.EventRequestLimiter.Name == null ? "unknown" : m_protocol_defaults.EventRequestLimiter.Name, LiveFeedConfig.EventRequestLimiterNumber, LiveFeedConfig.EventRequestLimiterInterval, 1);
                }
                return m_match_request_limiter;
            }
        }

        /// <summary>
        /// limits the rate of login requests
        /// </summary>
        /// <value>The login limiter.</value>
        public IRateGate LoginLimiter
        {
            get
            {
                if (CommonConfig.SafeMode)
                {
                    return null;
                }
                if (m_login_limiter != null)
                {
                    return m_login_limiter;
                }
                if (LiveFeedConfig.LoginLimiterInterval == TimeSpan.Zero)
                {
                    m_login_limiter = m_protocol_defaults.LoginLimiter;
                }
                else
                {
                    // Unlike the other two limiters this one checks the default limiter itself for
                    // null before reading its name.
                    m_login_limiter = new RateGate(m_protocol_defaults.LoginLimiter == null ? "unknown" : m_protocol_defaults.LoginLimiter.Name, LiveFeedConfig.LoginLimiterNumber, LiveFeedConfig.LoginLimiterInterval, 1);
                }
                return m_login_limiter;
            }
        }

        /// <summary>
        /// the maximal allowed time skew between sdk time and server time
        /// </summary>
        /// <value>The maximum time skew.</value>
        public TimeSpan MaxTimeSkew
        {
            get
            {
                return LiveFeedConfig.MaxTimeSkew;
            }
        }

        /// <summary>
        /// Limiter makes sure that only a certain number of requests are sent per second to the feed
        /// </summary>
        /// <value>The request limiter.</value>
        public IRateGate RequestLimiter
        {
            get
            {
                if (CommonConfig.SafeMode)
                {
                    return null;
                }
                if (m_request_limiter != null)
                {
                    return m_request_limiter;
                }
                if (LiveFeedConfig.RequestLimiterInterval == TimeSpan.Zero)
                {
                    m_request_limiter = m_protocol_defaults.RequestLimiter;
                }
                else
                {
                    m_request_limiter = new RateGate(m_protocol_defaults.RequestLimiter.Name == null ? "unknown" : m_protocol_defaults.RequestLimiter.Name, LiveFeedConfig.RequestLimiterNumber, LiveFeedConfig.RequestLimiterInterval, 1);
                }
                return m_request_limiter;
            }
        }

        /// <summary>
        /// Whether or not to restart the client connection on xml parse errors
        /// </summary>
        /// <value><c>true</c> if [restart on parse error]; otherwise, <c>false</c>.</value>
        public bool RestartOnParseError
        {
            get
            {
                return LiveFeedConfig.RestartOnParseError;
            }
        }
        /// <summary>
        /// Gets how strict schema validation needs to be
        /// </summary>
        public SchemaValidationStrictness SchemaStrictness
        {
            get
            {
                if (CommonConfig.SafeMode)
                {
                    return SchemaValidationStrictness.OFF;
                }
                else
                {
                    // The int from the configuration is cast directly, so a value outside the enum
                    // range passes through unchecked.
                    return (SchemaValidationStrictness)LiveFeedConfig.SchemaValidationStrictness;
                }
            }
        }

        /// <summary>
        /// Gets the scout password.
        /// </summary>
        /// <value>The scout password.</value>
        /// <exception cref="SdkConfigException">Only valid for live scout configuration</exception>
        public SecureString ScoutPassword
        {
            get
            {
                var config_sec = LiveFeedConfig as SdkConfigurationLiveScout;
                if (config_sec == null)
                {
                    throw new SdkConfigException();
                }
                else
                {
                    return config_sec.ScoutPassword;
                }
            }
        }

        /// <summary>
        /// Gets the scout username.
        /// </summary>
        /// <value>The scout username.</value>
        /// <exception cref="SdkConfigException">Only valid for live scout configuration</exception>
        public string ScoutUsername
        {
            get
            {
                var config_sec = LiveFeedConfig as SdkConfigurationLiveScout;
                if (config_sec == null)
                {
                    throw new SdkConfigException();
                }
                else
                {
                    return config_sec.ScoutUsername;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [send client time in request].
        /// </summary>
        /// <value><c>true</c> if [send client time in request]; otherwise, <c>false</c>.</value>
        public bool SendClientTimeInRequest
        {
            get
            {
                return m_protocol_defaults.SendClientTimeInRequest;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [send client version in login].
        /// </summary>
        /// <value><c>true</c> if [send client version in login]; otherwise, <c>false</c>.</value>
        public bool SendClientVersionInLogin
        {
            get
            {
                return m_protocol_defaults.SendClientVersionInLogin;
            }
        }

        /// <summary>
        /// Returns this instance as<see cref="ICipherSettings"/>.
        /// </summary>
        /// <value>The cipher settings.</value>
        public ICipherSettings CipherSettings
        {
            get
            {
                // This class also implements ICipherSettings, so it serves its own cipher values.
                return this;
            }
        }
        /// <summary>
        /// Gets the time before client sends alive message
        /// </summary>
        /// <value>The client alive msg timeout.</value>
        public TimeSpan ClientAliveMsgTimeout
        {
            get
            {
                // Only a positive value overrides; zero or negative falls back to the default.
                if (LiveFeedConfig.ClientAliveMsgTimeout > TimeSpan.Zero)
                {
                    return LiveFeedConfig.ClientAliveMsgTimeout;
                }
                else
                {
                    return m_connection_defaults.ClientAliveMsgTimeout;
                }
            }
        }
        /// <summary>
        /// Strips non-printable characters from xml before parsing, to allow parsing of slightly wrongly formatted xml
        /// </summary>
        /// <value><c>true</c> if [disallow non printable chars]; otherwise, <c>false</c>.</value>
        public bool DisallowNonPrintableChars
        {
            get
            {
                // Reads m_config.Common directly; same value as CommonConfig.
                return !m_config.Common.SafeMode;
            }
        }
        /// <summary>
        /// Gets a value indicating whether [do validity check].
        /// </summary>
        /// <value><c>true</c> if [do validity check]; otherwise, <c>false</c>.</value>
        public bool DoValidityCheck
        {
            get
            {
                return !m_config.Common.SafeMode;
            }
        }
        /// <summary>
        /// Gets the encoding used for translating bytes to string
        /// </summary>
        /// <value>The encoding.</value>
        public Encoding Encoding
        {
            get
            {
                return m_connection_defaults.Encoding;
            }
        }
        /// <summary>
        /// Gets the hostname/IP of the feed
        /// </summary>
        /// <value>The hostname.</value>
        public string Hostname
        {
            get
            {
                // Null or empty both fall back to the default host.
                if (string.IsNullOrEmpty(LiveFeedConfig.Hostname))
                {
                    return m_connection_defaults.Hostname;
                }
                else
                {
                    return LiveFeedConfig.Hostname;
                }
            }
        }
        /// <summary>
        /// Gets the amount of time to wait after receiving invalid data, before sending an error message back
        /// to the server, allowing the server to close the connection. Set to <see cref="TimeSpan.Zero" /> to
        /// close socket immediately after error
        /// </summary>
        /// <value>The invalid data reconnect wait.</value>
        public TimeSpan InvalidDataReconnectWait
        {
            get
            {
                // Only zero selects the default; a negative value from the configuration is
                // returned as is.
                if (LiveFeedConfig.InvalidDataReconnectWait == TimeSpan.Zero)
                {
                    return m_connection_defaults.InvalidDataReconnectWait;
                }
                else
                {
                    return LiveFeedConfig.InvalidDataReconnectWait;
                }
            }
        }
        /// <summary>
        /// Gets the maximum amount of time to wait between reconnection attempts, that can be given by the server
        /// </summary>
        /// <value>The maximum reconnect wait.</value>
        public TimeSpan MaxReconnectWait
        {
            get
            {
                if (LiveFeedConfig.MaxReconnectWait == TimeSpan.Zero)
                {
                    return m_connection_defaults.MaxReconnectWait;
                }
                else
                {
                    return LiveFeedConfig.MaxReconnectWait;
                }
            }
        }
        /// <summary>
        /// Gets the minimum strength of SSL (Secure Socket Layer) cipher algorithm
        /// </summary>
        /// <value>The minimum length of the cipher.</value>
        public int MinCipherStrength
        {
            get
            {
                // Cipher strengths come only from the defaults; the feed section cannot change
                // them.
                return m_connection_defaults.CipherSettings.MinCipherStrength;
            }
        }
        /// <summary>
        /// Gets the minimum strength of SSL (Secure Socket Layer) hash algorithm
        /// </summary>
        /// <value>The minimum length of the hash.</value>
        public int MinHashStrength
        {
            get
            {
                return m_connection_defaults.CipherSettings.MinHashStrength;
            }
        }
        /// <summary>
        /// Gets the minimum strength of SSL (Secure Socket Layer) key exhange
        /// </summary>
        /// <value>The minimum length of the key exchange.</value>
        public int MinKeyExchangeStrength
        {
            get
            {
                return m_connection_defaults.CipherSettings.MinKeyExchangeStrength;
            }
        }
        /// <summary>
        /// Gets the minimum amount of time to wait between reconnection attempts, that can be given by the server
        /// </summary>
        /// <value>The minimum reconnect wait.</value>
        public TimeSpan MinReconnectWait
        {
            get
            {
                if (LiveFeedConfig.MinReconnectWait == TimeSpan.Zero)
                {
                    return m_connection_defaults.MinReconnectWait;
                }
                else
                {
                    return LiveFeedConfig.MinReconnectWait;
                }
            }
        }
        /// <summary>
        /// Gets the port of the feed
        /// </summary>
        /// <value>The port.</value>
        public int Port
        {
            get
            {
                // Zero means unset, so the default port applies.
                if (LiveFeedConfig.Port == 0)
                {
                    return m_connection_defaults.Port;
                }
                else
                {
                    return LiveFeedConfig.Port;
                }
            }
        }
        /// <summary>
        /// Gets the size of the receive buffer size
        /// </summary>
        /// <value>The size of the receive buffer.</value>
        public int ReceiveBufferSize
        {
            get
            {
                if (LiveFeedConfig.ReceiveBufferSize == 0)
                {
                    return m_connection_defaults.ReceiveBufferSize;
                }

                return LiveFeedConfig.ReceiveBufferSize;
            }
        }

        /// <summary>
        /// Gets the amount of time to wait if server doesn't transmit any data (not even alive messages)
        /// </summary>
        /// <value>The receive timeout.</value>
        public TimeSpan ReceiveTimeout
        {
            get
            {
                if (LiveFeedConfig.ReceiveTimeout == TimeSpan.Zero)
                {
                    return m_connection_defaults.ReceiveTimeout;
                }
                // A negative timeout means follow the server alive interval, which itself falls
                // back to the default when not positive.
                if (LiveFeedConfig.ReceiveTimeout < TimeSpan.Zero)
                {
                    // Example: ReceiveTimeout -1 s with ServerAliveMsgTimeout 30 s gives 30 s.
                    if (ServerAliveMsgTimeout > TimeSpan.Zero)
                    {
                        return ServerAliveMsgTimeout;
                    }
                    else
                    {
                        return m_connection_defaults.ReceiveTimeout;
                    }
                }
                else
                {
                    return LiveFeedConfig.ReceiveTimeout;
                }
            }
        }

        /// <summary>
        /// Gets the amount of time to wait before an exception is thrown, when sending data to the server
        /// </summary>
        /// <value>The send timeout.</value>
        public TimeSpan SendTimeout
        {
            get
            {
                if (LiveFeedConfig.SendTimeout == TimeSpan.Zero)
                {
                    return m_connection_defaults.SendTimeout;
                }
                // A negative timeout means follow the client alive interval, as ReceiveTimeout
                // does for the server one.
                if (LiveFeedConfig.SendTimeout < TimeSpan.Zero)
                {
                    if (ClientAliveMsgTimeout > TimeSpan.Zero)
                    {
                        return ClientAliveMsgTimeout;
                    }
                    else
                    {
                        return m_connection_defaults.SendTimeout;
                    }
                }
                else
                {
                    return LiveFeedConfig.SendTimeout;
                }
            }
        }

        /// <summary>
        /// Gets the amount of time to wait between sending alive messages to the server
        /// </summary>
        /// <value>The server alive Msg timeout.</value>
        public TimeSpan ServerAliveMsgTimeout
        {
            get
            {
                if (LiveFeedConfig.ServerAliveMsgTimeout > TimeSpan.Zero)
                {
                    return LiveFeedConfig.ServerAliveMsgTimeout;
                }
                else
                {
                    return m_connection_defaults.ServerAliveMsgTimeout;
                }
            }
        }
        /// <summary>
        /// Gets the identifier of SSL certificate to use when connecting to the server
        /// </summary>
        /// <value>The SSL thumb print.</value>
        public string SSLThumbPrint
        {
            get
            {
                // Only null selects the default; an empty thumbprint is returned as it is.
                if (LiveFeedConfig.SSLThumbprint == null)
                {
                    return m_connection_defaults.CipherSettings.SSLThumbPrint;
                }
                else
                {
                    return LiveFeedConfig.SSLThumbprint;
                }
            }
        }
        /// <summary>
        /// Gets the size of the buffer used for receiving and/or sending data
        /// </summary>
        /// <value>The size of the buffer.</value>
        public int TotalBufferSize
        {
            get
            {
                if (LiveFeedConfig.TotalBufferSize == 0)
                {
                    return m_connection_defaults.TotalBufferSize;
                }
                else
                {
                    return LiveFeedConfig.TotalBufferSize;
                }
            }
        }
        /// <summary>
        /// Gets a value indicating whether [use SSL].
        /// </summary>
        /// <value><c>true</c> if [use SSL]; otherwise, <c>false</c>.</value>
        public bool UseSSL
        {
            get
            {
                return LiveFeedConfig.UseSSL;
            }
        }

        /// <summary>
        /// Holds the value with the distinct identification for every feed that is inserted in the log file name and every feed message inserted and logged to the log file
        /// </summary>
        /// <value>The name of the logging feed.</value>
        public string LoggingFeedName
        {
            get
            {
                // Throws NullReferenceException if the configured name is null; only the empty
                // string selects the default.
                if (LiveFeedConfig.LoggingFeedName.Equals(""))
                {
                    return m_logger_data.LoggingFeedName;
                }
                else
                {
                    return LiveFeedConfig.LoggingFeedName;
                }
            }
        }

        /// <summary>
        /// Gets the alert log level.
        /// </summary>
        /// <value>The alert log level.</value>
        public Level AlertLogLevel
        {
            get
            {
                return LiveFeedConfig.AlertLogLevel;
            }
        }

        /// <summary>
        /// Gets the client interaction log level.
        /// </summary>
        /// <value>The client interaction log level.</value>
        public Level ClientInteractionLogLevel
        {
            get
            {
                return LiveFeedConfig.ClientInteractionLogLevel;
            }
        }

        /// <summary>
        /// Gets the dead letter log level.
        /// </summary>
        /// <value>The dead letter log level.</value>
        public Level DeadLetterLogLevel
        {
            get
            {
                return LiveFeedConfig.DeadLetterLogLevel;
            }
        }

        /// <summary>
        /// Gets the invalid MSG log level.
        /// </summary>
        /// <value>The invalid MSG log level.</value>
        public Level InvalidMsgLogLevel
        {
            get
            {
                return LiveFeedConfig.InvalidMsgLogLevel;
            }
        }

        /// <summary>
        /// Gets the traffic log level.
        /// </summary>
        /// <value>The traffic log level.</value>
        public Level TrafficLogLevel
        {
            get
            {
                return LiveFeedConfig.TrafficLogLevel;
            }
        }
    }
}
