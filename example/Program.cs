/*
 * Runs a short console session against the configured LiveOdds feed. Handlers are attached after
 * Initialize, which creates the feed, and before Start, so no event raised after Start can miss
 * them. While the main thread sleeps, the handlers print each message kind. Stop and then Dispose
 * end the run.
 */
using System;
using System.Linq;
using System.Threading;
using Renlavan.SDK.Services.Sdk;

namespace Renlavan.SDK.Example
{
    /// <summary>
    /// Initializes the SDK from App.config, prints what the configured LiveOdds feed delivers for a while
    /// (default 15 s, or the seconds given as the first argument), then stops
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // A non-numeric first argument makes int.Parse throw. A negative number makes
            // Thread.Sleep below throw, because only -1 ms is accepted as a negative timeout.
            var seconds = args.Length > 0 ? int.Parse(args[0]) : 15;
            var sdk = Sdk.Instance;
            sdk.Initialize();
            var live_odds = sdk.LiveOdds;
            // The feed is null when App.config configures no LiveOdds feed, and the program then
            // ends without starting the SDK.
            if (live_odds == null)
            {
                Console.WriteLine("No LiveOdds feed configured");
                return;
            }
            live_odds.OnConnectionStable += (s, e) => Console.WriteLine("connection stable");
            live_odds.OnConnectionUnstable += (s, e) => Console.WriteLine("connection unstable");
            live_odds.OnAlive += (s, e) => Console.WriteLine("alive: events " + string.Join(", ", e.Alive.EventHeaders.Select(h => h.Id)));
            live_odds.OnBetStart += (s, e) => Console.WriteLine("bet start: event " + e.BetStart.EventHeader.Id);
            // IsArtificial marks a bet stop that the SDK raised itself, not one the server sent.
            live_odds.OnBetStop += (s, e) => Console.WriteLine("bet stop: event " + e.BetStop.EventHeader.Id + (e.BetStop.IsArtificial ? " (by the SDK)" : ""));
            // Each field type is printed in German. GetTranslation falls back to the international
            // text when no "de" translation exists.
            live_odds.OnOddsChange += (s, e) => Console.WriteLine("odds change: event " + e.OddsChange.EventHeader.Id + ": " +
                string.Join("; ", e.OddsChange.Odds.Select(o => o.Name + " " + string.Join(" ", o.OddsFields.Select(f => f.Value.Type.GetTranslation("de") + "=" + f.Value.Value)))));
            live_odds.OnBetClear += (s, e) => Console.WriteLine("bet clear: event " + e.BetClear.EventHeader.Id);
            live_odds.OnScoreCardSummary += (s, e) => Console.WriteLine("scores: event " + e.ScoreCardSummary.EventHeader.Id + ", " + e.ScoreCardSummary.ScoresByTime.Count + " scores");
            live_odds.OnMetaInfo += (s, e) => Console.WriteLine("meta info received");
            sdk.Start();
            Thread.Sleep(TimeSpan.FromSeconds(seconds));
            sdk.Stop();
            sdk.Dispose();
            Console.WriteLine("stopped");
        }
    }
}
