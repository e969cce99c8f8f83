/*
 * Checks the rate limiters by counting and by timing. RateGate passes a fixed number of calls per
 * window and reports through Peek how long the next call must wait. AndRateGate needs room in
 * every gate it combines, LimitRate throttles an enumeration, and TokenBucket forwards queued
 * items in order as its tokens allow. The elapsed-time checks allow 50 ms of slack below the
 * ideal. The timer test sits in its own collection because it changes the process-wide time zone.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Renlavan.SDK.Services.RateLimiter;
using Xunit;

namespace Renlavan.SDK.Tests
{
    public class RateLimiterTests
    {
        [Fact]
        public void RateGateLetsThroughItsRateAndReportsTheWait()
        {
            // Two passes per 300 ms: with a zero timeout, the third call returns false at once
            // instead of waiting.
            using (var gate = new RateGate("test", 2, TimeSpan.FromMilliseconds(300)))
            {
                Assert.Equal(TimeSpan.Zero, gate.Peek());
                Assert.True(gate.WaitToProceed(TimeSpan.Zero, 1));
                Assert.True(gate.WaitToProceed(TimeSpan.Zero, 1));
                Assert.False(gate.WaitToProceed(TimeSpan.Zero, 1));
                var wait = gate.Peek();
                Assert.InRange(wait, TimeSpan.FromMilliseconds(100), TimeSpan.FromMilliseconds(300));

                var stopwatch = Stopwatch.StartNew();
                Assert.True(gate.WaitToProceed(TimeSpan.FromSeconds(2), 1));
                Assert.True(stopwatch.Elapsed >= wait - TimeSpan.FromMilliseconds(50), "passed after " + stopwatch.Elapsed);
            }
        }

        [Fact]
        public void AndRateGatePassesOnlyWhenEveryGateHasRoomAndChargesNoneOtherwise()
        {
            var wide = new RateGate("wide", 3, TimeSpan.FromSeconds(10));
            var narrow = new RateGate("narrow", 1, TimeSpan.FromMilliseconds(400));
            using (var gate = new AndRateGate("and", wide, narrow))
            {
                Assert.True(gate.WaitToProceed(TimeSpan.Zero, 1));
                Assert.False(gate.WaitToProceed(TimeSpan.Zero, 1));
                // the longest wait of the gates: the narrow one's
                Assert.InRange(gate.Peek(), TimeSpan.FromMilliseconds(200), TimeSpan.FromMilliseconds(400));

                // the refused pass took no slot of the wide gate: 2 of its 3 are left
                Assert.True(wide.WaitToProceed(TimeSpan.Zero, 1));
                Assert.True(wide.WaitToProceed(TimeSpan.Zero, 1));
                // The third call fails because the combined gate's one successful pass took the
                // first of the wide gate's 3 slots.
                Assert.False(wide.WaitToProceed(TimeSpan.Zero, 1));
            }
        }

        [Fact]
        public void LimitRateThrottlesTheEnumeration()
        {
            var stopwatch = Stopwatch.StartNew();
            // At 2 per 150 ms, the six items pass at about 0, 0, 150, 150, 300 and 300 ms, which
            // is 300 ms in all. The check asks for 250 ms to leave 50 ms of slack, and the items
            // keep their order.
            var items = Enumerable.Range(1, 6).LimitRate("limit", 2, TimeSpan.FromMilliseconds(150)).ToList();
            stopwatch.Stop();

            Assert.Equal(Enumerable.Range(1, 6), items);
            // 2 pass at once, then 2 more after each 150 ms
            Assert.True(stopwatch.Elapsed >= TimeSpan.FromMilliseconds(250), "took " + stopwatch.Elapsed);
        }

        [Fact]
        public void TokenBucketForwardsWhatItsTokensCoverAndQueuesTheRest()
        {
            var forwarded = new List<int>();
            // Capacity 100, 30 starting tokens, and each item's own value as its cost, as the
            // trace bears out: 20 passes leaving 10 tokens, while 25 and 26 queue. FillBucket
            // returns the tokens left after forwarding: 10 + 10 = 20; then 20 + 20 = 40, minus 25
            // leaves 15; then the fill caps at 100, and 100 - 26 = 74.
            var bucket = new TokenBucket<int>("bucket", 100, 30, 0, -1, size => size, forwarded.Add);

            bucket.Dispatch(20);
            bucket.Dispatch(25);
            bucket.Dispatch(26);
            Assert.Equal(new[] { 20 }, forwarded);

            // 10 + 10 tokens do not cover the queued 25; 10 + 20 do, and the 26 behind it keeps its place
            Assert.Equal(20, bucket.FillBucket(10));
            Assert.Equal(new[] { 20 }, forwarded);
            Assert.Equal(15, bucket.FillBucket(20));
            Assert.Equal(new[] { 20, 25 }, forwarded);

            // filling stops at the capacity, then the 26 is forwarded
            Assert.Equal(74, bucket.FillBucket(1000));
            Assert.Equal(new[] { 20, 25, 26 }, forwarded);

            // a small item the tokens cover still waits behind a queued larger one
            bucket.Dispatch(80);
            bucket.Dispatch(5);
            Assert.Equal(new[] { 20, 25, 26 }, forwarded);
            // 74 + 11 = 85 covers the 80, and the remaining 5 then covers the 5, leaving 0.
            Assert.Equal(0, bucket.FillBucket(11));
            Assert.Equal(new[] { 20, 25, 26, 80, 5 }, forwarded);
        }
    }

    /// <summary>
    /// Kept apart because it changes the process-wide TZ variable and the cached local time zone,
    /// which other tests running at the same time would see.
    /// </summary>
    [Collection(SerialCollection.NAME)]
    public class TokenBucketTimerTests
    {
        [Fact]
        public void TimerFillsByTheElapsedTimeAlsoAheadOfUtc()
        {
            var previous_tz = Environment.GetEnvironmentVariable("TZ");
            Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
            // ClearCachedData makes TimeZoneInfo.Local read the new TZ, and the assertion below
            // confirms a non-zero offset; Tokyo is UTC+9.
            TimeZoneInfo.ClearCachedData();
            try
            {
                Assert.NotEqual(TimeSpan.Zero, TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow));
                var forwarded = new List<int>();
                var first = new ManualResetEventSlim(false);
                // Capacity 1000, no starting tokens and about 100 tokens per tick. The callback
                // runs on the timer's thread, so the list is locked.
                var bucket = new TokenBucket<int>("timed", 1000, 0, 100, -1, size => size, item =>
                {
                    lock (forwarded)
                    {
                        forwarded.Add(item);
                    }
                    first.Set();
                });
                bucket.Dispatch(50);
                bucket.Dispatch(900);
                bucket.StartFilling();

                // one tick (1 s) adds about 100 tokens: enough for 50, not for 900
                Assert.True(first.Wait(TimeSpan.FromSeconds(3)));
                // Leaves 100 ms for a second forward to appear; the 900 needs about nine ticks, so
                // only the 50 is expected.
                Thread.Sleep(100);
                lock (forwarded)
                {
                    Assert.Equal(new[] { 50 }, forwarded);
                }
            }
            finally
            {
                // Restores TZ, or removes it when it was unset, and clears the cache again so
                // later tests see the original zone.
                Environment.SetEnvironmentVariable("TZ", previous_tz);
                TimeZoneInfo.ClearCachedData();
            }
        }
    }
}
