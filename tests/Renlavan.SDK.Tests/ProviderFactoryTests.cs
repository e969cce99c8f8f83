/*
 * Checks what ProviderFactory builds from an Sdk configuration. It covers the class chosen for
 * each LiveOdds feed type, the errors for settings a feed refuses, null for a feed with no
 * element, and that built LiveOdds and LiveScout providers log in to a StubServer. The factory is
 * created once by reflection and shared by the tests. LogsIn starts a provider, waits for its
 * OnConnected event, runs an optional check against the server's lines while the provider still
 * runs, and then stops it.
 */
using System;
using System.Threading;
using Renlavan.SDK.Common;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkConfigurationManipulation;
using Xunit;

namespace Renlavan.SDK.Tests
{
    /// <summary>
    /// ProviderFactory (created by the SDK) builds each feed's protocol provider from its configuration element
    /// </summary>
    public class ProviderFactoryTests
    {
        /// <summary>
        /// The true argument lets Activator use a non-public constructor.
        /// </summary>
        private static readonly IProviderFactory g_factory = (IProviderFactory)Activator.CreateInstance(typeof(ProviderFactory), true);

        [Fact]
        public void BuildsTheProviderOfEachLiveOddsFeed()
        {
            // Each LiveOdds feed element is present with a key, so each call below builds a
            // provider; the selector picks that feed's element from the configuration.
            var config = TestConfig.FromXml("<Sdk>" +
                "<LiveOdds BookmakerKey=\"k\"/><BetPal BookmakerKey=\"k\"/><LivePlex BookmakerKey=\"k\"/><SoccerRoulette BookmakerKey=\"k\"/>" +
                "<LiveOddsVbl BookmakerKey=\"k\"/><LiveOddsVfl BookmakerKey=\"k\"/><LiveOddsVto BookmakerKey=\"k\"/><LiveOddsVfc BookmakerKey=\"k\"/>" +
                "<LiveOddsVhc BookmakerKey=\"k\"/><LiveOddsVdr BookmakerKey=\"k\"/></Sdk>");
            // Each provider type maps to its own class, and IsType requires that exact type, not a
            // subclass.
            Assert.IsType<LiveOddsProtocolProvider>(g_factory.BuildLiveOddsProvider(config, ProtocolProviderType.LIVEODDS, c => c.LiveOdds, null));
            Assert.IsType<LiveOddsProtocolProviderBetPal>(g_factory.BuildLiveOddsProvider(config, ProtocolProviderType.LIVEODDS_BETPAL, c => c.BetPal, null));
            Assert.IsType<LiveOddsProtocolProviderLivePlex>(g_factory.BuildLiveOddsProvider(config, ProtocolProviderType.LIVEODDS_LIVEPLEX, c => c.LivePlex, null));
            Assert.IsType<LiveOddsProtocolProviderSoccerRoulette>(g_factory.BuildLiveOddsProvider(config, ProtocolProviderType.LIVEODDS_SOCCER_ROULETTE, c => c.SoccerRoulette, null));
            Assert.IsType<LiveOddsProtocolProviderVbl>(g_factory.BuildLiveOddsProvider(config, ProtocolProviderType.LIVEODDS_VBL, c => c.LiveOddsVbl, null));
            Assert.IsType<LiveOddsProtocolProviderVfl>(g_factory.BuildLiveOddsProvider(config, ProtocolProviderType.LIVEODDS_VFL, c => c.LiveOddsVfl, null));
            Assert.IsType<LiveOddsProtocolProviderVto>(g_factory.BuildLiveOddsProvider(config, ProtocolProviderType.LIVEODDS_VTO, c => c.LiveOddsVto, null));
            Assert.IsType<LiveOddsProtocolProviderVfc>(g_factory.BuildLiveOddsProvider(config, ProtocolProviderType.LIVEODDS_VFC, c => c.LiveOddsVfc, null));
            Assert.IsType<LiveOddsProtocolProviderVhc>(g_factory.BuildLiveOddsProvider(config, ProtocolProviderType.LIVEODDS_VHC, c => c.LiveOddsVhc, null));
            Assert.IsType<LiveOddsProtocolProviderVdr>(g_factory.BuildLiveOddsProvider(config, ProtocolProviderType.LIVEODDS_VDR, c => c.LiveOddsVdr, null));
        }

        [Fact]
        public void RefusesWhatTheFeedDoesNotAllowAndSkipsAnAbsentFeed()
        {
            var config = TestConfig.FromXml("<Sdk><LiveOddsVbl BookmakerKey=\"k\" UseSSL=\"false\"/><LivePlex BookmakerKey=\"k\" Test=\"true\"/></Sdk>");
            // Vbl with UseSSL false and LivePlex with Test true are refused with an
            // ArgumentException carrying these messages.
            Assert.Equal("Vbl can only be used in secure mode", Assert.Throws<ArgumentException>(() => g_factory.BuildLiveOddsProvider(config, ProtocolProviderType.LIVEODDS_VBL, c => c.LiveOddsVbl, null)).Message);
            Assert.Equal("LivePlex can only be used in production mode", Assert.Throws<ArgumentException>(() => g_factory.BuildLiveOddsProvider(config, ProtocolProviderType.LIVEODDS_LIVEPLEX, c => c.LivePlex, null)).Message);
            // There is no LiveOdds or LiveScout element, so the factory returns null for them
            // instead of throwing.
            Assert.Null(g_factory.BuildLiveOddsProvider(config, ProtocolProviderType.LIVEODDS, c => c.LiveOdds, null));
            Assert.Null(g_factory.BuildLiveScoutProvider(config, ProtocolProviderType.LIVESCOUT, c => c.LiveScout, null));
        }

        [Fact]
        public void TheBuiltLiveOddsProviderLogsIn()
        {
            int port = StubServer.FreePort();
            // The server accepts bookmaker 7 with key secret, which match BookmakerId and
            // BookmakerKey below; UseSSL false keeps the connection plain.
            using (var server = new StubServer("--liveodds " + port + " " + StubServer.TempFile("bookmaker 7 secret\n")))
            {
                var config = TestConfig.FromXml("<Sdk><LiveOdds BookmakerId=\"7\" BookmakerKey=\"secret\" Hostname=\"127.0.0.1\" Port=\"" + port + "\" UseSSL=\"false\"/></Sdk>");
                var provider = g_factory.BuildLiveOddsProvider(config, ProtocolProviderType.LIVEODDS, c => c.LiveOdds, null);
                Assert.True(LogsIn(provider));
            }
        }

        [Theory]
        [InlineData("secret", true)]
        [InlineData("wrong", false)]
        public void TheBuiltLiveScoutProviderLogsInAndSyncsTheServerTime(string password, bool valid)
        {
            int port = StubServer.FreePort();
            using (var server = new StubServer("--livescout " + port + " " + StubServer.TempFile("user scout secret 7\n")))
            {
                // With the wrong password the login is still sent but is refused, so OnConnected
                // never fires.
                var config = TestConfig.FromXml("<Sdk><LiveScout ScoutUsername=\"scout\" ScoutPassword=\"" + password + "\" Hostname=\"127.0.0.1\" Port=\"" + port + "\" Insecure=\"true\"/></Sdk>");
                var provider = g_factory.BuildLiveScoutProvider(config, ProtocolProviderType.LIVESCOUT, c => c.LiveScout, null);
                Assert.Equal(valid, LogsIn(provider, () =>
                {
                    // Confirms that the server received a login carrying the configured password,
                    // whether valid or not.
                    Assert.NotNull(server.WaitForLine(l => l.StartsWith("<- <login>") && l.Contains("<password value=\"" + password + "\"")));
                    // A servertime request follows only a successful login, so it is awaited for
                    // up to 10 seconds when valid and only 1 second when its absence is expected.
                    Assert.Equal(valid, server.WaitForLine(l => l.StartsWith("<- <servertime"), valid ? 10000 : 1000) != null);
                }));
            }
        }

        /// <summary>
        /// Returns whether OnConnected fired within 5 seconds; check runs either way, and the
        /// provider is stopped even when the check throws.
        /// </summary>
        private static bool LogsIn(IProtocolProvider provider, Action check = null)
        {
            var connected = new ManualResetEventSlim(false);
            provider.OnConnected += time => connected.Set();
            provider.Start();
            try
            {
                bool logged_in = connected.Wait(5000);
                // The check runs before Stop, while the provider is still connected and the
                // server's lines can still arrive.
                check?.Invoke();
                return logged_in;
            }
            finally
            {
                provider.Stop();
            }
        }
    }
}
