/*
 * Combines several RateGate instances into one gate that admits a caller only when every one of
 * them has a free slot. WaitToProceed takes a slot from all the gates' semaphores at once through
 * WaitHandle.WaitAll. It then stamps each gate with an exit time based on one shared tick count,
 * so each gate's own timer frees its slot after that gate's time unit. Peek reports the longest
 * wait among the gates. Dispose disposes every combined gate, so the gates belong to this object
 * once they are passed in.
 */
using System;
using System.Threading;
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.Services.RateLimiter
{
	public class AndRateGate : IRateGate, IDisposable
	{
        private static readonly log4net.ILog g_log = CommonLoggerManager.GetLogger(typeof(AndRateGate));
        private readonly object m_lock_obj = new object();
        private ManualResetEventSlim handle;
        private bool m_is_disposed;
        private RateGate[] m_rategates;
        private Semaphore[] m_semaphores;

        public AndRateGate(string name, params RateGate[] rate_gates)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (rate_gates == null || rate_gates.Length == 0)
            {
                throw new ArgumentException("rate_gates");
            }

            g_log.InfoFormat("Creating AndRateGate {0} combined from {1} rate gates", name, rate_gates.Length);

            handle = new ManualResetEventSlim(false);
            m_rategates = rate_gates;
            // Slots are taken from these semaphores directly rather than through each gate's
            // WaitToProceed, so per-gate granularity does not apply here.
            m_semaphores = new Semaphore[rate_gates.Length];

            this.Name = name;
            for (int i = 0; i < rate_gates.Length; i++)
            {
                m_semaphores[i] = rate_gates[i].m_semaphore;
            }
        }

        public string Name { get; private set; }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public TimeSpan Peek()
        {
            // The combined wait is the longest individual wait, since every gate must have room.
            // MinValue is the start value so that any gate's result replaces it; the branch below
            // returns zero instead of a negative span.
            var res = TimeSpan.MinValue;
            lock (m_lock_obj)
            {
                foreach (var tmp in m_rategates)
                {
                    var tmp_res = tmp.Peek();
                    if (tmp_res > res)
                    {
                        res = tmp_res;
                    }
                }
            }
            if (res == TimeSpan.MinValue)
            {
                g_log.Error("Peek still had TimeSpan.MinValue");
                return TimeSpan.Zero;
            }
            return res;
        }

        public bool WaitToProceed(TimeSpan timeout, int count)
        {
            if (count == 0)
            {
                return true;
            }

            // Only single-slot waits are supported, because WaitAll takes exactly one count from
            // each semaphore.
            if (count != 1)
            {
                throw new NotImplementedException("AndRateGate does not support multi wait");
            }

            CheckDisposed();

            var apartment = Thread.CurrentThread.GetApartmentState();
            // WaitAll over several handles is not supported on an STA thread, so this path waits
            // on the first gate alone and does not consult the others.
            if (apartment != ApartmentState.MTA)
            {
                g_log.WarnFormat("Thread ApartmentState is {0}, WaitAll will not work", apartment);
                return m_rategates[0].WaitToProceed(CommonUtils.SafeWaitTime(timeout), count);
            }

            var res = WaitHandle.WaitAll(m_semaphores, CommonUtils.SafeWaitTime(timeout));
            if (res)
            {
                // logic as in http://stackoverflow.com/questions/12048151/waitall-on-semaphores-wait-or-waitone-or-both-no-boolean-returned/12054231#12054231
                var tick_count = Environment.TickCount;
                // Every gate gets an exit time from the same tick count, each adding its own
                // TimeUnitMilliseconds; with time units of 1000 ms and 60000 ms, a pass at tick T
                // frees the slots at T + 1000 and T + 60000.
                lock (m_lock_obj)
                {
                    foreach (var tmp in m_rategates)
                    {
                        tmp.EnqueueTimeToExit(tick_count);
                    }
                }
            }

            return res;
        }

        public void WaitToProceed(int count)
        {
            this.WaitToProceed(TimeSpan.FromMilliseconds(-1), count);
        }

        protected virtual void Dispose(bool is_disposing)
        {
            if (!this.m_is_disposed)
            {
                // Only explicit disposal disposes the combined gates and sets m_is_disposed, after
                // which WaitToProceed throws.
                if (is_disposing)
                {
                    foreach (var tmp in m_rategates)
                    {
                        tmp.Dispose();
                    }
                    this.m_is_disposed = true;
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
	}
}
