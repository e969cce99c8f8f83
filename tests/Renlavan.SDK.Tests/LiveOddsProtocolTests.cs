/*
 * Exercises the four LiveOdds protocol providers directly, without the Sdk, each against a
 * StubServer on a free local port that plays back a script. The nested Feed starts the server,
 * builds an XML configuration for the chosen feed element, creates the matching provider over a
 * TCP or TLS connection, and starts it. The provider's OnConnected handler sets Connected, and
 * every parsed message is queued in Parsed. Tests then block on Connected, on Feed.WaitFor for a
 * message status, or on Server.WaitForLine for a line the client sent, and each of these waits has
 * a timeout.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.ConnectionProviders;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;
using Xunit;
using LiveOddsIn = Renlavan.SDK.ProtocolProviders.ProtocolUnits.LiveOdds.Incoming;
using LiveOddsOut = Renlavan.SDK.ProtocolProviders.ProtocolUnits.LiveOdds.Outgoing;

namespace Renlavan.SDK.Tests
{
    /// <summary>
    /// The LiveOdds-family protocol providers against the stand-in: login, parsing of pushed messages, requests
    /// </summary>
    public class LiveOddsProtocolTests
    {
        /// <summary>
        /// Script lines shared by every test: the login line names bookmaker 7 and the key
        /// "secret", and the alive line follows. AWrongKeyIsRefused shows that the server compares
        /// this key with the one the provider sends.
        /// </summary>
        private const string LOGIN = "bookmaker 7 secret\nalive 500\n";

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void LogsInOnStart(bool tls)
        {
            // Runs once over plain TCP and once over TLS; the TLS run goes through
            // InsecureTcpConnectionProvider (see Feed.Connection).
            using (var feed = new Feed("LiveOdds", LOGIN, tls, "secret"))
            {
                Assert.True(feed.Connected.Wait(10000));
                // Lines the server received from the client start with "<- "; the login must carry
                // bookmaker id 7 from the config and the key passed to Feed.
                Assert.NotNull(feed.Server.WaitForLine(l => l.StartsWith("<- <BookmakerStatus type=\"login\"") && l.Contains("bookmakerid=\"7\"") && l.Contains("key=\"secret\"")));
            }
        }

        [Fact]
        public void AWrongKeyIsRefused()
        {
            using (var feed = new Feed("LiveOdds", LOGIN, true, "wrong"))
            {
                // First waits until the wrong key has actually reached the server, so the 1.5 s
                // wait on Connected that follows measures a refusal rather than a slow connect.
                Assert.NotNull(feed.Server.WaitForLine(l => l.Contains("key=\"wrong\"")));
                Assert.False(feed.Connected.Wait(1500));
                // Parsed is enumerated here without taking anything, so every message queued so
                // far is checked; none of them may be a loginok.
                Assert.DoesNotContain(feed.Parsed, m => m.GetMessageType() == "loginok");
            }
        }

        [Fact]
        public void ParsesThePushedOddsAndSendsRequests()
        {
            // The event line announces match 42, and the push line sends one change with a
            // threeway odds field of 1.85.
            var data = LOGIN + "event <Match matchid=\"42\" active=\"1\" status=\"live\"/>\n" +
                "push change <Match matchid=\"42\" active=\"1\" status=\"live\"><Odds id=\"1\" type=\"threeway\" typeid=\"1\" active=\"1\"><OddsField type=\"1\" active=\"1\">1.85</OddsField></Odds></Match>\n";
            using (var feed = new Feed("LiveOdds", data, false, "secret"))
            {
                // WaitFor discards messages of other statuses, so the login replies are consumed
                // here; the cast shows that the plain provider yields LiveOddsIn.DalvemexLiveOdds.
                var change = (LiveOddsIn.DalvemexLiveOdds)feed.WaitFor("change");
                var match = change.Match.Single();
                Assert.Equal(42, match.matchid);
                // The pushed Match has no msgnr attribute, yet the parsed match reports 1.
                Assert.Equal(1, match.msgnr);
                Assert.Equal("1.85", match.Odds.Single().Items.Single().Value);
                // Any alive that came before the change was already dropped by the previous
                // WaitFor, so this one must arrive after it; it lists the match announced by the
                // event line.
                var alive = (LiveOddsIn.DalvemexLiveOdds)feed.WaitFor("alive");
                Assert.Equal(42, alive.Match.Single().matchid);

                // Sends a meta request straight through the provider; the server then shows the
                // serialized BookmakerStatus as a received line.
                feed.Provider.SendMessage(new LiveOddsOut.BookmakerStatus { type = LiveOddsOut.BookmakerStatusType.meta, bookmakerid = 7, requestnr = 5, requestnrSpecified = true });
                var line = feed.Server.WaitForLine(l => l.StartsWith("<- <BookmakerStatus type=\"meta\""));
                Assert.Contains("requestnr=\"5\"", line);
            }
        }

        /// <summary>
        /// Each row names the configuration element, which picks both the provider class in Feed
        /// and the message type expected in the switch, plus the body pushed as one change.
        /// </summary>
        [Theory]
        [InlineData("LiveOddsVfc", "<Match matchid=\"501\" active=\"1\" status=\"live\"/><Outright id=\"900\" active=\"1\" status=\"live\"/>")]
        [InlineData("LiveOddsVhc", "<Raceday id=\"11\" active=\"1\" status=\"running\"/><Race id=\"101\" parentid=\"11\" active=\"1\" status=\"running\"/>")]
        [InlineData("LiveOddsVdr", "<Raceday id=\"21\" active=\"1\" status=\"running\"/><Race id=\"201\" parentid=\"21\" active=\"1\" status=\"running\"/>")]
        public void ParsesTheEventsOfEachFeed(string element, string body)
        {
            using (var feed = new Feed(element, LOGIN + "push change " + body + "\n", true, "secret"))
            {
                var message = feed.WaitFor("change");
                // The runtime type of the parsed message shows which provider produced it; each
                // variant has its own DalvemexLiveOdds, with Match/Outright or Raceday/Race
                // collections.
                switch (message)
                {
                    case ProtocolProviders.ProtocolUnits.Vfc.Incoming.DalvemexLiveOdds vfc:
                        Assert.Equal(501, vfc.Match.Single().matchid);
                        Assert.Equal(900, vfc.Outright.Single().id);
                        break;
                    case ProtocolProviders.ProtocolUnits.Vhc.Incoming.DalvemexLiveOdds vhc:
                        Assert.Equal(11, vhc.Raceday.Single().id);
                        Assert.Equal(101, vhc.Race.Single().id);
                        break;
                    case ProtocolProviders.ProtocolUnits.Vdr.Incoming.DalvemexLiveOdds vdr:
                        Assert.Equal(21, vdr.Raceday.Single().id);
                        Assert.Equal(201, vdr.Race.Single().id);
                        break;
                    default:
                        // Any other type fails the test and reports its full name.
                        throw new InvalidOperationException(message.GetType().FullName);
                }
            }
        }

        /// <summary>
        /// A stand-in feed server and a protocol provider of the configured feed connected to it
        /// </summary>
        private sealed class Feed : IDisposable
        {
            public readonly StubServer Server;
            public readonly IProtocolProvider Provider;
            /// <summary>
            /// Set by the provider's OnConnected handler and never reset, so it stays set after the
            /// first successful connect.
            /// </summary>
            public readonly ManualResetEventSlim Connected = new ManualResetEventSlim(false);
            /// <summary>
            /// Every parsed message of any status lands here in arrival order; WaitFor takes from
            /// it, so the messages it skips are gone for later waits.
            /// </summary>
            public readonly BlockingCollection<IProtocolResponse> Parsed = new BlockingCollection<IProtocolResponse>();

            public Feed(string element, string data, bool tls, string key)
            {
                // The same port goes into the server arguments and into the configuration.
                int port = StubServer.FreePort();
                // The first argument picks plain or TLS mode, followed by the port and the path of
                // a temporary file that holds the script.
                Server = new StubServer((tls ? "--liveodds-tls " : "--liveodds ") + port + " " + StubServer.TempFile(data));
                // The key comes from the caller, which lets AWrongKeyIsRefused send a different
                // key from the script's. UseSSL and Insecure both follow tls.
                var config = TestConfig.FromXml(string.Format("<Sdk><{0} BookmakerId=\"7\" BookmakerKey=\"{1}\" Hostname=\"127.0.0.1\" Port=\"{2}\" UseSSL=\"{3}\" Insecure=\"{4}\" MinReconnectWait=\"00:00:05\"/></Sdk>",
                    element, key, port, tls ? "true" : "false", tls ? "true" : "false"));
                var logger = new SafeSdkLogger();
                ProviderConfig provider_config;
                // Any element other than the three variants, "LiveOdds" included, falls to the
                // default branch and the plain LiveOdds provider. The same ProviderConfig goes to
                // the connection and twice to the provider.
                switch (element)
                {
                    case "LiveOddsVfc":
                        provider_config = new ProviderConfig(config, c => c.LiveOddsVfc, FeedConfig.ServerType.LIVEODDS_VFC);
                        Provider = new LiveOddsProtocolProviderVfc(Connection(tls, logger, provider_config), provider_config, provider_config, logger);
                        break;
                    case "LiveOddsVhc":
                        provider_config = new ProviderConfig(config, c => c.LiveOddsVhc, FeedConfig.ServerType.LIVEODDS_VHC);
                        Provider = new LiveOddsProtocolProviderVhc(Connection(tls, logger, provider_config), provider_config, provider_config, logger);
                        break;
                    case "LiveOddsVdr":
                        provider_config = new ProviderConfig(config, c => c.LiveOddsVdr, FeedConfig.ServerType.LIVEODDS_VDR);
                        Provider = new LiveOddsProtocolProviderVdr(Connection(tls, logger, provider_config), provider_config, provider_config, logger);
                        break;
                    default:
                        provider_config = new ProviderConfig(config, c => c.LiveOdds, FeedConfig.ServerType.LIVEODDS);
                        Provider = new LiveOddsProtocolProvider(Connection(tls, logger, provider_config), provider_config, provider_config, logger);
                        break;
                }
                // Both handlers are attached before Start, so neither the first connect nor the
                // first message can be missed.
                Provider.OnConnected += time => Connected.Set();
                Provider.OnParsedMessageReceived += (id, message) => Parsed.Add(message);
                Provider.Start();
            }

            private static TcpConnectionProvider Connection(bool tls, ISdkLogger logger, IConnectionData data)
            {
                // Both connection kinds are created with ProtocolProviderType.LIVEODDS, whichever
                // variant the provider is.
                return tls ? new InsecureTcpConnectionProvider(ProtocolProviderType.LIVEODDS, logger, data) : new TcpConnectionProvider(ProtocolProviderType.LIVEODDS, logger, data);
            }

            /// <summary>Waits for the first parsed message of the given status.</summary>
            public IProtocolResponse WaitFor(string status)
            {
                IProtocolResponse message;
                // Each TryTake waits up to 10 s for the next message, so the limit applies per
                // message, not to the whole search. Messages of another status are thrown away.
                while (Parsed.TryTake(out message, 10000))
                {
                    if (message.GetMessageType() == status)
                        return message;
                }
                throw new TimeoutException("no " + status + " message");
            }

            public void Dispose()
            {
                // The provider is stopped before the server goes away.
                Provider.Stop();
                Server.Dispose();
            }
        }
    }
}
