using System;
using System.Configuration;
using System.IO;
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Exceptions;

namespace Renlavan.SDK.Services.SdkConfiguration
{
    /// <summary>
    /// App.config configuration
    /// </summary>
    public class AppConfigFactory : IConfigFactory
    {
        /// <summary>
        /// The default name of the Sdk section in configuration file
        /// </summary>
        public const string DEFAULT_SECTION_NAME = "Sdk";
        //log4net logger
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(AppConfigFactory));
        /// <summary>
        /// The watch change reload timeout
        /// </summary>
        protected static readonly TimeSpan RELOAD_TIME = TimeSpan.FromSeconds(2);

        /// <summary>
        /// The m configuration
        /// </summary>
        protected AppConfigWrapper m_config;

        /// <summary>
        /// Holds the value of the file name containing configuration
        /// </summary>
        private string m_file_path;

        /// <summary>
        /// Guards m_timer, which file watcher callbacks and the timer callback both change on
        /// different threads.
        /// </summary>
        private readonly object m_lock = new object();
        /// <summary>
        /// Holds the value of the section name of the configuration file containing sdk configuration
        /// </summary>
        private string m_section_name;

        /// <summary>
        /// Holds the value of the <see cref="System.Timers.Timer"/> 
        /// </summary>
        private System.Timers.Timer m_timer;
        /// <summary>
        /// The m watcher
        /// </summary>
        private FileSystemWatcher m_watcher;

        /// <summary>
        /// Initializes a new instance of the <see cref="AppConfigFactory"/> class.
        /// </summary>
        /// <param name="section_name">Name of the section.</param>
        /// <param name="watch">if set to <c>true</c> [watch for changes].</param>
        protected AppConfigFactory(string section_name, bool watch)
        {
            // A null timer means no reload is waiting; ConfigChanged starts one only in this
            // state.
            m_timer = null;
            m_section_name = section_name;

            bool located_as_web = false;
            ConfigurationSection config_section_exe_config = null;
            // OpenExeConfiguration throws ArgumentException when there is no exe configuration,
            // which is treated as running in a web host.
            try
            {
                Configuration config_exe_config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                m_file_path = config_exe_config.FilePath;
                config_section_exe_config = config_exe_config.GetSection(m_section_name);
            }
            catch (ArgumentException ex)
            {
                located_as_web = true;
                g_log.Warn("Probably running inside web context", ex);

                // The web path casts with "as", so a section of some other type becomes null and
                // is rejected below.
                config_section_exe_config = ConfigurationManager.GetSection(m_section_name) as SdkConfigurationSection;
                m_file_path = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            }
            // Checked before the section so a missing file reports the file name rather than a
            // missing section.
            if (string.IsNullOrEmpty(m_file_path) || !File.Exists(m_file_path))
            {
                if (located_as_web)
                {
                    throw new SdkConfigException("Web.config not present");
                }
                throw new SdkConfigException(string.Format("App.config (file_path : {0}) not present, it probably needs to be called {1}.config", m_file_path, AppDomain.CurrentDomain.FriendlyName));
            }
            if (config_section_exe_config == null)
            {
                throw new SdkConfigException(string.Format("Configuration does not contain section {0}", section_name));
            }

            m_config = new AppConfigWrapper((SdkConfigurationSection)config_section_exe_config);
            if (watch)
            {
                m_watcher = new FileSystemWatcher();
                // The watcher needs a directory and a file name filter, so the path is split into
                // both parts.
                m_watcher.Path = Path.GetDirectoryName(m_file_path);
                m_watcher.Filter = Path.GetFileName(m_file_path);
                // A save in an editor can raise several Changed and Created events; ConfigChanged
                // merges them into one reload.
                m_watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.Size | NotifyFilters.LastWrite;
                m_watcher.Changed += ConfigChanged;
                m_watcher.Created += ConfigChanged;
                m_watcher.EnableRaisingEvents = true;
            }
        }

        /// <summary>
        /// Creates a factory reading the given configuration section.
        /// </summary>
        /// <returns>AppConfigFactory.</returns>
        public static AppConfigFactory FromSection(string section_name = DEFAULT_SECTION_NAME)
        {
            // Always watches the file; the constructor is protected, so a subclass is the only way
            // to turn watching off.
            return new AppConfigFactory(section_name, true);
        }

        /// <summary>
        /// Builds the configuration.
        /// </summary>
        /// <returns>ISdkConfiguration.</returns>
        public virtual ISdkConfiguration BuildConfig()
        {
            return m_config;
        }

        /// <summary>
        /// Configurations the changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FileSystemEventArgs"/> instance containing the event data.</param>
        protected virtual void ConfigChanged(object sender, FileSystemEventArgs e)
        {
            // Only the first event in a burst starts a timer; later events before it fires are
            // ignored, so the reload runs 2 s after the first change.
            lock (m_lock)
            {
                if (m_timer == null)
                {
                    m_timer = new System.Timers.Timer();
                    m_timer.AutoReset = false;
                    m_timer.Interval = RELOAD_TIME.TotalMilliseconds;
                    m_timer.Elapsed += TimerElapsed;
                    m_timer.Start();
                }
            }
        }

        /// <summary>
        /// Fires the configuration reloaded.
        /// </summary>
        private void FireConfigChanged()
        {
            lock (m_lock)
            {
                // Cleared first so a change made during or after this reload starts a new timer.
                m_timer.Stop();
                m_timer = null;
                if (m_config != null)
                {
                    try
                    {
                        // Read again the way the constructor reads it: OpenExeConfiguration parses
                        // the file anew, while ConfigurationManager.GetSection keeps returning the
                        // section cached at startup under Mono, even after RefreshSection.
                        object config_section;
                        try
                        {
                            config_section = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).GetSection(m_section_name);
                        }
                        catch (ArgumentException)
                        {
                            // web context, as in the constructor
                            ConfigurationManager.RefreshSection(m_section_name);
                            config_section = ConfigurationManager.GetSection(m_section_name);
                        }
                        if (config_section == null)
                        {
                            g_log.Error(string.Format("App.config does not contain {0} section, using previous config version", m_section_name));
                        }
                        else
                        {
                            // The cast throws if the section has another type; the catch below
                            // then keeps the previous settings.
                            m_config.Reload((SdkConfigurationSection)config_section);
                        }
                    }
                    catch (Exception ex)
                    {
                        g_log.Error("Unhandled exception caught in AppConfigFactory.ConfigChanged call, using previous config version", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Times the elapsed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Timers.ElapsedEventArgs"/> instance containing the event data.</param>
        private void TimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            FireConfigChanged();
        }
    }
}
