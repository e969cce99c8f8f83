/*
 * Drives the Vhc and Vdr race feeds end to end. Each test writes a line-by-line script for the
 * FeedServer process. Run starts that process on a free port, initializes the Sdk singleton with
 * the chosen feed aimed at it, and appends every feed event to one ConcurrentQueue. The check
 * delegate then polls that queue through Received and confirms through StubServer.WaitForLine what
 * the Sdk sent to the server. Sdk.Instance is process-wide and must be disposed before the next
 * Initialize, so Run disposes it in finally, and the class shares the Sdk collection, whose tests
 * xUnit runs one at a time.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Vdr;
using Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Vhc;
using Renlavan.SDK.Services.SdkConfiguration;
using Xunit;
using SdkClass = Renlavan.SDK.Services.Sdk.Sdk;

namespace Renlavan.SDK.Tests
{
    /// <summary>
    /// The race feeds (Vhc horses, Vdr dogs) through the Sdk against the stand-in: race odds and results, requests
    /// </summary>
    [Collection("Sdk")]
    public class RaceFeedTests
    {
        // the script waits past ErrorRecoveryDelay, until which the feed drops unsolicited messages
        private const string LOGIN = "bookmaker 7 secret\nalive 500\nevent " + RACE + "/>\n";
        /// <summary>
        /// Left unclosed on purpose: each use appends "/&gt;", extra attributes such as betstatus,
        /// or "&gt;" with a body and "&lt;/Race&gt;", so race id 101 and parent raceday 11 stay the
        /// same in every message.
        /// </summary>
        private const string RACE = "<Race id=\"101\" parentid=\"11\" active=\"1\" status=\"running\"";
        /// <summary>
        /// One win odds whose single field has type 3 and value 2.5; the first test reads it back
        /// as OddsFields["3"].Value == 2.5m, so the field type becomes the dictionary key.
        /// </summary>
        private const string ODDS = "<Odds id=\"1\" type=\"win\" typeid=\"1\" active=\"1\"><OddsField type=\"3\" active=\"1\">2.5</OddsField></Odds>";

        /// <summary>
        /// Both feeds run the same script and differ only in the competitor attributes. The third
        /// argument is what NameOf builds from them: "Blaze/Ann" for a horse with its jockey,
        /// "Blaze" for a dog.
        /// </summary>
        [Theory]
        [InlineData("LiveOddsVhc", "horseid=\"3\" horsename=\"Blaze\" jockeyname=\"Ann\"", "Blaze/Ann")]
        [InlineData("LiveOddsVdr", "dogid=\"3\" dogname=\"Blaze\"", "Blaze")]
        public void ReceivesRaceOddsAndResults(string feed_name, string competitor, string name)
        {
            // The 2000 ms wait outlasts the 1 s ErrorRecoveryDelay set in Run, and the six
            // messages follow it in a fixed order. The result lists the named competitor at
            // position 2 before an unnamed one at position 1, so list order and position order can
            // be told apart. The raceday's only 3 is in its name "Raceday 3", which the test
            // expects as RaceDayNumber 3.
            var data = LOGIN + "wait 2000\n" +
                "push betstart " + RACE + " betstatus=\"started\"/>\n" +
                "push change " + RACE + ">" + ODDS + "</Race>\n" +
                "push betstop " + RACE + " betstatus=\"stopped\"/>\n" +
                "push result " + RACE + "><Result><Competitor><Property position=\"2\" " + competitor + "/></Competitor><Competitor><Property position=\"1\"/></Competitor></Result></Race>\n" +
                "push clearbet " + RACE + ">" + ODDS + "</Race>\n" +
                "push meta <Raceday id=\"11\" active=\"1\" status=\"running\"><Properties><Property name=\"Raceday 3\" trackname=\"Ascot\"><Name lang=\"de\">Ascot DE</Name></Property></Properties></Raceday>" +
                RACE + "><Properties><Property race_number=\"4\"/></Properties><Competitors><Competitor><Property startbox=\"2\" " + competitor + "/></Competitor></Competitors></Race>\n";
            Run(feed_name, data, (feed, server, events) =>
            {
                var alive = Received<AliveEventArgs>(events).Alive;
                Assert.Equal(11, ((RaceHeader)alive.EventHeaders.Single()).ParentId);
                Assert.Equal(new long[] { 101 }, feed.SubscribedEvents);
                var start = Received<BetStartEventArgs>(events).BetStart.EventHeader;
                Assert.Equal(EventStatus.RUNNING, start.Status);
                Assert.Equal(EventBetStatus.STARTED, start.BetStatus);
                var odds = Received<OddsChangeEventArgs>(events).OddsChange.Odds.Single();
                Assert.Equal(EventOddsType.WIN, odds.Type);
                Assert.Equal(2.5m, odds.OddsFields["3"].Value);
                Assert.Equal(EventBetStatus.STOPPED, Received<BetStopEventArgs>(events).BetStop.EventHeader.BetStatus);
                var result = Received<RaceResultEventArgs>(events).RaceResult;
                Assert.Equal(101, result.EventHeader.Id);
                // Positions keep the pushed competitor order, 2 then 1, rather than being sorted;
                // only the first competitor's name is read.
                Assert.Equal(new int?[] { 2, 1 }, result.Results.Select(c => c.Position));
                Assert.Equal(name, NameOf(result.Results[0]));
                Assert.Single(Received<BetClearEventArgs>(events).BetClear.Odds);
                // the race messages reach the user in the order pushed, with no artificial bet stop
                Assert.Equal(new[] { typeof(BetStartEventArgs), typeof(OddsChangeEventArgs), typeof(BetStopEventArgs), typeof(RaceResultEventArgs), typeof(BetClearEventArgs) },
                    events.Select(e => e.GetType()).Where(t => t != typeof(AliveEventArgs) && t != typeof(MetaInfoEventArgs)));

                var meta = (RaceMetaData)Received<MetaInfoEventArgs>(events).MetaInfo.MetaInfoDataContainer;
                var raceday = meta.RaceDays.Single();
                // Object arrays are compared element by element with boxed equality, so each
                // expected value must have the property's exact type: 11 and 3 are int here, while
                // 101L below matches a long race id.
                Assert.Equal(new object[] { 11, 3, "Ascot", EventStatus.RUNNING }, new object[] { raceday.Id, raceday.RaceDayNumber, raceday.TrackName.International, raceday.Status });
                Assert.Equal(new[] { "de" }, feed.AvailableTranslations);
                var race = meta.RaceHeaderInfos.Single();
                Assert.Equal(new object[] { 101L, 4 }, new object[] { race.RaceHeader.Id, race.RaceInfo.RaceNumber });
                Assert.Equal(2, race.RaceInfo.Competitors.Single().StartBox);
                Assert.Equal(name, NameOf(race.RaceInfo.Competitors.Single()));
            });
        }

        [Theory]
        [InlineData("LiveOddsVhc")]
        [InlineData("LiveOddsVdr")]
        public void RequestsReachTheServerAndTheirRepliesTheUser(string feed_name)
        {
            // The starttime values are Unix milliseconds. Race 101 and raceday 11 start now, and
            // race 102 starts at now + 86400000 ms, 24 hours later, which is outside the one-hour
            // window requested below.
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            var data = LOGIN +
                "meta <Raceday id=\"11\" active=\"1\" status=\"running\"><Properties><Property starttime=\"" + now + "\"/></Properties></Raceday>\n" +
                "meta " + RACE + "><Properties><Property starttime=\"" + now + "\"/></Properties><Competitors/></Race>\n" +
                "meta <Race id=\"102\" parentid=\"11\" active=\"1\" status=\"not_started\"><Properties><Property starttime=\"" + (now + 86400000L) + "\"/></Properties><Competitors/></Race>\n" +
                "wait 2000\npush change " + RACE + ">" + ODDS + "</Race>\npush change " + RACE + ">" + ODDS + "</Race>\n";
            Run(feed_name, data, (feed, server, events) =>
            {
                // Waits for the second change so that both pushed messages exist before any
                // request is sent; the replay of messages 1 to 5 at the end expects exactly these
                // two.
                Received<OddsChangeEventArgs>(events, e => e.OddsChange.Msgnr == 2);

                // Each request returns its number. Both the line the server prints for the
                // received request and the reply event are matched by it, so other meta events are
                // not taken for the reply.
                long nr = feed.GetEventList(DateTime.UtcNow.AddHours(-1), DateTime.UtcNow.AddHours(1));
                Assert.NotNull(server.WaitForLine(l => l.Contains("type=\"meta\"") && l.Contains("requestnr=\"" + nr + "\"") && l.Contains("metafrom=")));
                var list = (RaceMetaData)Received<MetaInfoEventArgs>(events, e => e.MetaInfo.ReplyNr == nr).MetaInfo.MetaInfoDataContainer;
                Assert.Equal(new long[] { 101 }, list.RaceHeaderInfos.Select(r => r.RaceHeader.Id));
                Assert.Equal(new[] { 11 }, list.RaceDays.Select(r => r.Id));

                nr = feed.GetRacedayMetaInfo(new[] { 11 });
                Assert.NotNull(server.WaitForLine(l => l.Contains("requestnr=\"" + nr + "\"") && l.Contains("<Raceday id=\"11\" active=\"1\" />")));
                var raceday = (RaceMetaData)Received<MetaInfoEventArgs>(events, e => e.MetaInfo.ReplyNr == nr).MetaInfo.MetaInfoDataContainer;
                Assert.Equal(new[] { 11 }, raceday.RaceDays.Select(r => r.Id));
                Assert.Empty(raceday.RaceHeaderInfos);

                nr = feed.GetEventStatus(101);
                Assert.NotNull(server.WaitForLine(l => l.Contains("type=\"current\"") && l.Contains("requestnr=\"" + nr + "\"") && l.Contains("<Race id=\"101\" active=\"1\" />")));
                // The status reply arrives as EventDataReceivedEventArgs keyed by the request
                // number and holds one OddsChange carrying the current win odds.
                var status = Received<EventDataReceivedEventArgs>(events, e => e.Key == nr).EventData.Cast<OddsChange>().Single();
                Assert.Equal(EventOddsType.WIN, status.Odds.Single().Type);

                nr = feed.GetEventMessages(101, 1, 5);
                Assert.NotNull(server.WaitForLine(l => l.Contains("type=\"error\"") && l.Contains("requestnr=\"" + nr + "\"") && l.Contains("msgto=\"5\"")));
                // each replayed message keeps the number it was pushed with
                Assert.Equal(new long?[] { 1, 2 }, Received<EventDataReceivedEventArgs>(events, e => e.Key == nr).EventData.Cast<OddsChange>().Select(o => o.Msgnr));

                Assert.Throws<ArgumentOutOfRangeException>(() => feed.GetEventList(DateTime.UtcNow, DateTime.UtcNow.AddHours(-1)));
            });
        }

        /// <summary>
        /// Starts the stand-in with the data and the Sdk with the feed pointed at it, records the feed's events, runs the checks
        /// </summary>
        private static void Run(string feed_name, string data, Action<ILiveOddsRace, StubServer, ConcurrentQueue<EventArgs>> check)
        {
            int port = StubServer.FreePort();
            var config = TestConfig.FromXml("<Sdk><" + feed_name + " BookmakerId=\"7\" BookmakerKey=\"secret\" Hostname=\"127.0.0.1\" Port=\"" + port +
                "\" Insecure=\"true\" ErrorRecoveryDelay=\"00:00:01\" MinReconnectWait=\"00:00:01\" MaxReconnectWait=\"00:00:02\"/></Sdk>");
            using (var server = new StubServer("--liveodds-tls " + port + " " + StubServer.TempFile(data)))
            {
                try
                {
                    SdkClass.Instance.Initialize(new HardcodedConfigFactory(config));
                    var feed = feed_name == "LiveOddsVhc" ? SdkClass.Instance.LiveOddsVhc : SdkClass.Instance.LiveOddsVdr;
                    // A ConcurrentQueue because the Sdk raises events on its own threads while
                    // Received enumerates the queue on the test thread.
                    var events = new ConcurrentQueue<EventArgs>();
                    feed.OnAlive += (s, e) => events.Enqueue(e);
                    feed.OnBetStart += (s, e) => events.Enqueue(e);
                    feed.OnOddsChange += (s, e) => events.Enqueue(e);
                    feed.OnBetStop += (s, e) => events.Enqueue(e);
                    feed.OnRaceResult += (s, e) => events.Enqueue(e);
                    feed.OnBetClear += (s, e) => events.Enqueue(e);
                    feed.OnMetaInfo += (s, e) => events.Enqueue(e);
                    feed.OnEventStatus += (s, e) => events.Enqueue(e);
                    feed.OnEventMessages += (s, e) => events.Enqueue(e);
                    SdkClass.Instance.Start();
                    check(feed, server, events);
                }
                finally
                {
                    // Dispose returns the singleton to the uninitialized state, so the next test
                    // can call Initialize again; it runs even when a check throws.
                    SdkClass.Instance.Dispose();
                }
            }
        }

        /// <summary>Waits (10 s at most) for the first recorded event of the type that matches.</summary>
        private static T Received<T>(ConcurrentQueue<EventArgs> events, Func<T, bool> match = null) where T : EventArgs
        {
            // Polls every 50 ms for at most 10 s, and each pass enumerates a snapshot of the
            // queue. Events are never removed, so every call returns the earliest match in arrival
            // order, and a predicate is needed to pick a later one. A null match accepts any event
            // of type T.
            var deadline = DateTime.UtcNow.AddSeconds(10);
            T found;
            while ((found = events.OfType<T>().FirstOrDefault(match ?? (e => true))) == null && DateTime.UtcNow < deadline)
            {
                Thread.Sleep(50);
            }
            Assert.True(found != null, "no " + typeof(T).Name);
            return found;
        }

        /// <summary>
        /// For a Vhc competitor, joins the horse and jockey names with a slash. Otherwise it casts
        /// to RaceCompetitorVdr for the dog name, and that cast throws InvalidCastException for any
        /// other competitor type.
        /// </summary>
        private static string NameOf(RaceCompetitor competitor)
        {
            var horse = competitor as RaceCompetitorVhc;
            return horse != null ? horse.HorseName.International + "/" + horse.JockeyName.International : ((RaceCompetitorVdr)competitor).DogName.International;
        }
    }
}
