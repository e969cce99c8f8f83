/*
 * Drives the LiveScout feed through Sdk.LiveScout against a StubServer in LiveScout mode. The
 * tests cover reconnecting with subscriptions renewed, the match-list window and its maximum,
 * booking and following a match through each kind of update, and dropping matches that are
 * unknown, unsubscribed or ended too long ago. The nested Feed puts the login and ct lines ahead
 * of each test's data and initializes Sdk.Instance with any extra attributes. It records every
 * raised event with its name and the name of the raising thread. WaitFor blocks on that record
 * through Monitor until enough events of a name have arrived, and checks that each came from a
 * dispatcher thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.FeedProviders.Common;
using Renlavan.SDK.FeedProviders.LiveScout;
using Renlavan.SDK.FeedProviders.LiveScout.Types;
using Renlavan.SDK.Services.SdkConfiguration;
using Xunit;
using SdkClass = Renlavan.SDK.Services.Sdk.Sdk;

namespace Renlavan.SDK.Tests
{
    /// <summary>
    /// The LiveScout feed through Sdk.LiveScout against the stand-in: connection, match list, booking and following a match
    /// </summary>
    [Collection("Sdk")]
    public class LiveScoutTests
    {
        /// <summary>
        /// Taken once for the class, so the script times and the assertions share one reference
        /// point.
        /// </summary>
        private static readonly DateTime g_now = DateTime.UtcNow;

        private static string Match(long id, DateTime start, string children = "")
        {
            // The start time is written with ToTimestamp, and children go inside the match
            // element, empty by default.
            return $"match <match matchid=\"{id}\" start=\"{start.ToTimestamp()}\" t1id=\"10\" t1name=\"Home{id}\" t2id=\"20\" t2name=\"Away{id}\">{children}</match>\n";
        }

        [Fact]
        public void OpensClosesOnADropAndReopensWithTheSubscriptionsRenewed()
        {
            // The script opens with a drop; ServerTimeSyncInterval of 1 s lets the sync timer ask
            // for the server time during the test.
            using (var feed = new Feed("drop 1500\n" + Match(1, g_now), "ServerTimeSyncInterval=\"00:00:01\""))
            {
                feed.WaitFor<ConnectionChangeEventArgs>("OnConnectionOpened");
                feed.LiveScout.Subscribe(new long[] { 1 });
                Assert.NotNull(feed.Server.WaitForLine(l => l.StartsWith("<- <subscribe matchid=\"1\"")));
                feed.WaitFor<ConnectionChangeEventArgs>("OnConnectionClosed");
                // count 2 counts every OnConnectionOpened so far, so the second one is the reopen
                // after the drop.
                feed.WaitFor<ConnectionChangeEventArgs>("OnConnectionOpened", count: 2);
                Assert.NotNull(feed.Server.WaitForLine(l => l.StartsWith("<- <subscribe matchid=\"1\"")));
                // Match 1 stays subscribed across the reconnect.
                Assert.Equal(new long[] { 1 }, feed.LiveScout.SubscribedEvents);
                // the login asks for the server time once; the second request comes from the sync timer
                Assert.NotNull(feed.Server.WaitForLine(l => l.StartsWith("<- <servertime")));
                Assert.NotNull(feed.Server.WaitForLine(l => l.StartsWith("<- <servertime")));
            }
        }

        [Fact]
        public void TheMatchListHoldsTheMatchesInTheWindowAndAWindowOverTheMaximumIsRefused()
        {
            // Matches 1 and 2 start 1 h and 5 h from g_now, and match 3 started 3 h before it.
            using (var feed = new Feed(Match(1, g_now.AddHours(1)) + Match(2, g_now.AddHours(5)) + Match(3, g_now.AddHours(-3))))
            {
                feed.WaitFor<ConnectionChangeEventArgs>("OnConnectionOpened");
                // The window from −1 h to +6 h covers matches 1 and 2 but not match 3 at −3 h.
                feed.LiveScout.GetMatchList(g_now.AddHours(-1), g_now.AddHours(6));
                var list = feed.WaitFor<MatchListEventArgs>("OnMatchList").Single();
                Assert.True(list.WasRequested);
                Assert.Equal(new long[] { 1, 2 }, list.MatchList.Select(m => m.MatchHeader.MatchId));
                Assert.Equal("Home2", list.MatchList[1].MatchHeader.Teams.Home.Name.International);
                // The starts are compared as timestamps, which is how the script wrote them.
                Assert.Equal(g_now.AddHours(5).ToTimestamp(), list.MatchList[1].MatchHeader.Start.Value.ToTimestamp());
                // A 13-day window is over the maximum span, so GetMatchList throws.
                Assert.Throws<ArgumentOutOfRangeException>(() => feed.LiveScout.GetMatchList(g_now, g_now.AddDays(13)));
            }
        }

        [Fact]
        public void BooksAndFollowsAMatchUntilUnsubscribed()
        {
            // The match line gives the full initial state; each "push 1" line sends one more
            // message for match 1: a match delta with a goal, lineups, infos and matchdata.
            var data = Match(1, g_now, "<sport id=\"1\" name=\"Soccer\"/><status id=\"0\" name=\"not_started\" start=\"0\"/><score type=\"current\" t1=\"0\" t2=\"0\"/>") +
                "push 1 <match><status id=\"6\" name=\"first_half\" start=\"0\"/><score type=\"current\" t1=\"1\" t2=\"0\"/>" +
                "<events><event id=\"100\" type=\"30\" side=\"home\" mtime=\"12:00\" stime=\"0\" info=\"Goal\" matchscore=\"1:0\" player1=\"7\"/></events></match>\n" +
                "push 1 <lineups><player id=\"7\" name=\"Striker\" shirtnumber=\"9\" team=\"home\" substitute=\"false\"><matchrole id=\"1\" description=\"captain\"/></player>" +
                "<manager id=\"3\" name=\"Coach\" team=\"away\"/></lineups>\n" +
                "push 1 <infos><info id=\"5\" type=\"weather\" value=\"sunny\"/></infos>\n" +
                "push 1 <matchdata/>\n";
            using (var feed = new Feed(data))
            {
                feed.WaitFor<ConnectionChangeEventArgs>("OnConnectionOpened");
                // Match 99 is not in the script, so its booking reply is invalid; count 2 waits
                // for both replies.
                feed.LiveScout.BookEvents(new long[] { 1, 99 });
                var bookings = feed.WaitFor<MatchBookingReplyEventArgs>("OnMatchBookingReply", count: 2);
                Assert.True(bookings.Single(b => b.MatchBooking.MatchId == 1).MatchBooking.IsValid);
                Assert.False(bookings.Single(b => b.MatchBooking.MatchId == 99).MatchBooking.IsValid);

                feed.LiveScout.Subscribe(new long[] { 1 });
                // The first update is the full state from the match line, and the second is the
                // pushed delta.
                var updates = feed.WaitFor<MatchUpdateEventArgs>("OnMatchUpdate", count: 2).Select(u => u.MatchUpdate).ToList();
                Assert.Equal(ScoutFeedType.FULL, updates[0].MatchHeader.FeedType);
                Assert.Equal(ScoutMatchStatus.NOT_STARTED, updates[0].MatchStatus);
                Assert.Equal("Soccer", updates[0].Sport.Name.International);
                Assert.Equal(ScoutFeedType.DELTA, updates[1].MatchHeader.FeedType);
                Assert.Equal(ScoutMatchStatus.FIRST_HALF, updates[1].MatchStatus);
                Assert.Equal("current 1:0", string.Join(",", updates[1].Scores.Select(s => s.Type + " " + s.Team1 + ":" + s.Team2)));
                var goal = updates[1].Events.Single();
                // Checks the id (a long, hence 100L), type, side, info, score and player in a
                // single assertion.
                Assert.Equal(new object[] { 100L, 30, Team.HOME, "Goal", "1:0", 7 }, new object[] { goal.Id, goal.TypeId, goal.Side, goal.Info, goal.MatchScore, goal.Player1 });
                // Values keeps the raw attribute strings by name.
                Assert.Equal("7", goal.Values["player1"]);
                var lineups = feed.WaitFor<LineupsEventArgs>("OnLineups").Single().Lineups;
                Assert.Equal(new object[] { 1L, "Striker", Team.HOME, "captain" }, new object[] { lineups.MatchId, lineups.Players.Single().Name, lineups.Players.Single().Team, lineups.Players.Single().MatchRoles.Single().Description });
                Assert.Equal(Team.AWAY, lineups.Managers.Single().Team);
                var info = feed.WaitFor<ScoutInfoEventArgs>("OnScoutInfo").Single();
                Assert.Equal("1 weather sunny", info.MatchId + " " + info.ScoutInfos.Single().Type + " " + info.ScoutInfos.Single().Value);
                Assert.Equal(1, feed.WaitFor<MatchDataEventArgs>("OnMatchData").Single().MatchData.MatchId);

                feed.LiveScout.Unsubscribe(new long[] { 1 });
                // Unsubscribing raises OnMatchStop with the reason "unsubscribed" and removes the
                // match from SubscribedEvents.
                var stop = feed.WaitFor<MatchStopEventArgs>("OnMatchStop").Single();
                Assert.Equal("1 unsubscribed", stop.MatchId + " " + stop.Reason);
                Assert.Empty(feed.LiveScout.SubscribedEvents);
            }
        }

        [Fact]
        public void AMatchThatEndedLongAgoOrThatTheServerStopsIsNoLongerFollowed()
        {
            // Match 1 ended 2 h ago, match 2 10 min ago, and match 3 is in its first half; with
            // MatchExpireMaxAge of 1 h only match 1 is past the age.
            var data = Match(1, g_now, $"<status id=\"100\" name=\"ended\" start=\"{g_now.AddHours(-2).ToTimestamp()}\"/>") +
                Match(2, g_now, $"<status id=\"100\" name=\"ended\" start=\"{g_now.AddMinutes(-10).ToTimestamp()}\"/>") +
                Match(3, g_now, "<status id=\"6\" name=\"first_half\" start=\"0\"/>");
            using (var feed = new Feed(data, "MatchExpireCheckInterval=\"00:00:01\" MatchExpireMaxAge=\"01:00:00\""))
            {
                feed.WaitFor<ConnectionChangeEventArgs>("OnConnectionOpened");
                // Match 99 is unknown to the server and is stopped at once, while 1, 2 and 3 each
                // get an update.
                feed.LiveScout.Subscribe(new long[] { 1, 2, 3, 99 });
                var stop = feed.WaitFor<MatchStopEventArgs>("OnMatchStop").Single();
                Assert.Equal("99 unknown match", stop.MatchId + " " + stop.Reason);
                feed.WaitFor<MatchUpdateEventArgs>("OnMatchUpdate", count: 3);
                // Expiry is checked every second, so the test polls for up to 5 s until match 1
                // leaves the subscriptions.
                var deadline = DateTime.UtcNow.AddSeconds(5);
                while (feed.LiveScout.SubscribedEvents.Contains(1) && DateTime.UtcNow < deadline)
                {
                    Thread.Sleep(50);
                }
                Assert.Equal(new long[] { 2, 3 }, feed.LiveScout.SubscribedEvents.OrderBy(i => i));
            }
        }

        /// <summary>
        /// The stand-in LiveScout server with the given data, and Sdk.Instance with the LiveScout feed connected to it;
        /// the feed's events are recorded with the thread that raised them
        /// </summary>
        private sealed class Feed : IDisposable
        {
            public readonly StubServer Server;
            /// <summary>
            /// Also serves as the lock and Monitor object: Record pulses it, and WaitFor waits on
            /// it.
            /// </summary>
            private readonly List<Tuple<string, EventArgs, string>> m_events = new List<Tuple<string, EventArgs, string>>();

            public Feed(string data, string attributes = "")
            {
                int port = StubServer.FreePort();
                // The login line matches the ScoutUsername and ScoutPassword of the configuration
                // below.
                Server = new StubServer("--livescout " + port + " " + StubServer.TempFile("user scout secret 7\nct 1000\n" + data));
                // If setup fails, the Sdk and the server are disposed before rethrowing, since the
                // using statement never gets the object.
                try
                {
                    var config = TestConfig.FromXml("<Sdk><LiveScout ScoutUsername=\"scout\" ScoutPassword=\"secret\" Hostname=\"127.0.0.1\" Port=\"" + port +
                        "\" Insecure=\"true\" MinReconnectWait=\"00:00:01\" MaxReconnectWait=\"00:00:01\" " + attributes + "/></Sdk>");
                    SdkClass.Instance.Initialize(new HardcodedConfigFactory(config));
                    var feed = SdkClass.Instance.LiveScout;
                    feed.OnConnectionOpened += (s, e) => Record("OnConnectionOpened", e);
                    feed.OnConnectionClosed += (s, e) => Record("OnConnectionClosed", e);
                    feed.OnMatchList += (s, e) => Record("OnMatchList", e);
                    feed.OnMatchUpdate += (s, e) => Record("OnMatchUpdate", e);
                    feed.OnMatchBookingReply += (s, e) => Record("OnMatchBookingReply", e);
                    feed.OnMatchStop += (s, e) => Record("OnMatchStop", e);
                    feed.OnScoutInfo += (s, e) => Record("OnScoutInfo", e);
                    feed.OnLineups += (s, e) => Record("OnLineups", e);
                    feed.OnMatchData += (s, e) => Record("OnMatchData", e);
                    SdkClass.Instance.Start();
                }
                catch
                {
                    Dispose();
                    throw;
                }
            }

            public ILiveScout LiveScout
            {
                get { return SdkClass.Instance.LiveScout; }
            }

            private void Record(string name, EventArgs args)
            {
                lock (m_events)
                {
                    // The raising thread's name is kept so WaitFor can check that a dispatcher
                    // raised the event.
                    m_events.Add(Tuple.Create(name, args, Thread.CurrentThread.Name));
                    Monitor.PulseAll(m_events);
                }
            }

            /// <summary>Waits until the event was raised count times and returns the first count; asserts that each came from a dispatcher thread</summary>
            public List<T> WaitFor<T>(string name, int count = 1) where T : EventArgs
            {
                // One 10 s deadline covers all the waits of this call.
                var deadline = DateTime.UtcNow.AddSeconds(10);
                lock (m_events)
                {
                    List<Tuple<string, EventArgs, string>> raised;
                    // Recounts every recorded event of the name after each pulse. Monitor.Wait
                    // releases the lock while waiting and returns on a pulse or when the time left
                    // runs out.
                    while ((raised = m_events.Where(e => e.Item1 == name).ToList()).Count < count)
                    {
                        var left = deadline - DateTime.UtcNow;
                        // Fails once the deadline has passed, reporting how many of the wanted
                        // events were raised.
                        Assert.True(left > TimeSpan.Zero, name + " raised " + raised.Count + " of " + count + " times");
                        Monitor.Wait(m_events, left);
                    }
                    // Checks the thread of every matching event recorded, even beyond count.
                    Assert.All(raised, e => Assert.StartsWith("Dispatcher", e.Item3));
                    return raised.Take(count).Select(e => (T)e.Item2).ToList();
                }
            }

            public void Dispose()
            {
                // The Sdk is disposed before the server.
                SdkClass.Instance.Dispose();
                Server.Dispose();
            }
        }
    }
}
