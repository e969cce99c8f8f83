/*
 * Hooks a hash chain, and optionally an interceptor, into the message output of log4net pattern
 * layouts. Under a lock, Init makes sure log4net is configured, counts the appenders, remembers
 * the interceptor and subscribes to configuration changes. It then swaps the %m and %message
 * converters of each PatternLayout appender whose name starts with "Renlavan.SDK".
 * DefaultLogMessageConverter prefixes each message with a chained hash. OnConfigChanged reruns
 * Init with the last interceptor, so a reloaded configuration gets the converters again.
 */
using System;
using System.Linq;
using log4net;
using log4net.Repository.Hierarchy;
using log4net.Util;
namespace Renlavan.SDK.ReliableLog
{
    public class DefaultLogMessageConverter : log4net.Layout.Pattern.PatternLayoutConverter
    {
        static int g_instance_count = 1;
        int m_instance_num;
        State m_state;

        public DefaultLogMessageConverter() : base()
        {
            m_instance_num = g_instance_count++;
            // Each converter instance starts its own chain from the shared seed, so separate
            // layouts produce independent hash sequences.
            m_state        = new State(Utils.GetInitState());
        }
        protected override void Convert(System.IO.TextWriter writer, log4net.Core.LoggingEvent logging_event)
        {
            string text  = logging_event.RenderedMessage.Trim();
            string hash  = m_state.AlterState(text);
            // Output looks like "|hash| text", where the hash covers the trimmed text and every
            // earlier message through this converter.
            writer.Write(string.Format("|{0}| {1}", hash, text));
        }
    }

    public static class Logging
	{
        private static readonly object g_lock = new object();
        public static object LockObj { get { return g_lock; } }
        public static int NumAppenders { get; internal set; }
        /// <summary>
        /// Kept so OnConfigChanged can repeat Init with the same interceptor.
        /// </summary>
        private static ILogInterceptor g_last_interceptor;

        public static void Init(ILogInterceptor interceptor)
        {
            lock (g_lock)
            {
                try
                {
                    if (g_log.Logger != null && !g_log.Logger.Repository.Configured)
                    {
                        log4net.Config.XmlConfigurator.Configure();
                        g_log.Error("log4net not automatically configured.Check AssemblyInfo.cs for - [assembly: log4net.Config.XmlConfigurator(Watch=true)]");
                    }
                    CheckNumAppenders();
                    g_last_interceptor = interceptor;
                    var repository = (log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository("SdkLogRepository");
                    // Removing before adding keeps a single subscription when Init runs
                    // repeatedly. Removing a handler that is not attached does nothing.
                    repository.ConfigurationChanged -= OnConfigChanged;
                    repository.ConfigurationChanged += OnConfigChanged;

                    // Install interception at level of IO layout
                    if (interceptor != null)
                    {
                        // A null interceptor leaves any previously installed one in place.
                        InterceptingLogMessageConverter.g_interceptor = interceptor;
                    }
                    if (g_log.Logger != null)
                    {
                        foreach (var appender in g_log.Logger.Repository.GetAppenders().OfType<log4net.Appender.AppenderSkeleton>())
                        {
                            if (appender.Name.StartsWith("Renlavan.SDK") && appender.Layout is log4net.Layout.PatternLayout)
                            {
                                var layout = (log4net.Layout.PatternLayout)appender.Layout;
                                layout.AddConverter(new ConverterInfo { Name = "m", Type = typeof(DefaultLogMessageConverter) });
                                layout.AddConverter(new ConverterInfo { Name = "message", Type = typeof(DefaultLogMessageConverter) });
                                if (interceptor != null)
                                {
                                    // Registered after the defaults under the same names, so these
                                    // replace them, and the intercepting converter, not the
                                    // hashing one, renders messages.
                                    layout.AddConverter(new ConverterInfo { Name = "m", Type = typeof(InterceptingLogMessageConverter) });
                                    layout.AddConverter(new ConverterInfo { Name = "message", Type = typeof(InterceptingLogMessageConverter) });
                                }
                                // Rebuilds the layout's converter chain so the new registrations
                                // take effect.
                                layout.ActivateOptions();
                            }
                        }
                    }
                } catch (Exception)
                {
                    // Not much we can do
                }
            }
        }
        public static void OnConfigChanged(System.Object sender, System.EventArgs e)
        {
            lock (g_lock)
            {
                g_log.Info("Logging configuration was changed");
                // Monitor locks are reentrant, so Init can take g_lock again on this thread.
                Init(g_last_interceptor);
            }
        }
        private static readonly ILog g_log = Common.CommonLoggerManager.GetLogger(typeof(Logging));
        private static void CheckNumAppenders()
        {
            if (g_log.Logger != null)
            {
                NumAppenders = g_log.Logger.Repository.GetAppenders().OfType<log4net.Appender.AppenderSkeleton>().Count();
            }
        }

	}
}
