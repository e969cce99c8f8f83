using System;
using System.IO;
using System.Threading;
using Renlavan.SDK.Services.SdkConfiguration;
using Xunit;

namespace Renlavan.SDK.Tests
{
    /// <summary>
    /// Tests in the same xunit collection never run in parallel with one another.
    /// </summary>
    [Collection(SerialCollection.NAME)]
    public class ConfigurationTests
    {
        /// <summary>
        /// Every file written here declares the Sdk section, so the configuration system can map
        /// the &lt;Sdk&gt; element to SdkConfigurationSection. Without it, reading the section
        /// fails.
        /// </summary>
        private const string SECTION_DECLARATION =
            "<configSections><section name=\"Sdk\" type=\"Renlavan.SDK.Services.SdkConfiguration.SdkConfigurationSection, Renlavan.SDK\"/></configSections>";

        [Fact]
        public void FileSectionGivesItsValuesDefaultsAndFeedServerOverride()
        {
            using (var domain = new ConfigDomain("<Sdk><Common BookmakerId=\"7\"/><LiveOdds BookmakerKey=\"key\" Hostname=\"127.0.0.1\" Port=\"5000\"/></Sdk>"))
            {
                Assert.Null(domain.Probe.Load());
                // MessageDispatcher and LiveOddsVfl are absent: attribute defaults and the built-in server table apply
                Assert.Equal("bookmaker=7 dispatchers=3 liveodds=127.0.0.1:5000 vfl=vsportsodds.feeds.example:1981", domain.Probe.Describe());
            }
        }

        [Fact]
        public void ChangedFileRaisesReloadWithTheNewValues()
        {
            using (var domain = new ConfigDomain("<Sdk><Common BookmakerId=\"7\"/></Sdk>"))
            {
                Assert.Null(domain.Probe.Load());
                domain.Write("<Sdk><Common BookmakerId=\"8\"/><LiveOdds Port=\"6000\"/></Sdk>");
                Assert.True(domain.Probe.WaitForReload(10000));
                // Hostname is not in the new file, so it comes from the built-in server table,
                // while Port 6000 comes from the file.
                Assert.Equal("bookmaker=8 dispatchers=3 liveodds=liveplex.feeds.example:6000 vfl=vsportsodds.feeds.example:1981", domain.Probe.Describe());
            }
        }

        [Fact]
        public void MissingRequiredAttributeIsRefused()
        {
            using (var domain = new ConfigDomain("<Sdk><LiveScout ScoutPassword=\"secret\"/></Sdk>"))
            {
                var error = domain.Probe.Load();
                Assert.StartsWith("ConfigurationErrorsException", error);
                Assert.Contains("ScoutUsername", error);
            }
        }

        [Fact]
        public void CodeConfigurationFeedsTheProviderConfig()
        {
            // LiveOdds BookmakerId 9 overrides Common's 3. ServerAliveMsgTimeout is not set, so
            // its default of 15 s shows up.
            var config = TestConfig.FromXml("<Sdk><Common BookmakerId=\"3\"/><LiveOdds BookmakerId=\"9\" Port=\"7000\" MinReconnectWait=\"00:00:01\"/></Sdk>");
            var provider_config = new ProviderConfig(config, c => c.LiveOdds, FeedConfig.ServerType.LIVEODDS);
            Assert.Equal(9, provider_config.BookmakerId);
            Assert.Equal("liveplex.feeds.example", provider_config.Hostname);
            Assert.Equal(7000, provider_config.Port);
            Assert.Equal(TimeSpan.FromSeconds(1), provider_config.MinReconnectWait);
            Assert.Equal(TimeSpan.FromSeconds(15), provider_config.ServerAliveMsgTimeout);
        }

        /// <summary>
        /// An application domain whose configuration file is a temporary file, as the exe configuration of a program.
        /// </summary>
        private sealed class ConfigDomain : IDisposable
        {
            /// <summary>
            /// A domain's configuration file is fixed when the domain is created, so each test gets
            /// its own file and its own domain.
            /// </summary>
            private readonly AppDomain m_domain;
            private readonly string m_dir;
            private readonly string m_path;

            public ConfigDomain(string sdk_xml)
            {
                // A new directory for each instance keeps runs from sharing one configuration
                // file.
                m_dir = Path.Combine(Path.GetTempPath(), "sdkcfg-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(m_dir);
                m_path = Path.Combine(m_dir, "app.exe.config");
                Write(sdk_xml);
                // ApplicationBase is the test's base directory, so the new domain can load the SDK
                // and test assemblies.
                var setup = new AppDomainSetup
                {
                    ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                    ConfigurationFile = m_path,
                };
                m_domain = AppDomain.CreateDomain("sdkcfg", null, setup);
                // ConfigProbe is a MarshalByRefObject, so this is a proxy. Its methods run inside
                // the new domain and read that domain's configuration file.
                Probe = (ConfigProbe)m_domain.CreateInstanceAndUnwrap(typeof(ConfigProbe).Assembly.FullName, typeof(ConfigProbe).FullName);
            }

            public ConfigProbe Probe { get; private set; }

            public void Write(string sdk_xml)
            {
                File.WriteAllText(m_path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration>" + SECTION_DECLARATION + sdk_xml + "</configuration>");
            }

            public void Dispose()
            {
                // The domain is unloaded before the directory is deleted, so nothing in it still
                // reads or watches the file.
                AppDomain.Unload(m_domain);
                Directory.Delete(m_dir, true);
            }
        }
    }

    /// <summary>
    /// Runs inside a <c>ConfigDomain</c>: reads the configuration through <see cref="AppConfigFactory"/>.
    /// </summary>
    public sealed class ConfigProbe : MarshalByRefObject
    {
        private readonly ManualResetEventSlim m_reloaded = new ManualResetEventSlim(false);
        private ISdkConfiguration m_config;

        /// <summary>
        /// This returns null on success, or "TypeName: message" on failure. The error crosses the
        /// domain boundary as a plain string, not as an exception object.
        /// </summary>
        public string Load()
        {
            try
            {
                m_config = AppConfigFactory.FromSection("Sdk").BuildConfig();
                // The handler is attached only after BuildConfig, so a reload raised before this
                // line is not seen.
                m_config.OnConfigurationReloaded += () => m_reloaded.Set();
                return null;
            }
            catch (Exception ex)
            {
                return ex.GetType().Name + ": " + ex.Message;
            }
        }

        public string Describe()
        {
            // This needs a successful Load first, because m_config is null until then.
            var live_odds = new ProviderConfig(m_config, c => c.LiveOdds, FeedConfig.ServerType.LIVEODDS);
            var vfl = new ProviderConfig(m_config, c => c.LiveOddsVfl, FeedConfig.ServerType.LIVEODDS_VFL);
            return string.Format("bookmaker={0} dispatchers={1} liveodds={2}:{3} vfl={4}:{5}", m_config.Common.BookmakerId,
                m_config.MessageDispatcher.NumDispatchers, live_odds.Hostname, live_odds.Port, vfl.Hostname, vfl.Port);
        }

        public bool WaitForReload(int timeout_ms)
        {
            // The event stays set after the first reload, so later waits return true at once.
            return m_reloaded.Wait(timeout_ms);
        }
    }
}
