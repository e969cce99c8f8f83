/*
 * Runs the Lcoo feed of the shared Sdk.Instance against a StubServer that serves queued XML files
 * and reports what the feed raises. Feed writes each file into a temporary directory, starts the
 * server on a free port, points the Lcoo config at its fetch and clear URLs and collects the
 * match, outright, three-ball and error events in blocking collections. Tests take the events in
 * order and check how fixtures, odds, results, goals and cards are parsed, and that a broken file
 * raises an error without stopping the files after it. Because the tests share the "Sdk"
 * collection, xUnit runs them one at a time against the single Sdk.Instance.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using Renlavan.SDK.FeedProviders.Common;
using Renlavan.SDK.FeedProviders.Lcoo;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.Services.SdkConfiguration;
using Xunit;
using SdkClass = Renlavan.SDK.Services.Sdk.Sdk;

namespace Renlavan.SDK.Tests
{
    /// <summary>
    /// The Lcoo feed through Sdk.Instance against the stand-in's queue: pre-match data, invalid files
    /// </summary>
    [Collection("Sdk")]
    public class LcooTests
    {
        /// <summary>
        /// Opens sport 1 and category 10; Message closes Category, Sport and the outer elements
        /// after the content.
        /// </summary>
        private const string SPORT = "<Sport DalvemexSportID=\"1\"><Texts><Text Language=\"BET\">Soccer</Text></Texts><Category DalvemexCategoryID=\"10\">";
        /// <summary>
        /// Opens tournament 100; each test closes it after the events it puts inside.
        /// </summary>
        private const string TOURNAMENT = "<Tournament DalvemexTournamentID=\"100\"><Texts><Text Language=\"BET\">Bundesliga</Text></Texts>";

        [Fact]
        public void DeliversTheEventsOfEachQueuedFile()
        {
            // One match that carries every part checked below: fixture, odds, probabilities,
            // result, a goal and a card.
            var match = "<Match DalvemexMatchID=\"42\"><Fixture><EventInfo><EventDate>2024-06-01T16:00:00Z</EventDate><Off>0</Off></EventInfo>" +
                "<DateInfo><MatchDate>2024-06-01 18:00:00</MatchDate></DateInfo><Competitors><Player1 ID=\"1\"><Text Language=\"BET\">Home FC</Text>" +
                "<Text Language=\"de\">Heim FC</Text></Player1><Player2 ID=\"2\">Away FC</Player2></Competitors></Fixture>" +
                "<MatchOdds><Bet OddsType=\"10\"><Odds OutCome=\"1\">1.85</Odds><Odds OutCome=\"X\">3.4</Odds></Bet></MatchOdds>" +
                "<Probabilities><PR OddsType=\"10\"><P OutCome=\"1\">0.52</P></PR></Probabilities>" +
                "<Result><W>1</W><ScoreInfo><Score Type=\"FT\">2:1</Score></ScoreInfo></Result>" +
                "<Goals><Goal Id=\"5\" ScoringTeam=\"2\" Team1=\"0\" Team2=\"1\" Time=\"23\"><Player Id=\"9\" Name=\"Striker\"/></Goal></Goals>" +
                "<Cards><Card Id=\"6\" Type=\"yellow\" Time=\"30\"><Player Id=\"8\" Name=\"Defender\"/></Card></Cards></Match>";
            // Outright 7 sits directly in category 10, outside any tournament, and its result
            // carries a dead-heat factor of 0.5.
            var outright = "<Outright DalvemexOutrightID=\"7\"><OutrightOdds OddsType=\"30\"><Odds ID=\"501\">4.5</Odds></OutrightOdds>" +
                "<OutrightResult><Result ID=\"501\" DeadHeatFactor=\"0.5\">1</Result></OutrightResult></Outright>";
            // A three-ball with round 2 and only a Player3 competitor; the element name gives that
            // player order 3.
            var three_ball = "<ThreeBall ThreeBallID=\"900\" round=\"2\"><Fixture><Competitors><Player3 ID=\"13\"><Text Language=\"BET\">Carl</Text></Player3></Competitors></Fixture>" +
                "<MatchOdds><Bet OddsType=\"40\"><Odds OutCome=\"3\">2.1</Odds></Bet></MatchOdds></ThreeBall>";
            // The first file has a UTC timestamp and the second has none, so only the second
            // file's three-ball lacks a message time.
            using (var feed = new Feed(
                Message("<Timestamp CreatedTime=\"2024-06-01T08:00:00\" TimeZone=\"UTC\"/>", outright + TOURNAMENT + match + "</Tournament>"),
                Message("", TOURNAMENT + three_ball + "</Tournament>")))
            {
                var m = feed.Take(feed.Matches);
                Assert.Equal(42, m.MatchId);
                Assert.Equal("Soccer", m.Sport.Texts.Single().Value);
                Assert.Equal(100, m.Tournament.Id);
                // CreatedTime is marked UTC and is kept at 08:00, unlike the fixture times below.
                Assert.Equal(new DateTime(2024, 6, 1, 8, 0, 0), m.MessageTime);
                // EventDate 16:00Z is expected as 18:00: adding the configured Europe/Berlin
                // zone's two-hour summer offset gives the same time that MatchDate states.
                Assert.Equal(new DateTime(2024, 6, 1, 18, 0, 0), m.Fixture.EventInfo.EventDate);
                // Off 0 reads as an active event.
                Assert.True(m.Fixture.EventInfo.Active);
                Assert.Equal(new DateTime(2024, 6, 1, 18, 0, 0), m.Fixture.DateInfo.MatchDate);
                var home = m.Fixture.Competitors.Players.First();
                Assert.Equal("Home FC", home.Name.International);
                // The BET-language text becomes the international name, and other languages stay
                // available as translations.
                Assert.Equal("Heim FC", home.Name.GetTranslation("de"));
                // Player2 has bare text with no Text element, and that text is also read as the
                // international name.
                Assert.Equal("Away FC", m.Fixture.Competitors.Players.Last().Name.International);
                Assert.Equal(new[] { "1:1.85", "X:3.4" }, m.Odds.Single().Odds.Select(o => o.OutCome + ":" + o.Value));
                Assert.Equal("0.52", m.Probabilities.Single().OddsProbabilities.Single().Value);
                Assert.Equal("1", m.Result.WinningOutcome.Outcome);
                Assert.Equal("2:1", m.Result.ScoresInfo.Scores.Single().Value);
                var goal = m.Goals.Goals.Single();
                // ScoringTeam 2 maps to the away side, and Team2 1 is the away score after the
                // goal.
                Assert.Equal(Team.AWAY, goal.ScoringTeam);
                Assert.Equal(1, goal.Score.Away);
                Assert.Equal("Striker", goal.Player.Name.International);
                Assert.Equal(CardType.YELLOW, m.Cards.Cards.Single().Type);

                var o = feed.Take(feed.Outrights);
                Assert.Equal(7, o.Id);
                // The outright takes its category from the enclosing Category element, id 10.
                Assert.Equal(10, o.Category.Id);
                Assert.Equal("4.5", o.Odds.Odds.Single().Value);
                Assert.Equal(0.5, o.Result.Single().DeadHeatFactor);

                var t = feed.Take(feed.ThreeBalls);
                Assert.Equal(900, t.Id);
                Assert.Equal(2, t.Round);
                Assert.Equal(3, t.Fixture.Competitors.Players.Single().Order);
                // The second file has no Timestamp, so MessageTime stays null.
                Assert.Null(t.MessageTime);
                // By the time the last queued file has been delivered, no .xml file is left in the
                // directory.
                Assert.Empty(Directory.GetFiles(feed.Dir, "*.xml"));
            }
        }

        [Fact]
        public void ReportsAnInvalidFileAndGoesOn()
        {
            // Files in order: cut-off XML, a root with no Sports, then a valid match. The errors
            // arrive in file order, and the valid file still yields match 43.
            using (var feed = new Feed("<DalvemexBetData><Sports>", "<DalvemexBetData/>",
                Message("", TOURNAMENT + "<Match DalvemexMatchID=\"43\"/></Tournament>")))
            {
                Assert.Contains("Unreadable", feed.Take(feed.Errors).ErrorMessage);
                Assert.Contains("Sports should not be null", feed.Take(feed.Errors).ErrorMessage);
                Assert.Equal(43, feed.Take(feed.Matches).MatchId);
            }
        }

        /// <summary>
        /// Wraps the content in the root element, an optional timestamp, Sports, sport 1 and
        /// category 10, so each test writes only the part under the category.
        /// </summary>
        private static string Message(string timestamp, string category_content)
        {
            return "<DalvemexBetData feedtype=\"full\">" + timestamp + "<Sports>" + SPORT + category_content + "</Category></Sport></Sports></DalvemexBetData>";
        }

        /// <summary>
        /// The stand-in with the files queued in order and Sdk.Instance polling it, with the events it raised
        /// </summary>
        private sealed class Feed : IDisposable
        {
            /// <summary>
            /// A unique directory per feed keeps tests from reading each other's files.
            /// </summary>
            public readonly string Dir = Path.Combine(Path.GetTempPath(), "lcoo-" + Guid.NewGuid().ToString("N"));
            public readonly BlockingCollection<MatchEntity> Matches = new BlockingCollection<MatchEntity>();
            public readonly BlockingCollection<OutrightEntity> Outrights = new BlockingCollection<OutrightEntity>();
            public readonly BlockingCollection<ThreeBallEntity> ThreeBalls = new BlockingCollection<ThreeBallEntity>();
            public readonly BlockingCollection<FeedErrorEventArgs> Errors = new BlockingCollection<FeedErrorEventArgs>();
            private readonly StubServer m_server;

            public Feed(params string[] files)
            {
                Directory.CreateDirectory(Dir);
                // The account file holds the same user, password and feed name as the Lcoo config
                // below.
                File.WriteAllText(Path.Combine(Dir, "account"), "lcoo secret prematch");
                for (int i = 0; i < files.Length; i++)
                    File.WriteAllText(Path.Combine(Dir, i + ".xml"), files[i]);
                int port = StubServer.FreePort();
                m_server = new StubServer("--lcoo " + port + " " + Dir);
                // &amp; is written escaped because the URL goes into an XML attribute, where it
                // reads back as &; the three placeholders are left for the user, the password and
                // the feed.
                var url = "http://127.0.0.1:" + port + "/PATH?user={0}&amp;password={1}&amp;feed={2}";
                // A zero initial delay and a 100 ms regular delay make the feed fetch at once and
                // poll well within Take's ten-second limit.
                var config = TestConfig.FromXml("<Sdk><Lcoo Username=\"lcoo\" Password=\"secret\" FeedName=\"prematch\" DataFetchUrl=\"" + url.Replace("PATH", "fetch") +
                    "\" ClearQueueUrl=\"" + url.Replace("PATH", "clear") + "\" InitialFetchDelay=\"00:00:00\" RegularFetchDelay=\"00:00:00.1\" FixtureTimezone=\"Europe/Berlin\"/></Sdk>");
                try
                {
                    SdkClass.Instance.Initialize(new HardcodedConfigFactory(config));
                    SdkClass.Instance.Lcoo.OnMatchEvent += (s, e) => Matches.Add(e.MatchEntity);
                    SdkClass.Instance.Lcoo.OnOutrightEvent += (s, e) => Outrights.Add(e.OutrightEntity);
                    SdkClass.Instance.Lcoo.OnThreeBallEvent += (s, e) => ThreeBalls.Add(e.ThreeBallEntity);
                    SdkClass.Instance.Lcoo.OnFeedError += (s, e) => Errors.Add(e);
                    SdkClass.Instance.Start();
                }
                catch
                {
                    // If Initialize, the subscriptions or Start throws, this shuts down what was
                    // started and deletes the directory before the exception propagates.
                    Dispose();
                    throw;
                }
            }

            public T Take<T>(BlockingCollection<T> events)
            {
                T item;
                // Waits up to 10 000 ms, and the failure message names the entity type that never
                // arrived.
                Assert.True(events.TryTake(out item, 10000), "no " + typeof(T).Name);
                return item;
            }

            public void Dispose()
            {
                // The Sdk is disposed first, so it stops polling before the server and the
                // directory go away.
                SdkClass.Instance.Dispose();
                m_server.Dispose();
                Directory.Delete(Dir, true);
            }
        }
    }
}
