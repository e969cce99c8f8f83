/*
 * Runs two LiveOdds variants, BetPal and LiveOddsVfl, side by side in one Sdk.Instance, each
 * against its own TLS StubServer. It checks that odds and meta replies reach only the feed whose
 * server sent them, and that Initialize refuses two configurations that break a variant's mode
 * rule. Script builds a server script whose match id differs per server, and Element builds the
 * config element. Listen turns a feed's events into strings in a queue, and Take waits for the
 * next string with a given prefix. Sdk.Instance is shared, which is why the class sits in the
 * "Sdk" xUnit collection, whose tests do not run in parallel, and why every test disposes it in
 * finally.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds;
using Renlavan.SDK.Services.SdkConfiguration;
using Xunit;
using SdkClass = Renlavan.SDK.Services.Sdk.Sdk;

namespace Renlavan.SDK.Tests
{
    /// <summary>
    /// The LiveOdds variants through the Sdk, each against its own stand-in
    /// </summary>
    [Collection("Sdk")]
    public class LiveOddsVariantTests
    {
        [Fact]
        public void EachVariantGetsItsOwnServersOdds()
        {
            int betpal_port = StubServer.FreePort();
            int vfl_port = StubServer.FreePort();
            // Match ids 100 and 200 mark which server an event came from.
            using (var betpal = new StubServer("--liveodds-tls " + betpal_port + " " + StubServer.TempFile(Script(100))))
            using (var vfl = new StubServer("--liveodds-tls " + vfl_port + " " + StubServer.TempFile(Script(200))))
            {
                var config = TestConfig.FromXml("<Sdk>" + Element("BetPal", betpal_port) + Element("LiveOddsVfl", vfl_port) + "</Sdk>");
                try
                {
                    // The feed objects are read after Initialize, and handlers are attached before
                    // Start, so the first OddsChange of either feed is not missed.
                    SdkClass.Instance.Initialize(new HardcodedConfigFactory(config));
                    var betpal_changes = Listen(SdkClass.Instance.BetPal);
                    var vfl_changes = Listen(SdkClass.Instance.LiveOddsVfl);
                    SdkClass.Instance.Start();
                    Assert.Equal("OddsChange 100", Take(betpal_changes, "OddsChange"));
                    Assert.Equal("OddsChange 200", Take(vfl_changes, "OddsChange"));
                    // Only BetPal is asked for its event list. Its MetaInfo must list match 100,
                    // the Vfl server must see no meta request within 500 ms, and no Vfl event may
                    // mention 100.
                    SdkClass.Instance.BetPal.GetEventList(DateTime.UtcNow.AddHours(-1), DateTime.UtcNow.AddHours(1));
                    Assert.Equal("MetaInfo 100", Take(betpal_changes, "MetaInfo"));
                    Assert.Null(vfl.WaitForLine(l => l.Contains("type=\"meta\""), 500));
                    Assert.DoesNotContain(vfl_changes, e => e.Contains("100"));
                }
                finally
                {
                    // Disposing in finally keeps a failed assertion from leaving the shared Sdk
                    // initialized for the next test.
                    SdkClass.Instance.Dispose();
                }
            }
        }

        [Fact]
        public void RefusesAnUnsecureVariant()
        {
            // Each pair holds an element with an attribute that breaks the variant's rule, and the
            // exact ArgumentException message Initialize must throw for it.
            foreach (var (element, message) in new[] { ("LiveOddsVbl UseSSL=\"false\"", "Vbl can only be used in secure mode"), ("LivePlex Test=\"true\"", "LivePlex can only be used in production mode") })
            {
                var config = TestConfig.FromXml("<Sdk><" + element + " BookmakerKey=\"k\" Hostname=\"127.0.0.1\" Port=\"1\"/></Sdk>");
                try
                {
                    Assert.Equal(message, Assert.Throws<ArgumentException>(() => SdkClass.Instance.Initialize(new HardcodedConfigFactory(config))).Message);
                }
                finally
                {
                    // Disposes after each case even though Initialize threw, so the next case
                    // starts from an uninitialized Sdk.
                    SdkClass.Instance.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds the script: login, alive, an event announcing the match, a meta reply dated now,
        /// a 2.5 s wait, then one odds change of 1.5. The wait outlasts the 1 s ErrorRecoveryDelay
        /// that Element sets.
        /// </summary>
        private static string Script(long match_id)
        {
            var match = "<Match matchid=\"" + match_id + "\" active=\"1\" status=\"live\"";
            return "bookmaker 7 secret\nalive 1000\nevent " + match + "/>\n" +
                "meta " + match + "><MatchInfo><DateOfMatch>" + DateTime.UtcNow.ToTimestampForTest() + "</DateOfMatch></MatchInfo></Match>\nwait 2500\n" +
                "push change " + match + "><Odds id=\"1\" type=\"threeway\" typeid=\"1\" active=\"1\"><OddsField type=\"1\" active=\"1\">1.5</OddsField></Odds></Match>\n";
        }

        private static string Element(string name, int port)
        {
            // Both variants use bookmaker 7 and the key the script expects; Insecure="true" lets
            // the TLS connection to the local server through.
            return "<" + name + " BookmakerId=\"7\" BookmakerKey=\"secret\" Hostname=\"127.0.0.1\" Port=\"" + port + "\" Insecure=\"true\" ErrorRecoveryDelay=\"00:00:01\"/>";
        }

        private static BlockingCollection<string> Listen(ILiveOdds feed)
        {
            var events = new BlockingCollection<string>();
            feed.OnOddsChange += (s, e) => events.Add("OddsChange " + e.OddsChange.EventHeader.Id);
            // The ids of the matches in the container are joined with commas, so "MetaInfo 100"
            // means exactly one match, 100.
            feed.OnMetaInfo += (s, e) => events.Add("MetaInfo " + string.Join(",", ((LiveOddsMetaData)e.MetaInfo.MetaInfoDataContainer).MatchHeaderInfos.Select(m => m.MatchHeader.Id)));
            return events;
        }

        private static string Take(BlockingCollection<string> events, string prefix)
        {
            string text;
            // As in the other tests, each wait is up to 15 s per event, and events without the
            // prefix are dropped.
            while (events.TryTake(out text, 15000))
            {
                if (text.StartsWith(prefix))
                    return text;
            }
            throw new TimeoutException("no event " + prefix);
        }
    }
}
