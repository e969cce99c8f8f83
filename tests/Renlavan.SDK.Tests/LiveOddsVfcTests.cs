/*
 * Drives the Vfc feed through Sdk.LiveOddsVfc against a TLS StubServer. Its DATA script announces
 * match 501 and outright 900 and holds the meta replies. The nested Vfc class initializes
 * Sdk.Instance for that server, and the tests attach handlers that file each payload by name
 * through Vfc.Add. They then call Start, read the payloads back per name with Take, and use Line
 * to wait for a request the client sent. The tests cover the pushed bet lifecycle, requests and
 * their replies, artificial bet stops when the connection drops, and recovery through "current"
 * requests when messages are missed.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Outrights;
using Renlavan.SDK.Services.SdkConfiguration;
using Xunit;
using SdkClass = Renlavan.SDK.Services.Sdk.Sdk;

namespace Renlavan.SDK.Tests
{
    /// <summary>
    /// The Vfc feed (matches and outrights) through Sdk.LiveOddsVfc against the stand-in over TLS
    /// </summary>
    [Collection("Sdk")]
    public class LiveOddsVfcTests
    {
        /// <summary>
        /// The event lines announce match 501 and outright 900. The meta lines hold 501 with a
        /// German home-team translation, outright 900, and match 502, which the GetEventList(FROM,
        /// TO) reply is expected to leave out.
        /// </summary>
        private const string DATA = "bookmaker 7 secret\nalive 500\n" +
            "event <Match matchid=\"501\" active=\"1\" status=\"live\" betstatus=\"started\"/>\n" +
            "event <Outright id=\"900\" active=\"1\" status=\"live\" betstatus=\"started\"/>\n" +
            "meta <Match matchid=\"501\" active=\"1\" status=\"not_started\"><MatchInfo><HomeTeam id=\"1\" uniqueid=\"11\">Home</HomeTeam><AwayTeam id=\"2\" uniqueid=\"12\">Away</AwayTeam>" +
            "<DateOfMatch>1893456000000</DateOfMatch></MatchInfo><Translation><HomeTeam><Name lang=\"de\">Heim</Name></HomeTeam></Translation></Match>\n" +
            "meta <Outright id=\"900\" active=\"1\"><OutrightInfo><EventName>Cup winner</EventName><EventEndDate>1893628800000</EventEndDate></OutrightInfo></Outright>\n" +
            "meta <Match matchid=\"502\" active=\"1\"><MatchInfo><DateOfMatch>1896134400000</DateOfMatch></MatchInfo></Match>\n";
        // the scripts wait past ErrorRecoveryDelay (1 s): until then the feed drops unsolicited messages
        private const string WAIT = "wait 2500\n";
        /// <summary>
        /// Field type "1" at 1.85; OddsFields is keyed by this type string, as it is by "Team A" in
        /// OUTRIGHT_ODDS.
        /// </summary>
        private const string ODDS = "<Odds id=\"1\" type=\"threeway\" typeid=\"1\" active=\"1\"><OddsField type=\"1\" active=\"1\">1.85</OddsField></Odds>";
        private const string OUTRIGHT_ODDS = "<Odds id=\"2\" type=\"outright\" typeid=\"8\" active=\"1\"><OddsField type=\"Team A\" active=\"1\">3.5</OddsField></Odds>";
        /// <summary>
        /// The request window: the tests compare metafrom and metato with these values in Unix
        /// milliseconds.
        /// </summary>
        private static readonly DateTime FROM = new DateTime(2029, 12, 31, 0, 0, 0, DateTimeKind.Utc);
        private static readonly DateTime TO = new DateTime(2030, 1, 5, 0, 0, 0, DateTimeKind.Utc);

        [Fact]
        public void ReceivesMatchAndOutrightOdds()
        {
            // After WAIT, the script pushes betstart, change, a score-only change, betstop and
            // clearbet for match 501, then the same lifecycle for outright 900. The clearbet copy
            // of ODDS gains outcome="1".
            var script = DATA + WAIT +
                "push betstart <Match matchid=\"501\" active=\"1\" status=\"live\" betstatus=\"started\"/>\n" +
                "push change <Match matchid=\"501\" active=\"1\" status=\"live\">" + ODDS + "</Match>\n" +
                "push change <Match matchid=\"501\" active=\"1\" status=\"live\" score=\"1:0\"/>\n" +
                "push betstop <Match matchid=\"501\" active=\"1\" status=\"live\" betstatus=\"stopped\"/>\n" +
                "push clearbet <Match matchid=\"501\" active=\"1\" status=\"ended\">" + ODDS.Replace("active=\"1\">1.85", "active=\"1\" outcome=\"1\">1.85") + "</Match>\n" +
                "push betstart <Outright id=\"900\" active=\"1\" status=\"live\" betstatus=\"started\"/>\n" +
                "push change <Outright id=\"900\" active=\"1\" status=\"live\">" + OUTRIGHT_ODDS + "</Outright>\n" +
                "push betstop <Outright id=\"900\" active=\"1\" status=\"live\" betstatus=\"stopped\"/>\n" +
                "push clearbet <Outright id=\"900\" active=\"1\" status=\"ended\">" + OUTRIGHT_ODDS + "</Outright>\n";
            using (var vfc = new Vfc(script))
            {
                var feed = vfc.Feed;
                // Each handler files its payload under its own name, so Take reads only that kind,
                // in arrival order.
                feed.OnAliveWithOutrights += (s, e) => vfc.Add("alive", e.AliveWithOutrights);
                feed.OnBetStart += (s, e) => vfc.Add("betstart", e.BetStart);
                feed.OnOddsChange += (s, e) => vfc.Add("change", e.OddsChange);
                feed.OnBetStop += (s, e) => vfc.Add("betstop", e.BetStop);
                feed.OnBetClear += (s, e) => vfc.Add("clearbet", e.BetClear);
                feed.OnOutrightBetStart += (s, e) => vfc.Add("outright betstart", e.OutrightBetStart);
                feed.OnOutrightOddsChange += (s, e) => vfc.Add("outright change", e.OutrightOddsChange);
                feed.OnOutrightBetStop += (s, e) => vfc.Add("outright betstop", e.OutrightBetStop);
                feed.OnOutrightBetClear += (s, e) => vfc.Add("outright clearbet", e.OutrightBetClear);
                feed.OnMetaInfo += (s, e) => vfc.Add("meta", e.MetaInfo);
                SdkClass.Instance.Start();

                var alive = (AliveWithOutrights)vfc.Take("alive");
                Assert.Equal(501, alive.EventHeaders.Single().Id);
                Assert.Equal(900, alive.OutrightHeaders.Single().Id);
                Assert.Equal(EventStatus.LIVE, alive.OutrightHeaders.Single().Status);
                Assert.Equal(501, ((BetStart)vfc.Take("betstart")).EventHeader.Id);
                // The string "1.85" becomes the decimal 1.85m, looked up by field type "1".
                Assert.Equal(1.85m, ((OddsChange)vfc.Take("change")).Odds.Single().OddsFields["1"].Value);
                // The second change is the score-only one, so its Odds list is empty.
                Assert.Empty(((OddsChange)vfc.Take("change")).Odds);
                var stop = (BetStop)vfc.Take("betstop");
                // This stop was pushed by the server; the stops raised after a disconnect are
                // marked artificial instead.
                Assert.False(stop.IsArtificial);
                Assert.Equal(EventBetStatus.STOPPED, stop.EventHeader.BetStatus);
                Assert.True(((BetClear)vfc.Take("clearbet")).Odds.Single().OddsFields["1"].Outcome);
                Assert.Equal(900, ((OutrightBetStart)vfc.Take("outright betstart")).OutrightHeader.Id);
                var outright_change = (OutrightOddsChange)vfc.Take("outright change");
                Assert.Equal(EventOddsType.OUTRIGHT, outright_change.Odds.Single().Type);
                Assert.Equal(3.5m, outright_change.Odds.Single().OddsFields["Team A"].Value);
                Assert.Equal(EventBetStatus.STOPPED, ((OutrightBetStop)vfc.Take("outright betstop")).OutrightHeader.BetStatus);
                Assert.Equal(EventStatus.ENDED, ((OutrightBetClear)vfc.Take("outright clearbet")).OutrightHeader.Status);

                // Only match 501 may appear among the match infos, although DATA also holds a meta
                // line for 502.
                feed.GetEventList(FROM, TO);
                var meta = (MatchAndOutrightMetaData)((MetaInfo)vfc.Take("meta")).MetaInfoDataContainer;
                var match = meta.MatchHeaderInfos.Single();
                Assert.Equal(501, match.MatchHeader.Id);
                Assert.Equal("Heim", match.MatchInfo.HomeTeam.Name.GetTranslation("de"));
                // DateOfMatch arrives in milliseconds and is checked as a UTC DateTime.
                Assert.Equal(new DateTime(2030, 1, 1, 0, 0, 0, DateTimeKind.Utc), match.MatchInfo.DateOfMatch);
                var outright = meta.OutrightHeaderInfos.Single();
                Assert.Equal(900, outright.OutrightHeader.Id);
                Assert.Equal("Cup winner", outright.OutrightInfo.Name);
                Assert.Equal(new DateTime(2030, 1, 3, 0, 0, 0, DateTimeKind.Utc), outright.OutrightInfo.EndDate);
                // The "de" Name under Translation adds German to AvailableTranslations.
                Assert.Contains("de", feed.AvailableTranslations);
            }
        }

        [Fact]
        public void RequestsReachTheServerAndTheirRepliesTheUser()
        {
            // Only a few pushes are needed here: the test waits for the last one before it sends
            // any requests.
            var script = DATA + WAIT +
                "push betstart <Match matchid=\"501\" active=\"1\" status=\"live\" betstatus=\"started\"/>\n" +
                "push change <Match matchid=\"501\" active=\"1\" status=\"live\">" + ODDS + "</Match>\n" +
                "push change <Outright id=\"900\" active=\"1\" status=\"live\">" + OUTRIGHT_ODDS + "</Outright>\n";
            using (var vfc = new Vfc(script))
            {
                var feed = vfc.Feed;
                feed.OnOutrightOddsChange += (s, e) => vfc.Add("outright change", e.OutrightOddsChange);
                feed.OnMetaInfo += (s, e) => vfc.Add("meta", e.MetaInfo);
                feed.OnEventStatus += (s, e) => vfc.Add("status", e);
                feed.OnOutrightStatus += (s, e) => vfc.Add("outright status", e);
                feed.OnEventMessages += (s, e) => vfc.Add("messages", e);
                SdkClass.Instance.Start();
                // Once the last pushed message has arrived, ErrorRecoveryDelay has passed and
                // replies are not dropped.
                vfc.Take("outright change");

                // GetEventList returns the number of the request it sends, and the reply's ReplyNr
                // must echo it.
                var nr = feed.GetEventList(FROM, TO);
                var line = vfc.Line("type=\"meta\"");
                // FROM and TO are UTC, so DateTimeOffset keeps their instant and
                // ToUnixTimeMilliseconds matches the sent attributes.
                Assert.Contains("metafrom=\"" + new DateTimeOffset(FROM).ToUnixTimeMilliseconds() + "\"", line);
                Assert.Contains("metato=\"" + new DateTimeOffset(TO).ToUnixTimeMilliseconds() + "\"", line);
                Assert.Contains("requestnr=\"" + nr + "\"", line);
                var meta = (MetaInfo)vfc.Take("meta");
                Assert.Equal(nr, meta.ReplyNr);
                Assert.Equal(OddsReplyType.META, meta.ReplyType);

                // A request by outright ids sends the Outright element with no time window, and
                // the reply's MatchHeaderInfos is null rather than empty.
                nr = feed.GetOutrightList(new long[] { 900 });
                line = vfc.Line("type=\"meta\"");
                Assert.Contains("<Outright id=\"900\" />", line);
                Assert.DoesNotContain("metafrom", line);
                var outrights = (MatchAndOutrightMetaData)((MetaInfo)vfc.Take("meta")).MetaInfoDataContainer;
                Assert.Null(outrights.MatchHeaderInfos);
                Assert.Equal(900, outrights.OutrightHeaderInfos.Single().OutrightHeader.Id);

                // GetEventStatus sends a "current" request. The reply comes through OnEventStatus
                // keyed by the request number, with the match state as an OddsChange. Its Msgnr is
                // 2, after the betstart and change pushed for 501.
                nr = feed.GetEventStatus(501);
                Assert.Contains("<Match matchid=\"501\" />", vfc.Line("type=\"current\""));
                var status = (EventDataReceivedEventArgs)vfc.Take("status");
                Assert.Equal(nr, status.Key);
                var state = (OddsChange)status.EventData.Single();
                Assert.Equal(2, state.EventHeader.Msgnr);
                Assert.Equal(OddsReplyType.CURRENT, state.ReplyType);

                nr = feed.GetOutrightStatus(new long[] { 900 });
                Assert.Contains("<Outright id=\"900\" />", vfc.Line("type=\"current\""));
                var outright_status = (EventDataReceivedEventArgs)vfc.Take("outright status");
                Assert.Equal(nr, outright_status.Key);
                Assert.Equal(900, ((OutrightOddsChange)outright_status.EventData.Single()).OutrightHeader.Id);

                // GetEventMessages sends an "error" request carrying msgfrom, msgto and the match;
                // the reply holds a single CHANGE message.
                nr = feed.GetEventMessages(501, 2, 5);
                line = vfc.Line("type=\"error\"");
                Assert.Contains("msgfrom=\"2\"", line);
                Assert.Contains("msgto=\"5\"", line);
                Assert.Contains("<Match matchid=\"501\" />", line);
                var messages = (EventDataReceivedEventArgs)vfc.Take("messages");
                Assert.Equal(nr, messages.Key);
                Assert.Equal(OddsStatus.CHANGE, messages.EventData.Single().Status);
                // without an upper bound the request asks up to the highest message number
                nr = feed.GetEventMessages(501, 2, null);
                Assert.Contains("msgto=\"" + int.MaxValue + "\"", vfc.Line("type=\"error\""));
                Assert.Equal(nr, ((EventDataReceivedEventArgs)vfc.Take("messages")).Key);

                // An empty id array is refused with an ArgumentException whose ParamName is
                // outright_ids.
                var refused = Assert.Throws<ArgumentException>(() => feed.GetOutrightStatus(new long[0]));
                Assert.Equal("outright_ids", refused.ParamName);
            }
        }

        [Fact]
        public void ADisconnectStopsTheActiveMatchesAndOutrights()
        {
            // After DATA and WAIT, the script drops the connection.
            using (var vfc = new Vfc(DATA + WAIT + "drop\n"))
            {
                var feed = vfc.Feed;
                feed.OnBetStop += (s, e) => vfc.Add("betstop", e.BetStop);
                feed.OnOutrightBetStop += (s, e) => vfc.Add("outright betstop", e.OutrightBetStop);
                feed.OnConnectionUnstable += (s, e) => vfc.Add("unstable", e);
                feed.OnConnectionStable += (s, e) => vfc.Add("stable", e);
                SdkClass.Instance.Start();

                vfc.Take("stable");
                // On the drop the feed raises artificial stops for the match and the outright that
                // were active, 501 and 900.
                var stop = (BetStop)vfc.Take("betstop");
                Assert.True(stop.IsArtificial);
                Assert.Equal(501, stop.EventHeader.Id);
                var outright_stop = (OutrightBetStop)vfc.Take("outright betstop");
                Assert.True(outright_stop.IsArtifical);
                Assert.Equal(900, outright_stop.OutrightHeader.Id);
                vfc.Take("unstable");
                // the connection is reported stable again only after the new login
                vfc.Line("type=\"login\"");
                vfc.Line("type=\"login\"");
                object more;
                // TryTake does not wait, so this proves that no stable event had been raised when
                // the server saw the second login.
                Assert.False(vfc.TryTake("stable", out more));
                vfc.Take("stable");
            }
        }

        [Fact]
        public void RecoversMatchesAndOutrightsOutOfSync()
        {
            // the outright's message comes before ErrorRecoveryDelay: dropped, the next alive tells of it;
            // the match skips message 2
            var script = DATA + "push betstart <Outright id=\"900\" active=\"1\" status=\"live\" betstatus=\"started\"/>\n" + WAIT +
                "push change <Match matchid=\"501\" active=\"1\" status=\"live\">" + ODDS + "</Match>\n" +
                "push change <Match matchid=\"501\" active=\"1\" status=\"live\" msgnr=\"3\">" + ODDS + "</Match>\n";
            using (var vfc = new Vfc(script))
            {
                var feed = vfc.Feed;
                feed.OnOutrightBetStop += (s, e) => vfc.Add("outright betstop", e.OutrightBetStop);
                feed.OnOutrightBetStart += (s, e) => vfc.Add("outright betstart", e.OutrightBetStart);
                feed.OnBetStop += (s, e) => vfc.Add("betstop", e.BetStop);
                feed.OnOddsChange += (s, e) => vfc.Add("change", e.OddsChange);
                SdkClass.Instance.Start();

                // After the early outright message is dropped, the feed first stops the outright
                // artificially, then asks for its current state.
                Assert.True(((OutrightBetStop)vfc.Take("outright betstop")).IsArtifical);
                var line = vfc.Line("<Outright id=\"900\" />");
                Assert.Contains("type=\"current\"", line);
                var recovered = (OutrightBetStart)vfc.Take("outright betstart");
                Assert.Equal(OddsReplyType.CURRENT, recovered.ReplyType);
                // The recovery's reply number must stay below 1 << 30, that is 1073741824.
                Assert.True(recovered.ReplyNr < 1 << 30);

                var live = (OddsChange)vfc.Take("change");
                // A null ReplyType marks a live push rather than a reply.
                Assert.Null(live.ReplyType);
                Assert.Equal(1, live.EventHeader.Msgnr);
                // The next change carries msgnr 3 right after 1, so the gap stops match 501
                // artificially and a "current" request for it follows.
                var stop = (BetStop)vfc.Take("betstop");
                Assert.True(stop.IsArtificial);
                Assert.Equal(501, stop.EventHeader.Id);
                Assert.Contains("type=\"current\"", vfc.Line("<Match matchid=\"501\" />"));
                var current = (OddsChange)vfc.Take("change");
                Assert.Equal(OddsReplyType.CURRENT, current.ReplyType);
                // The recovered state reports the latest message, msgnr 3.
                Assert.Equal(3, current.EventHeader.Msgnr);
                // the live message after the gap was consumed, the outright's early one never came live
                object more;
                Assert.False(vfc.TryTake("change", out more));
                Assert.False(vfc.TryTake("outright betstart", out more));
            }
        }

        /// <summary>
        /// The stand-in with the given data and the SDK with the Vfc feed configured for it; collects what the handlers get
        /// </summary>
        private sealed class Vfc : IDisposable
        {
            private readonly StubServer m_server;
            /// <summary>
            /// Holds one queue per name, created by whichever comes first of Add, Take or TryTake,
            /// so a Take before any Add simply waits.
            /// </summary>
            private readonly ConcurrentDictionary<string, BlockingCollection<object>> m_received = new ConcurrentDictionary<string, BlockingCollection<object>>();

            public Vfc(string data)
            {
                int port = StubServer.FreePort();
                m_server = new StubServer("--liveodds-tls " + port + " " + StubServer.TempFile(data));
                // ErrorRecoveryDelay is 1 s, and the reconnect waits are bounded to 1–2 s;
                // Insecure="true" lets the TLS connection to the local server through.
                var config = TestConfig.FromXml("<Sdk><LiveOddsVfc BookmakerId=\"7\" BookmakerKey=\"secret\" Hostname=\"127.0.0.1\" Port=\"" + port +
                    "\" Insecure=\"true\" ErrorRecoveryDelay=\"00:00:01\" MinReconnectWait=\"00:00:01\" MaxReconnectWait=\"00:00:02\"/></Sdk>");
                // The using statement never gets an object if Initialize throws, so the
                // constructor disposes the Sdk and the server itself before rethrowing.
                try
                {
                    SdkClass.Instance.Initialize(new HardcodedConfigFactory(config));
                    Feed = SdkClass.Instance.LiveOddsVfc;
                }
                catch
                {
                    Dispose();
                    throw;
                }
            }

            public ILiveOddsWithOutrights Feed { get; private set; }

            public void Add(string name, object value)
            {
                m_received.GetOrAdd(name, n => new BlockingCollection<object>()).Add(value);
            }

            /// <summary>Waits for the next value a handler got under the given name.</summary>
            public object Take(string name)
            {
                object value;
                // Waits up to 10 s; the TimeoutException names the queue.
                if (!m_received.GetOrAdd(name, n => new BlockingCollection<object>()).TryTake(out value, 10000))
                    throw new TimeoutException("nothing received as " + name);
                return value;
            }

            /// <summary>Takes a value a handler got under the given name, if there is one.</summary>
            public bool TryTake(string name, out object value)
            {
                // Returns at once, which lets a test prove that something has not arrived.
                return m_received.GetOrAdd(name, n => new BlockingCollection<object>()).TryTake(out value);
            }

            /// <summary>Waits for the next request line of the client that contains the text.</summary>
            public string Line(string text)
            {
                // Only BookmakerStatus lines the client sent count. WaitForLine returns null when
                // none arrives in time, which the NotNull assertion turns into a failure.
                var line = m_server.WaitForLine(l => l.StartsWith("<- <BookmakerStatus") && l.Contains(text));
                Assert.NotNull(line);
                return line;
            }

            public void Dispose()
            {
                // The server is disposed even if disposing the Sdk throws.
                try
                {
                    SdkClass.Instance.Dispose();
                }
                finally
                {
                    m_server.Dispose();
                }
            }
        }
    }
}
