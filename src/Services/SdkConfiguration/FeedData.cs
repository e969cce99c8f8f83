/*
 * Mutable holders for a feed server's connection, TLS, protocol and log defaults, each exposed
 * through an SDK interface. The constructors seed fixed defaults, and Clone returns a
 * MemberwiseClone shallow copy, so a caller can copy a default set and override single values.
 * Reference members such as Encoding, CipherSettings, SecureString keys and rate gates stay shared
 * between the copy and the original.
 */
using System;
using System.Security;
using System.Text;
using log4net.Core;
using Renlavan.SDK.Common.Interfaces;

namespace Renlavan.SDK.Services.SdkConfiguration
{
    /// <summary>
    /// A feed server's connection defaults (see <see cref="FeedConfig"/>)
    /// </summary>
    public class ConnectionData : IConnectionData, ICloneable
    {
        /// <summary>
        /// Values not set here keep their type defaults: Hostname and CipherSettings are null, Port
        /// is 0, UseSSL is false and both alive-message timeouts are zero.
        /// </summary>
        public ConnectionData()
        {
            Encoding = Encoding.UTF8;
            // 64 * 1024 = 65,536 and 16 * 1024 * 1024 = 16,777,216.
            ReceiveBufferSize = 64 * 1024;
            TotalBufferSize = 16 * 1024 * 1024;
            ReceiveTimeout = TimeSpan.FromSeconds(1);
            SendTimeout = TimeSpan.FromSeconds(10);
            // Reconnect waits run from 5 s up to 15 s.
            MinReconnectWait = TimeSpan.FromSeconds(5);
            MaxReconnectWait = TimeSpan.FromSeconds(15);
            InvalidDataReconnectWait = TimeSpan.FromSeconds(10);
            DisallowNonPrintableChars = true;
            DoValidityCheck = true;
        }

        public ICipherSettings CipherSettings { get; set; }
        public TimeSpan ClientAliveMsgTimeout { get; set; }
        public bool DisallowNonPrintableChars { get; set; }
        public bool DoValidityCheck { get; set; }
        public Encoding Encoding { get; set; }
        public string Hostname { get; set; }
        public TimeSpan InvalidDataReconnectWait { get; set; }
        public TimeSpan MaxReconnectWait { get; set; }
        public TimeSpan MinReconnectWait { get; set; }
        public int Port { get; set; }
        public int ReceiveBufferSize { get; set; }
        public TimeSpan ReceiveTimeout { get; set; }
        public TimeSpan SendTimeout { get; set; }
        public TimeSpan ServerAliveMsgTimeout { get; set; }
        public int TotalBufferSize { get; set; }
        public bool UseSSL { get; set; }

        public object Clone()
        {
            // The copy shares the original's CipherSettings instance, so editing that instance
            // through the copy also changes the original; assign a cloned CipherSettings instead.
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// A feed server's TLS defaults
    /// </summary>
    public class CipherSettings : ICipherSettings, ICloneable
    {
        public CipherSettings()
        {
            MinCipherStrength = 128;
            MinHashStrength = 128;
            MinKeyExchangeStrength = 1024;
        }

        public int MinCipherStrength { get; set; }
        public int MinHashStrength { get; set; }
        public int MinKeyExchangeStrength { get; set; }
        /// <summary>
        /// SSLThumbPrint has no default and stays null.
        /// </summary>
        public string SSLThumbPrint { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// A feed server's protocol defaults: its rate gates and login options
    /// </summary>
    public class ProtocolData : IProtocolData, ICloneable
    {
        /// <summary>
        /// The class has no constructor, so every member starts at its type default.
        /// SchemaStrictness starts at 0, which is SchemaValidationStrictness.OFF.
        /// </summary>
        public long BookmakerId { get; set; }
        public SecureString BookmakerKey { get; set; }
        public IRateGate EventRequestLimiter { get; set; }
        public IRateGate LoginLimiter { get; set; }
        public TimeSpan MaxTimeSkew { get; set; }
        public IRateGate RequestLimiter { get; set; }
        public bool RestartOnParseError { get; set; }
        public SchemaValidationStrictness SchemaStrictness { get; set; }
        public SecureString ScoutPassword { get; set; }
        public string ScoutUsername { get; set; }
        public bool SendClientTimeInRequest { get; set; }
        public bool SendClientVersionInLogin { get; set; }

        public object Clone()
        {
            // The clone shares the same rate gates, so both copies draw on one limiter.
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// A feed's log defaults
    /// </summary>
    public class LoggerData : ILoggerData, ICloneable
    {
        /// <summary>
        /// LoggingFeedName is left null; each level starts at Info, matching the configuration
        /// element's "INFO" default.
        /// </summary>
        public LoggerData()
        {
            AlertLogLevel = Level.Info;
            ClientInteractionLogLevel = Level.Info;
            DeadLetterLogLevel = Level.Info;
            InvalidMsgLogLevel = Level.Info;
            TrafficLogLevel = Level.Info;
        }

        public string LoggingFeedName { get; set; }
        public Level AlertLogLevel { get; set; }
        public Level ClientInteractionLogLevel { get; set; }
        public Level DeadLetterLogLevel { get; set; }
        public Level InvalidMsgLogLevel { get; set; }
        public Level TrafficLogLevel { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
