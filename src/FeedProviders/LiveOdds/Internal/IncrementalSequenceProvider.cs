/*
 * Hands out sequence numbers that start at a random point in [min, max], rise by one per call and
 * wrap back to min after max. A compare-and-swap loop lets many threads share the one counter
 * without a lock.
 */
using System;
using System.Threading;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    public class IncrementalSequenceProvider : SequenceProvider
    {
        private long m_current;

        private long m_min;

        private long m_max;

        public IncrementalSequenceProvider(long min, long max)
        {
            if (min > max)
                throw new ArgumentException("min should not be higher than max");

            m_min = min;
            m_max = max;
            var rand = new Random();
            m_current = min + (long)Math.Round((max-min) * rand.NextDouble());
        }

        public long GetSeqNum()
        {
            var done = false;
            long newVal = 0;
            while (!done)
            {
                var val = Interlocked.Read(ref m_current);
                // Past the top the counter wraps: with min 1, max 3 and current 3, the next number
                // is 1.
                newVal = val + 1 > m_max ? m_min : val + 1;
                // If another thread changed the counter since the read, the swap fails and the
                // loop retries with the fresh value.
                done = (Interlocked.CompareExchange(ref m_current, newVal, val) == val);
            }
            return newVal;
        }
    }
}
