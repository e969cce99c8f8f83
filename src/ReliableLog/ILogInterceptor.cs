using System;

namespace Renlavan.SDK.ReliableLog
{
    /// <summary>
    /// The client's receiver of every SDK log line
    /// </summary>
    public interface ILogInterceptor
    {
        /// <summary>
        /// Receives one log line
        /// </summary>
        /// <param name="level">The level name</param>
        /// <param name="logger">The logger name</param>
        /// <param name="message">The rendered message</param>
        /// <param name="ex">The logged exception, or null</param>
        void Log(string level, string logger, string message, Exception ex);
    }
}
