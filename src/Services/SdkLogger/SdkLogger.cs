/*
 * Sends each logging category to its own log4net logger and filters it by a per-feed level
 * threshold. The constructor resolves one logger per category up front. Every write method funnels
 * into the private Log, which drops lines below the threshold GetLevel picks for the category and
 * hands the rest to log4net. IsLevelEnabled lets callers skip building costly messages.
 * SafeSdkLogger is a drop-in replacement that reports every level as disabled and writes nothing.
 */
using System;
using System.Collections.Generic;
using log4net;
using log4net.Core;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.ReliableLog;
using Renlavan.SDK.Services.SdkConfiguration;

namespace Renlavan.SDK.Services.SdkLogger
{
    /// <summary>
    /// Writes each category to its own log4net logger, named "Renlavan.SDK.&lt;feed&gt;.&lt;category&gt;",
    /// at the levels the feed's <see cref="ILoggerData"/> gives (the configuration category logs from Info up)
    /// </summary>
    public class SdkLogger : ISdkLogger
    {
        /// <summary>
        /// Source of the category thresholds; GetLevel reads its properties on every call rather
        /// than caching them.
        /// </summary>
        private readonly ILoggerData m_logger_data;
        /// <summary>
        /// Filled once in the constructor with an entry for every SdkLogAppenderType value, so
        /// lookups by a defined category never miss.
        /// </summary>
        private readonly IDictionary<SdkLogAppenderType, ILog> m_loggers = new Dictionary<SdkLogAppenderType, ILog>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SdkLogger"/> class
        /// </summary>
        /// <param name="config">The SDK configuration</param>
        /// <param name="logger_data">The feed's log settings</param>
        /// <param name="interceptor">The client's interceptor of log lines, or null (<see cref="Logging.Init"/> installs it on the appenders)</param>
        public SdkLogger(ISdkConfiguration config, ILoggerData logger_data, ILogInterceptor interceptor)
        {
            if (logger_data == null)
            {
                throw new ArgumentNullException("logger_data");
            }
            m_logger_data = logger_data;
            foreach (SdkLogAppenderType type in Enum.GetValues(typeof(SdkLogAppenderType)))
            {
                // For a feed name F, the TRAFFIC category resolves to the logger
                // "Renlavan.SDK.F.TRAFFIC", using the enum member's name as written.
                m_loggers[type] = CommonLoggerManager.GetLogger(string.Format("Renlavan.SDK.{0}.{1}", logger_data.LoggingFeedName, type));
            }
        }

        public bool IsDebugEnabled(SdkLogAppenderType type)
        {
            return IsLevelEnabled(Level.Debug, type);
        }

        public bool IsInfoEnabled(SdkLogAppenderType type)
        {
            return IsLevelEnabled(Level.Info, type);
        }

        public bool IsLevelEnabled(Level level, SdkLogAppenderType type)
        {
            // Both gates must pass: the feed's own threshold for the category, and the log4net
            // logger's configured level. For example, Debug traffic is off if either one is above
            // Debug.
            return level >= GetLevel(type) && m_loggers[type].Logger.IsEnabledFor(level);
        }

        public void LogAlert(Level level, string message, Exception exception = null)
        {
            Log(SdkLogAppenderType.ALERT, level, message, exception);
        }

        public void LogClientInteraction(Level level, string message, Exception exception = null)
        {
            Log(SdkLogAppenderType.CLIENT_INTERACTION, level, message, exception);
        }

        public void LogClientInteraction(Level level, string message, TimeSpan elapsed, Exception exception = null)
        {
            // A non-negative duration is appended in milliseconds: 1.5 s turns "connect" into
            // "connect (1500 ms)". A negative duration leaves the message unchanged.
            Log(SdkLogAppenderType.CLIENT_INTERACTION, level, elapsed >= TimeSpan.Zero ? string.Format("{0} ({1} ms)", message, elapsed.TotalMilliseconds) : message, exception);
        }

        public void LogConfiguration(Level level, string message, Exception exception = null)
        {
            Log(SdkLogAppenderType.CONFIGURATION, level, message, exception);
        }

        public void LogDeadLetter(Level level, string message)
        {
            Log(SdkLogAppenderType.DEAD_LETTER, level, message, null);
        }

        public void LogInvalidMessage(Level level, string message)
        {
            Log(SdkLogAppenderType.INVALID_MSG, level, message, null);
        }

        public void LogTraffic(Level level, string message)
        {
            Log(SdkLogAppenderType.TRAFFIC, level, message, null);
        }

        /// <summary>
        /// CONFIGURATION has no setting in ILoggerData and falls to the default, so its lines are
        /// written only from Info up. A Debug call to LogConfiguration is always dropped.
        /// </summary>
        private Level GetLevel(SdkLogAppenderType type)
        {
            switch (type)
            {
                case SdkLogAppenderType.ALERT:
                    return m_logger_data.AlertLogLevel;
                case SdkLogAppenderType.CLIENT_INTERACTION:
                    return m_logger_data.ClientInteractionLogLevel;
                case SdkLogAppenderType.DEAD_LETTER:
                    return m_logger_data.DeadLetterLogLevel;
                case SdkLogAppenderType.INVALID_MSG:
                    return m_logger_data.InvalidMsgLogLevel;
                case SdkLogAppenderType.TRAFFIC:
                    return m_logger_data.TrafficLogLevel;
                default:
                    return Level.Info;
            }
        }

        private void Log(SdkLogAppenderType type, Level level, string message, Exception exception)
        {
            // Only the feed's threshold is checked here; filtering by the log4net logger's own
            // level is left to log4net's Log call.
            if (level < GetLevel(type))
            {
                return;
            }
            var logger = m_loggers[type].Logger;
            // Passing this class as the boundary type lets log4net report the caller of these
            // methods, not SdkLogger itself, as the location of the event.
            logger.Log(typeof(SdkLogger), level, message, exception);
        }
    }

    /// <summary>
    /// The logger of SafeMode and of a switched off log: writes nothing
    /// </summary>
    public class SafeSdkLogger : ISdkLogger
    {
        /// <summary>
        /// Every check returns false and every write is a no-op, so callers guarded by
        /// IsDebugEnabled or IsInfoEnabled skip building their messages.
        /// </summary>
        public bool IsDebugEnabled(SdkLogAppenderType type) { return false; }
        public bool IsInfoEnabled(SdkLogAppenderType type) { return false; }
        public bool IsLevelEnabled(Level level, SdkLogAppenderType type) { return false; }
        public void LogAlert(Level level, string message, Exception exception = null) { }
        public void LogClientInteraction(Level level, string message, Exception exception = null) { }
        public void LogClientInteraction(Level level, string message, TimeSpan elapsed, Exception exception = null) { }
        public void LogConfiguration(Level level, string message, Exception exception = null) { }
        public void LogDeadLetter(Level level, string message) { }
        public void LogInvalidMessage(Level level, string message) { }
        public void LogTraffic(Level level, string message) { }
    }
}
