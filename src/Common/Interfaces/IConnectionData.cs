/*
 * Declares the read-only settings each part of a feed is built with. IConnectionData holds the
 * socket side: host, port, buffer sizes, send, receive and alive timeouts, the reconnect wait
 * range and whether TLS is used. ICipherSettings holds the TLS minimums and the thumbprint.
 * IProtocolData carries the login credentials, the rate gates requests pass through and the parse
 * and schema policies. ILoggerData names the feed for logging and sets the log4net level of each
 * log category.
 */
using System;
using System.Text;

namespace Renlavan.SDK.Common.Interfaces
{
    /// <summary>
    /// The settings a connection provider connects with
    /// </summary>
    public interface IConnectionData
    {
        ICipherSettings CipherSettings { get; }
        TimeSpan ClientAliveMsgTimeout { get; }
        bool DisallowNonPrintableChars { get; }
        bool DoValidityCheck { get; }
        Encoding Encoding { get; }
        string Hostname { get; }
        TimeSpan InvalidDataReconnectWait { get; }
        /// <summary>
        /// The reconnect waits form a range, so MinReconnectWait is expected not to exceed
        /// MaxReconnectWait.
        /// </summary>
        TimeSpan MaxReconnectWait { get; }
        TimeSpan MinReconnectWait { get; }
        int Port { get; }
        int ReceiveBufferSize { get; }
        TimeSpan ReceiveTimeout { get; }
        TimeSpan SendTimeout { get; }
        TimeSpan ServerAliveMsgTimeout { get; }
        int TotalBufferSize { get; }
        bool UseSSL { get; }
    }

    /// <summary>
    /// The TLS settings of a connection
    /// </summary>
    public interface ICipherSettings
    {
        int MinCipherStrength { get; }
        int MinHashStrength { get; }
        int MinKeyExchangeStrength { get; }
        string SSLThumbPrint { get; }
    }

    /// <summary>
    /// The settings a protocol provider works with
    /// </summary>
    public interface IProtocolData
    {
        long BookmakerId { get; }
        /// <summary>
        /// The bookmaker key and the scout password are SecureString, not string, unlike the scout
        /// user name.
        /// </summary>
        System.Security.SecureString BookmakerKey { get; }
        /// <summary>
        /// Each limiter is an IRateGate, whose WaitToProceed blocks or times out until the next
        /// request may pass.
        /// </summary>
        IRateGate EventRequestLimiter { get; }
        IRateGate LoginLimiter { get; }
        TimeSpan MaxTimeSkew { get; }
        IRateGate RequestLimiter { get; }
        bool RestartOnParseError { get; }
        Services.SdkConfiguration.SchemaValidationStrictness SchemaStrictness { get; }
        System.Security.SecureString ScoutPassword { get; }
        string ScoutUsername { get; }
        bool SendClientTimeInRequest { get; }
        bool SendClientVersionInLogin { get; }
    }

    /// <summary>
    /// The log settings of a feed
    /// </summary>
    public interface ILoggerData
    {
        string LoggingFeedName { get; }
        /// <summary>
        /// Each category has its own log4net Level.
        /// </summary>
        log4net.Core.Level AlertLogLevel { get; }
        log4net.Core.Level ClientInteractionLogLevel { get; }
        log4net.Core.Level DeadLetterLogLevel { get; }
        log4net.Core.Level InvalidMsgLogLevel { get; }
        log4net.Core.Level TrafficLogLevel { get; }
    }
}
