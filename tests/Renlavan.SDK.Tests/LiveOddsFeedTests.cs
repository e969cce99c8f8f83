/*
 * Runs the LiveOdds feed of the shared Sdk.Instance against a StubServer that plays a line-based
 * script on the feed connection and serves a bet-type catalogue over HTTP. Feed builds the config
 * for both ports and turns each feed event into a short text line such as "BetStop 42 True" queued
 * for the test. WaitFor picks events by prefix and buffers the ones it skips, so tests can ask for
 * them in any order. Assertions check those lines and, through Server.WaitForLine, the lines the
 * server logged. The "Sdk" collection keeps these tests from running alongside others that use
 * Sdk.Instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Renlavan.SDK.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds;
using Renlavan.SDK.Services.SdkConfiguration;
using Xunit;
using SdkClass = Renlavan.SDK.Services.Sdk.Sdk;

namespace Renlavan.SDK.Tests
{
    /// <summary>
    /// The LiveOdds feed through Sdk.LiveOdds against the stand-in
    /// </summary>
    [Collection("Sdk")]
    public class LiveOddsFeedTests
    {
        /// <summary>
        /// The header of match 42 is left open, so each use can add attributes, children or a
        /// closing /&gt;.
        /// </summary>
        private const string MATCH = "<Match matchid=\"42\" active=\"1\" status=\"live\"";
        /// <summary>
        /// Threeway odds with fields 1 and X; Feed formats them as THREEWAY 1=1.85 X=3.40.
        /// </summary>
        private const string ODDS = "<Odds id=\"1\" type=\"threeway\" typeid=\"1\" active=\"1\"><OddsField type=\"1\" active=\"1\">1.85</OddsField><OddsField type=\"X\" active=\"1\">3.40</OddsField></Odds>";
        /// <summary>
        /// Every script starts with this; the bookmaker line repeats the config's BookmakerId and
        /// BookmakerKey, and match 42 is the id that the first Alive is expected to list.
        /// </summary>
        private const string SCRIPT_START = "bookmaker 7 secret\nalive 1000\nevent " + MATCH + " betstatus=\"started\"/>\nwait 2500\n";

        [Fact]
        public void ReceivesWhatTheServerPushes()
        {
            // One push for each message kind; the assertions take the events by prefix in the same
            // order.
            var script = SCRIPT_START +
                "push betstart " + MATCH + " betstatus=\"started\"/>\n" +
                "push change " + MATCH + ">" + ODDS + "</Match>\n" +
                "push betstop " + MATCH + " betstatus=\"stopped\"/>\n" +
                "push cancelbet " + MATCH + "><Odds id=\"1\" type=\"threeway\" typeid=\"1\" active=\"1\"/></Match>\n" +
                "push undocancelbet " + MATCH + "><Odds id=\"1\" type=\"threeway\" typeid=\"1\" active=\"1\"/></Match>\n" +
                "push clearbet " + MATCH + "><Odds id=\"1\" type=\"threeway\" typeid=\"1\" active=\"1\"><OddsField type=\"1\" active=\"1\" outcome=\"1\"/></Odds></Match>\n" +
                "push rollback " + MATCH + "><Odds id=\"1\" type=\"threeway\" typeid=\"1\" active=\"1\"/></Match>\n" +
                "push score " + MATCH + "><Score id=\"1\" scoringteam=\"home\" time=\"12\" type=\"goal\" home=\"1\" away=\"0\"/></Match>\n" +
                "push meta " + MATCH + "><MatchInfo><HomeTeam id=\"1\">Home FC</HomeTeam><AwayTeam id=\"2\">Away FC</AwayTeam></MatchInfo></Match>\n";
            using (var feed = new Feed(script))
            {
                feed.WaitFor("Alive 42");
                feed.WaitFor("Stable");
                feed.WaitFor("BetStart 42");
                // Values keep the server's text, so 3.40 stays 3.40.
                Assert.Equal("OddsChange 42 THREEWAY 1=1.85 X=3.40", feed.WaitFor("OddsChange"));
                // False: this stop came from the server and is not artificial.
                Assert.Equal("BetStop 42 False", feed.WaitFor("BetStop"));
                feed.WaitFor("BetCancel 42");
                feed.WaitFor("BetCancelUndo 42");
                feed.WaitFor("BetClear 42");
                feed.WaitFor("BetClearRollback 42");
                feed.WaitFor("ScoreCardSummary 42 1");
                feed.WaitFor("MetaInfo");
            }
        }

        [Fact]
        public void StopsBettingWhileDisconnectedAndRecovers()
        {
            // After one bet start the script drops the connection.
            using (var feed = new Feed(SCRIPT_START + "push betstart " + MATCH + " betstatus=\"started\"/>\ndrop\n"))
            {
                feed.WaitFor("BetStart 42");
                feed.WaitFor("Unstable");
                // While disconnected, the feed raises its own BetStop for match 42 and marks it
                // artificial.
                Assert.Equal("BetStop 42 True", feed.WaitFor("BetStop"));
                feed.WaitFor("Stable");
                // Two logged logins: one for the first connection and one after the reconnect.
                Assert.NotNull(feed.Server.WaitForLine(l => l.Contains("type=\"login\"")));
                Assert.NotNull(feed.Server.WaitForLine(l => l.Contains("type=\"login\"")));
            }
        }

        [Fact]
        public void RequestsTheCurrentStateWhenAMessageIsMissed()
        {
            // The second change carries msgnr 3, which the feed has to treat as a missed message.
            var script = SCRIPT_START + "push change " + MATCH + ">" + ODDS + "</Match>\n" +
                "push change " + MATCH + " msgnr=\"3\">" + ODDS.Replace("1.85", "1.95") + "</Match>\n";
            using (var feed = new Feed(script))
            {
                Assert.Equal("OddsChange 42 THREEWAY 1=1.85 X=3.40", feed.WaitFor("OddsChange"));
                // The feed asks for the current state of match 42, and the server logs that
                // request.
                Assert.NotNull(feed.Server.WaitForLine(l => l.StartsWith("<- <BookmakerStatus type=\"current\"") && l.Contains("matchid=\"42\"")));
                // The change that revealed the gap is still delivered, with 1.95.
                Assert.Equal("OddsChange 42 THREEWAY 1=1.95 X=3.40", feed.WaitFor("OddsChange"));
            }
        }

        [Fact]
        public void SendsTheRequestsAndDeliversTheirReplies()
        {
            // Dates in the script are milliseconds since the Unix epoch, made with
            // ToTimestampForTest.
            var now = DateTime.UtcNow;
            // Match 42 starts now and match 43 in three days, so only 42 lies inside the two-hour
            // window asked for below.
            var script = SCRIPT_START + "meta " + MATCH + "><MatchInfo><DateOfMatch>" + now.ToTimestampForTest() + "</DateOfMatch></MatchInfo></Match>\n" +
                "meta <Match matchid=\"43\" active=\"1\" status=\"not_started\"><MatchInfo><DateOfMatch>" + now.AddDays(3).ToTimestampForTest() + "</DateOfMatch></MatchInfo></Match>\n" +
                "push change " + MATCH + ">" + ODDS + "</Match>\n" +
                "push score " + MATCH + "><Score id=\"1\" scoringteam=\"home\" time=\"12\" type=\"goal\" home=\"1\" away=\"0\"/><Card id=\"2\" team=\"away\" time=\"30\" type=\"yellow\"/></Match>\n";
            using (var feed = new Feed(script))
            {
                var live_odds = feed.LiveOdds;
                feed.WaitFor("ScoreCardSummary 42 1");
                // The window from one hour before now to one hour after selects only match 42, as
                // the next MetaInfo line shows.
                live_odds.GetEventList(now.AddHours(-1), now.AddHours(1));
                Assert.Equal("MetaInfo 42", feed.WaitFor("MetaInfo"));
                // GetEventStatus returns a key that reappears in the reply event, which carries
                // one entry.
                Assert.Equal("EventStatus " + live_odds.GetEventStatus(42) + " 1", feed.WaitFor("EventStatus"));
                // Asking for messages 1 to 2 of match 42 gives two entries in the reply.
                Assert.Equal("EventMessages " + live_odds.GetEventMessages(42, 1, 2) + " 2", feed.WaitFor("EventMessages"));
                live_odds.GetScoreAndCardSummary(42);
                // The summary now counts one score and one card.
                Assert.Equal("ScoreCardSummary 42 1 1", feed.WaitFor("ScoreCardSummary"));
                live_odds.Subscribe(new long[] { 44 });
                live_odds.Unsubscribe(new long[] { 44 });
                live_odds.BookEvents(new long[] { 45 });
                var bet_type = new RegisterUnregisterBetType(46, new[] { new BetTypeEntry(EventOddsType.TOTAL, 3) });
                live_odds.RegisterBetTypes(new[] { bet_type });
                live_odds.UnregisterBetTypes(new[] { bet_type });
                // Each request above is looked for in the server log in the order it was sent:
                // subscribe and unsubscribe show up as register and unregister, and booking shows
                // up as bookmatch.
                foreach (var expected in new[] { "type=\"register\"", "type=\"unregister\"", "type=\"bookmatch\"", "type=\"register\"", "type=\"unregister\"" })
                    Assert.NotNull(feed.Server.WaitForLine(l => l.Contains(expected)));

                // An eight-day window is out of range, and so is a negative match id.
                Assert.Throws<ArgumentOutOfRangeException>(() => live_odds.GetEventList(now, now.AddDays(8)));
                Assert.Throws<ArgumentOutOfRangeException>(() => live_odds.GetEventList(null, null, new long[] { -1 }));
            }
        }

        [Fact]
        public void NamesTheOddsFromTheBetTypeCatalogue()
        {
            using (var feed = new Feed(SCRIPT_START + "push change " + MATCH + ">" + ODDS + "</Match>\n"))
            {
                feed.WaitFor("OddsChange");
                // Looks up type 1 in the catalogue loaded from the bettypes URL.
                var bet_type = feed.LiveOdds.GetBetType(new BetTypeKey(1, null));
                Assert.Equal("Dreiweg", bet_type.Name.GetTranslation("de"));
                Assert.Single(feed.LiveOdds.GetAllBetTypes());
                // Outcome 1 of the received odds gets its German name Heim from the same
                // catalogue.
                Assert.Equal("Heim", feed.LastOddsChange.Odds.Single().OddsFields["1"].Type.GetTranslation("de"));
            }
        }

        /// <summary>
        /// The stand-in servers, Sdk.Instance with the LiveOdds feed connected to them, and what the feed's events told
        /// </summary>
        private sealed class Feed : IDisposable
        {
            /// <summary>
            /// The catalogue served over HTTP holds one bet type, threeway, with German and French
            /// names and German outcome names.
            /// </summary>
            private const string BET_TYPES = "<BetTypes><BetType typeid=\"1\" name=\"threeway\"><Name lang=\"de\">Dreiweg</Name><Name lang=\"fr\">Trois</Name>" +
                "<Outcome name=\"1\"><Name lang=\"de\">Heim</Name></Outcome><Outcome name=\"X\"><Name lang=\"de\">Unentschieden</Name></Outcome></BetType></BetTypes>";

            public readonly StubServer Server;
            public readonly BlockingCollection<string> Events = new BlockingCollection<string>();
            /// <summary>
            /// Set by the OddsChange handler on the feed's thread, and read only after WaitFor has
            /// returned that change.
            /// </summary>
            public OddsChange LastOddsChange;
            /// <summary>
            /// Holds events taken from the queue but not yet matched by WaitFor; only the test
            /// thread touches this list.
            /// </summary>
            private readonly List<string> m_seen = new List<string>();

            public Feed(string script)
            {
                int port = StubServer.FreePort();
                int bet_types_port = StubServer.FreePort();
                // One StubServer handles both the feed script and the bet-type catalogue, each on
                // its own free port.
                Server = new StubServer("--liveodds " + port + " " + StubServer.TempFile(script) + " --bettypes " + bet_types_port + " " + StubServer.TempFile(BET_TYPES));
                // Languages en and de make the German names available, and one-second reconnect
                // waits keep the reconnect well within WaitFor's 15 seconds.
                var config = TestConfig.FromXml("<Sdk><LiveOddsBetTypes Url=\"http://127.0.0.1:" + bet_types_port + "/bettypes\"/>" +
                    "<LiveOdds BookmakerId=\"7\" BookmakerKey=\"secret\" Hostname=\"127.0.0.1\" Port=\"" + port + "\" UseSSL=\"false\" Languages=\"en,de\" " +
                    "ErrorRecoveryDelay=\"00:00:01\" MinReconnectWait=\"00:00:01\" MaxReconnectWait=\"00:00:01\"/></Sdk>");
                SdkClass.Instance.Initialize(new HardcodedConfigFactory(config));
                var live_odds = SdkClass.Instance.LiveOdds;
                // Each handler turns an event into one text line that starts with its kind and
                // usually the match id, and WaitFor matches that text by prefix.
                live_odds.OnAlive += (s, e) => Add("Alive " + string.Join(",", e.Alive.EventHeaders.Select(h => h.Id)));
                live_odds.OnBetStart += (s, e) => Add("BetStart " + e.BetStart.EventHeader.Id);
                live_odds.OnBetStop += (s, e) => Add("BetStop " + e.BetStop.EventHeader.Id + " " + e.BetStop.IsArtificial);
                live_odds.OnOddsChange += (s, e) =>
                {
                    LastOddsChange = e.OddsChange;
                    Add("OddsChange " + e.OddsChange.EventHeader.Id + " " + string.Join(" ", e.OddsChange.Odds.Select(o => o.Type + " " + string.Join(" ", o.OddsFields.Select(f => f.Key + "=" + f.Value.Value)))));
                };
                live_odds.OnBetCancel += (s, e) => Add("BetCancel " + e.BetCancel.EventHeader.Id);
                live_odds.OnBetCancelUndo += (s, e) => Add("BetCancelUndo " + e.BetCancelUndo.EventHeader.Id);
                live_odds.OnBetClear += (s, e) => Add("BetClear " + e.BetClear.EventHeader.Id);
                live_odds.OnBetClearRollback += (s, e) => Add("BetClearRollback " + e.BetClearRollback.EventHeader.Id);
                // The card count is added only when there are cards: one goal gives
                // "ScoreCardSummary 42 1", and a goal plus a card gives "ScoreCardSummary 42 1 1".
                live_odds.OnScoreCardSummary += (s, e) => Add("ScoreCardSummary " + e.ScoreCardSummary.EventHeader.Id + " " + e.ScoreCardSummary.ScoresByTime.Count + (e.ScoreCardSummary.CardsByTime.Count > 0 ? " " + e.ScoreCardSummary.CardsByTime.Count : ""));
                // MetaInfoDataContainer is cast to LiveOddsMetaData to list the match ids it
                // holds.
                live_odds.OnMetaInfo += (s, e) => Add("MetaInfo " + string.Join(",", ((LiveOddsMetaData)e.MetaInfo.MetaInfoDataContainer).MatchHeaderInfos.Select(m => m.MatchHeader.Id)));
                live_odds.OnEventStatus += (s, e) => Add("EventStatus " + e.Key + " " + e.EventData.Count);
                live_odds.OnEventMessages += (s, e) => Add("EventMessages " + e.Key + " " + e.EventData.Count);
                live_odds.OnConnectionStable += (s, e) => Add("Stable");
                live_odds.OnConnectionUnstable += (s, e) => Add("Unstable");
                SdkClass.Instance.Start();
            }

            public ILiveOdds LiveOdds
            {
                get { return SdkClass.Instance.LiveOdds; }
            }

            private void Add(string text)
            {
                Events.Add(text);
            }

            /// <summary>Waits for the first event, not returned before, whose text starts with the prefix and returns its text.</summary>
            public string WaitFor(string prefix)
            {
                // One 15-second deadline covers the whole call, however many unrelated events
                // arrive first.
                var deadline = DateTime.UtcNow.AddSeconds(15);
                string text;
                while (true)
                {
                    // Buffered events are checked first, so an event that an earlier call skipped
                    // is still found; the earliest match wins.
                    int index = m_seen.FindIndex(seen => seen.StartsWith(prefix));
                    if (index >= 0)
                    {
                        text = m_seen[index];
                        m_seen.RemoveAt(index);
                        return text;
                    }
                    // The remaining time is clamped at 0, because -1 would wait forever and other
                    // negative values throw; a zero wait that finds nothing raises the timeout.
                    if (!Events.TryTake(out text, (int)Math.Max(0, (deadline - DateTime.UtcNow).TotalMilliseconds)))
                        throw new TimeoutException("no event " + prefix);
                    // Events that do not match are kept for later calls, and the loop checks the
                    // buffer again, including this event.
                    m_seen.Add(text);
                }
            }

            public void Dispose()
            {
                // Sdk.Instance is disposed before the server shuts down.
                SdkClass.Instance.Dispose();
                Server.Dispose();
            }
        }
    }

    internal static class TimestampExtensions
    {
        public static long ToTimestampForTest(this DateTime time)
        {
            // Milliseconds since the Unix epoch, truncated toward zero; for example, one second
            // after the epoch gives 1000.
            return (long)(time - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }
    }
}
