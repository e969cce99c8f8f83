using System;
using System.Collections.Generic;
using System.Threading;
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.Services.RateLimiter
{
	/// <summary>
	/// The gate is created per enumeration and disposed when enumeration ends or the enumerator is
	/// disposed.
	/// </summary>
	public static class RateGateExtensions
	{
        public static IEnumerable<T> LimitRate<T>(this IEnumerable<T> source, string name, int count, TimeSpan timeUnit)
        {
            using (var gate = new RateGate(name, count, timeUnit))
            {
                foreach (var item in source)
                {
                    gate.WaitToProceed(1);
                    yield return item;
                }
            }
        }
	}

	/// <summary>
	/// Sliding-window limiter. The semaphore starts with Occurrences slots, and each pass takes one
	/// and records an exit time of now plus the time unit. The timer releases slots whose exit time
	/// has passed. Example: with 5 per second, a sixth call inside one second waits until the first
	/// slot's second is up.
	/// </summary>
	public class RateGate : IRateGate, IDisposable
	{
        private static readonly log4net.ILog g_log = CommonLoggerManager.GetLogger(typeof(RateGate));

        /// <summary>
        /// Exit times are in Environment.TickCount milliseconds, oldest first, and are only touched
        /// under a lock on this queue.
        /// </summary>
        public readonly Queue<int> m_exit_times;
        internal readonly Semaphore m_semaphore;
        private readonly Timer m_exit_timer;
        private int m_granularity_cnt;
        private int m_granularity_modulo;
        private bool m_is_disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="RateGate"/> class.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="occurrences">The number of occurrences to allow per unit of time.</param>
        /// <param name="time_unit">The length of the time unit, in milliseconds.</param>
        /// <param name="granularity">
        /// How fine-grained to track time slots. Default 1.
        /// Setting this to a higher number will allocate more, smaller timeslots.
        /// </param>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// occurrences;Number of occurrences must be a positive integer
        ///or
        ///timeUnit;Time unit must be a positive span of time
        ///or
        ///timeUnit;Time unit must be less than 2^32 milliseconds
        /// </exception>
        public RateGate(string name, int occurrences, TimeSpan time_unit, int granularity = 1)
        {
            // Check the arguments.
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (occurrences <= 0)
            {
                throw new ArgumentOutOfRangeException("occurrences", "Number of occurrences must be a positive integer");
            }

            if (granularity <= 0)
            {
                throw new ArgumentOutOfRangeException("granularity", "Granularity must be a positive integer");
            }

            // Duration equals the value only when it is non-negative, so zero passes.
            if (time_unit != time_unit.Duration())
            {
                throw new ArgumentOutOfRangeException("timeUnit", "Time unit must be a positive span of time");
            }

            if (time_unit >= TimeSpan.FromMilliseconds(UInt32.MaxValue))
            {
                throw new ArgumentOutOfRangeException("timeUnit", "Time unit must be less than 2^32 milliseconds");
            }

            g_log.InfoFormat("Creating RateGate {0}, {1} occurrences per {2}", name, occurrences, time_unit);

            this.m_granularity_modulo = granularity;
            this.m_granularity_cnt = 0;
            this.Name = name;

            // Initialize the configuration.
            this.Occurrences = occurrences;
            // Fractions are truncated; 1.5 ms becomes 1.
            this.TimeUnitMilliseconds = (int)time_unit.TotalMilliseconds;

            // Initialize the semaphore and the queue used to store exit times.
            this.m_semaphore = new Semaphore(Occurrences, Occurrences);
            this.m_exit_times = new Queue<int>();

            // One-shot timer (period Infinite); the callback reschedules it each time.
            this.m_exit_timer = new Timer(ExitTimerCallback, null, TimeUnitMilliseconds, Timeout.Infinite);
        }

        /// <summary>
        /// Dispose(false) does nothing, so only an explicit Dispose closes the semaphore and timer.
        /// </summary>
        ~RateGate()
        {
            Dispose(false);
        }

        public string Name { get; private set; }

        public int Occurrences { get; private set; }

        public int TimeUnitMilliseconds { get; private set; }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public TimeSpan Peek()
        {
            lock (m_exit_times)
            {
                // A wait is reported only when the window is full: the time until the oldest slot
                // frees. The subtraction wraps with TickCount, which keeps the difference right
                // across the counter's rollover.
                if (m_exit_times.Count >= Occurrences)
                {
                    int diff = m_exit_times.Peek() - Environment.TickCount;

                    if (diff < 0)
                    {
                        return TimeSpan.Zero;
                    }
                    return TimeSpan.FromMilliseconds(diff);
                }
            }
            return TimeSpan.Zero;
        }

        public bool WaitToProceed(TimeSpan timeout, int count)
        {
            if (count == 0)
            {
                return true;
            }

            if (count < 0)
            {
                throw new ArgumentOutOfRangeException("count");
            }

            // -1 ms is the only negative timeout allowed and means wait forever.
            if (timeout < TimeSpan.Zero && timeout != TimeSpan.FromMilliseconds(-1))
            {
                throw new ArgumentOutOfRangeException("timeout");
            }

            CheckDisposed();

            // Only every granularity-th unit takes a slot, and the remainder carries over to the
            // next call. Example: granularity 4 and count 10 take 2 slots and carry 2.
            m_granularity_cnt += count;
            int granularity = (int)Math.Floor((double)m_granularity_cnt / m_granularity_modulo);
            m_granularity_cnt -= granularity * m_granularity_modulo;

            for (int i = 0; i < granularity; i++)
            {
                // On timeout, slots already taken in earlier iterations stay taken, and their exit
                // times stay queued.
                if (!m_semaphore.WaitOne(CommonUtils.SafeWaitTime(timeout)))
                {
                    return false;
                }

                // The exit time counts from when the slot was acquired, not from when the call
                // began.
                int time_to_exit = Environment.TickCount + TimeUnitMilliseconds;

                lock (m_exit_times)
                {
                    m_exit_times.Enqueue(time_to_exit);
                }
            }

            return true;
        }

        public void WaitToProceed(int count)
        {
            this.WaitToProceed(TimeSpan.FromMilliseconds(-1), count);
        }

        // used by And gate to sync
        internal void EnqueueTimeToExit(int tickCount)
        {
            // The semaphore was already taken by AndRateGate's WaitAll, so only the exit time is
            // recorded.
            var time_to_exit = tickCount + TimeUnitMilliseconds;
            lock (m_exit_times)
            {
                m_exit_times.Enqueue(time_to_exit);
            }
        }

        protected virtual void Dispose(bool is_disposing)
        {
            if (!m_is_disposed)
            {
                if (is_disposing)
                {
                    // Under the lock the timer callback releases slots with, so a callback that
                    // is running finishes first and a later one sees m_is_disposed; releasing a
                    // closed semaphore aborts the whole process under Mono.
                    lock (m_exit_times)
                    {
                        m_is_disposed = true;
                        m_exit_timer.Dispose();
                        m_semaphore.Close();
                    }
                }
            }
        }

        private void CheckDisposed()
        {
            if (m_is_disposed)
            {
                throw new ObjectDisposedException("RateGate is already disposed");
            }
        }

        // Callback for the exit timer that exits as many semaphores as necessary to bring the
        // number of remaining occurrences into compliance with the specified rate limit.
        // This will also award any exit times that were marked while the timer was running.
        private void ExitTimerCallback(object state)
        {
            try
            {
                // While there are exit times that are passed due still in the queue,
                // exit the semaphore and dequeue the exit time.
                lock (m_exit_times)
                {
                    if (m_is_disposed)
                    {
                        return;
                    }
                    // One Release per recorded exit time keeps the semaphore count in step with
                    // the queue. The check uses a difference so TickCount rollover is handled.
                    while (m_exit_times.Count > 0)
                    {
                        if (m_exit_times.Peek() - Environment.TickCount > 0)
                        {
                            break;
                        }
                        m_semaphore.Release();
                        m_exit_times.Dequeue();
                    }
                }

                // If there are any exit times, reset the timer to the exit time of the next one.
                // Otherwise, reset the timer to the full time unit.
                int next_exit_time;
                int dueNextExitTime;
                lock (m_exit_times)
                {
                    if (m_exit_times.Count > 0)
                    {
                        next_exit_time = m_exit_times.Peek();
                        // Clamped so Change never gets a negative due time.
                        dueNextExitTime = Math.Max(0, next_exit_time - Environment.TickCount);
                    }
                    else
                    {
                        // With nothing queued, the timer just wakes once per time unit.
                        dueNextExitTime = TimeUnitMilliseconds;
                    }
                }
                m_exit_timer.Change(dueNextExitTime, Timeout.Infinite);
            }
            catch (ObjectDisposedException)
            {
                // The timer can still fire after Dispose has closed the semaphore and timer.
                g_log.Error("RateGate timer fired, but objects were disposed already");
            }
        }
	}
}
