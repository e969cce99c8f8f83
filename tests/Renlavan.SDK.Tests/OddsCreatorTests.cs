/*
 * Runs the OddsCreatorService client against a StubServer that serves DATA on a free port, and
 * checks its replies. In DATA, categories name their sport, tournaments their category and odds
 * types their sport, and outcomes give their odds type, outcome id, name and factor. Describe
 * turns each reply into short strings so the asserts compare plain text, once for the synchronous
 * sidebets call and once for the event-based async one.
 */
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Renlavan.SDK.ProtocolProviders.ProtocolUnits.OddsCreator;
using Xunit;

namespace Renlavan.SDK.Tests
{
    public class OddsCreatorTests
    {
        // stand-in data (format: stubs/FeedServer/OddsCreatorService.cs); side-bet odds = request odds * factor
        private const string DATA =
            "sport 1 Soccer\n" +
            "sport 5 Tennis\n" +
            "category 10 1 England\n" +
            "category 11 1 Spain\n" +
            "category 20 5 ATP\n" +
            "tournament 100 10 Premier League\n" +
            "tournament 101 10 Championship\n" +
            "tournament 110 11 La Liga\n" +
            "oddstype 6 1 Handicap\n" +
            "oddstype 7 1 Double chance\n" +
            "oddstype 8 1 Total\n" +
            "oddstype 9 5 Set winner\n" +
            "outcome 6 1 home 1\n" +
            "outcome 7 1 home 0.5\n" +
            "outcome 7 2 away 0.5\n" +
            "outcome 8 3 over 2\n" +
            "outcome 8 4 under 0.5\n" +
            "outcome 9 5 home 1\n";

        [Fact]
        public void StaticDataIsThatOfTheRequestedIds()
        {
            int port = StubServer.FreePort();
            using (new StubServer("--oddscreator " + port + " " + StubServer.TempFile(DATA)))
            {
                var service = new OddsCreatorService { Url = "http://127.0.0.1:" + port + "/oddscreator" };
                // Each call returns only the children of the id it is given: sport 1 gives
                // categories 10 and 11 but not 20, and category 10 gives tournaments 100 and 101
                // but not 110.
                Assert.Equal(new[] { "1 Soccer", "5 Tennis" }, Describe(service.getSports()));
                Assert.Equal(new[] { "10 England", "11 Spain" }, Describe(service.getCategories(1)));
                Assert.Equal(new[] { "100 Premier League", "101 Championship" }, Describe(service.getTournaments(10)));
            }
        }

        [Fact]
        public async Task SidebetsAreTheOddsTypesOfTheRequest()
        {
            int port = StubServer.FreePort();
            using (new StubServer("--oddscreator " + port + " " + StubServer.TempFile(DATA)))
            {
                var service = new OddsCreatorService { Url = "http://127.0.0.1:" + port + "/oddscreator" };
                // Each expected odds is a request odds times the outcome's factor, for example 2.4
                // * 0.5 = 1.2, 2.8 * 0.5 = 1.4, 1.9 * 2 = 3.8 and 1.8 * 0.5 = 0.9; odds types 6
                // and 9 are left out because only 7 and 8 are requested.
                var expected = new[] { "7 Double chance: 1=1.2 2=1.4", "8 Total: 3=3.8 4=0.9" };
                Assert.Equal(expected, Describe(service.getSidebets(1, new int?[] { 7, 8 }, 2.4, 3.2, 2.8, 2.5, 1.9, 1.8)));

                // The async form reports through the getSidebetsCompleted event, so a
                // TaskCompletionSource turns it into an awaitable task, and TrySetResult ignores
                // any later call.
                var completed = new TaskCompletionSource<getSidebetsCompletedEventArgs>();
                service.getSidebetsCompleted += (sender, e) => completed.TrySetResult(e);
                service.getSidebetsAsync(1, new int?[] { 7, 8 }, 2.4, 3.2, 2.8, 2.5, 1.9, 1.8);
                // Racing the result against a 10 second delay makes a missing callback fail the
                // test instead of hanging it.
                Assert.Same(completed.Task, await Task.WhenAny(completed.Task, Task.Delay(10000)));
                var args = await completed.Task;
                // A null Error means the async call ended without an exception before its Result
                // is compared.
                Assert.Null(args.Error);
                Assert.Equal(expected, Describe(args.Result));
            }
        }

        private static string[] Describe(staticInfoData[] items)
        {
            return items.Select(i => i.id + " " + i.name).ToArray();
        }

        private static string[] Describe(oddsTypeData[] items)
        {
            // InvariantCulture keeps '.' as the decimal separator, so the expected strings hold
            // under any current culture.
            return items.Select(t => t.oddsTypeId + " " + t.name + ":" + string.Concat(t.outcomes.Select(
                o => " " + o.outcomeTypeId + "=" + o.odds.ToString(CultureInfo.InvariantCulture)))).ToArray();
        }
    }
}
