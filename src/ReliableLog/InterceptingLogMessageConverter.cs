/*
 * A pattern converter that passes each event's level name, logger name, rendered message and
 * exception to the static interceptor, if one is set, and then writes the rendered message
 * unchanged.
 */
using System;
using log4net.Layout.Pattern;
using log4net.Core;
using System.IO;
namespace Renlavan.SDK.ReliableLog
{
    public class InterceptingLogMessageConverter : PatternLayoutConverter
    {
        protected override void Convert(TextWriter writer, LoggingEvent logging_event)
        {
            if (g_interceptor != null)
            {
                g_interceptor.Log(logging_event.Level.Name, logging_event.LoggerName, logging_event.RenderedMessage, logging_event.ExceptionObject);
            }
            writer.Write(logging_event.RenderedMessage);
        }
        /// <summary>
        /// Set by Logging.Init when it is given a non-null interceptor. It is shared by every
        /// instance.
        /// </summary>
        internal static ILogInterceptor g_interceptor;
    }
}
