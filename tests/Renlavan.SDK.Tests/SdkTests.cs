/*
 * Exercises the lifecycle of the Sdk singleton: Initialize once, Start, Stop and Dispose. It also
 * checks how a remote key=value settings file, served over HTTP by the FeedServer process, is
 * merged into the configuration during Initialize. Both tests dispose the instance in finally,
 * since a second Initialize without Dispose throws InitException.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Threading;
using Renlavan.SDK.Common.Exceptions;
using Renlavan.SDK.Services.SdkConfiguration;
using Xunit;
using SdkClass = Renlavan.SDK.Services.Sdk.Sdk;

namespace Renlavan.SDK.Tests
{
    /// <summary>
    /// The start: Sdk.Instance initialized, started and stopped, with and without remote dynamic settings
    /// </summary>
    [Collection("Sdk")]
    public class SdkTests
    {
        [Fact]
        public void StartsAndStopsTheDispatcherThreads()
        {
            // Before Initialize, and again after Dispose, Start and Stop throw
            // NotInitializedException.
            Assert.Throws<NotInitializedException>(() => SdkClass.Instance.Start());
            var config = TestConfig.FromXml("<Sdk><MessageDispatcher NumDispatchers=\"2\"/></Sdk>");
            try
            {
                SdkClass.Instance.Initialize(new HardcodedConfigFactory(config));
                Assert.Throws<InitException>(() => SdkClass.Instance.Initialize(new HardcodedConfigFactory(config)));
                SdkClass.Instance.Start();
                SdkClass.Instance.Start();
                // A second Start is accepted and adds no threads: the count stays at
                // NumDispatchers, 2.
                var threads = DispatcherThreads();
                Assert.Equal(2, threads.Count);
                Assert.All(threads, t => Assert.True(t.IsAlive));
                SdkClass.Instance.Stop();
                // This check, made right after Stop, requires Stop to return only once the
                // dispatcher threads have ended.
                Assert.All(threads, t => Assert.False(t.IsAlive));
            }
            finally
            {
                SdkClass.Instance.Dispose();
            }
            Assert.Throws<NotInitializedException>(() => SdkClass.Instance.Stop());
        }

        [Fact]
        public void InitializeAppliesTheRemoteDynamicSettings()
        {
            int port = StubServer.FreePort();
            var settings = StubServer.TempFile(
                "Renlavan.SDK.LiveOdds.MaxReconnectWait=00:00:42\n" +
                "Renlavan.SDK.MessageDispatcher.HealthCheckInterval=00:00:03\n" +
                "Renlavan.SDK.LiveOdds.NoSuchSetting=1\n" +
                "Renlavan.SDK.LiveOdds.MinReconnectWait=00:00:00\n" +
                "Renlavan.SDK.LiveOddsVto.MaxReconnectWait=00:00:07\n");
            var config = TestConfig.FromXml("<Sdk><Dynamic HttpUrl=\"http://127.0.0.1:" + port + "/settings\" MinFetchInterval=\"00:00:00\"/></Sdk>");
            using (new StubServer("--settings " + port + " " + settings))
            {
                try
                {
                    SdkClass.Instance.Initialize(new HardcodedConfigFactory(config));
                }
                finally
                {
                    SdkClass.Instance.Dispose();
                }
            }
            // Keys have the form Renlavan.SDK.<element>.<setting>. Initialize writes the accepted
            // values into the config object passed in, so they can be read after Dispose. The
            // unknown NoSuchSetting does not keep the other keys from applying.
            Assert.Equal(TimeSpan.FromSeconds(42), config.LiveOdds.MaxReconnectWait);
            Assert.Equal(TimeSpan.FromSeconds(3), config.MessageDispatcher.HealthCheckInterval);
            Assert.Equal(TimeSpan.FromSeconds(7), config.LiveOddsVto.MaxReconnectWait);
            // each key reaches its own element only; a value its validator refuses is skipped
            Assert.Equal(TimeSpan.FromSeconds(15), config.BetPal.MaxReconnectWait);
            Assert.Equal(TimeSpan.FromSeconds(5), config.LiveOdds.MinReconnectWait);
        }

        /// <summary>
        /// Reads the private fields m_message_dispatcher and m_dispatchers by reflection; renaming
        /// either makes GetField return null and the test fail with NullReferenceException.
        /// </summary>
        private static System.Collections.Generic.List<Thread> DispatcherThreads()
        {
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            var dispatcher = typeof(SdkClass).GetField("m_message_dispatcher", flags).GetValue(SdkClass.Instance);
            var threads = (IEnumerable)dispatcher.GetType().GetField("m_dispatchers", flags).GetValue(dispatcher);
            return threads.Cast<Thread>().ToList();
        }
    }
}
