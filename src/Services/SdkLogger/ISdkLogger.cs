using System;
using log4net.Core;

namespace Renlavan.SDK.Services.SdkLogger
{
    /// <summary>
    /// The categories the SDK logs to, each with its own logger and level
    /// </summary>
    public enum SdkLogAppenderType
    {
        ALERT,
        CLIENT_INTERACTION,
        CONFIGURATION,
        DEAD_LETTER,
        INVALID_MSG,
        TRAFFIC
    }

    /// <summary>
    /// Writes the SDK's log lines by category
    /// </summary>
    public interface ISdkLogger
    {
        bool IsDebugEnabled(SdkLogAppenderType type);
        bool IsInfoEnabled(SdkLogAppenderType type);
        bool IsLevelEnabled(Level level, SdkLogAppenderType type);

        void LogAlert(Level level, string message, Exception exception = null);
        void LogClientInteraction(Level level, string message, Exception exception = null);
        void LogClientInteraction(Level level, string message, TimeSpan elapsed, Exception exception = null);
        void LogConfiguration(Level level, string message, Exception exception = null);
        void LogDeadLetter(Level level, string message);
        void LogInvalidMessage(Level level, string message);
        void LogTraffic(Level level, string message);
    }
}
