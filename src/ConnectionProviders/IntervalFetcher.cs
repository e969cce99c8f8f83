using System;
using System.Threading;
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.ConnectionProviders
{
    /// <summary>
    /// Fetches a queue's messages at regular intervals while started
    /// </summary>
    public interface IIntervalFetcher : IStartable
    {
        /// <summary>
        /// Raised on the fetching thread with each message fetched (not for an empty queue)
        /// </summary>
        event Action<string> OnDataFetched;

        /// <summary>
        /// Empties the queue
        /// </summary>
        void ClearQueue();
    }

    /// <summary>
    /// An <see cref="IIntervalFetcher"/>: the first fetch follows the start after the initial delay, each
    /// further one follows the end of the one before after the regular delay; a failed fetch is logged
    /// </summary>
    public class IntervalFetcher : IIntervalFetcher
    {
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(IntervalFetcher));

        private readonly object m_lock = new object();
        private readonly IQueueFetcher m_queue_fetcher;
        private readonly TimeSpan m_initial_delay;
        private readonly TimeSpan m_regular_delay;
        private Timer m_timer;

        /// <summary>
        /// Initializes a new instance of the <see cref="IntervalFetcher"/> class
        /// </summary>
        /// <param name="queue_fetcher">Fetches one message</param>
        /// <param name="initial_delay">The wait between the start and the first fetch</param>
        /// <param name="regular_delay">The wait between two fetches</param>
        public IntervalFetcher(IQueueFetcher queue_fetcher, TimeSpan initial_delay, TimeSpan regular_delay)
        {
            if (queue_fetcher == null)
                throw new ArgumentNullException("queue_fetcher");
            m_queue_fetcher = queue_fetcher;
            m_initial_delay = initial_delay;
            m_regular_delay = regular_delay;
        }

        /// <summary>
        /// Raised on the fetching thread with each message fetched (not for an empty queue)
        /// </summary>
        public event Action<string> OnDataFetched;

        /// <summary>
        /// Starts fetching; a repeated call does nothing
        /// </summary>
        public void Start()
        {
            lock (m_lock)
            {
                if (m_timer == null)
                {
                    // this constructor makes the timer its own state, so a callback can tell whether it is still the current one
                    m_timer = new Timer(Fetch);
                    m_timer.Change(CommonUtils.SafeWaitTime(m_initial_delay), Timeout.InfiniteTimeSpan);
                }
            }
        }

        /// <summary>
        /// Stops fetching (a fetch under way still hands on its message)
        /// </summary>
        public void Stop()
        {
            lock (m_lock)
            {
                if (m_timer != null)
                {
                    m_timer.Dispose();
                    m_timer = null;
                }
            }
        }

        /// <summary>
        /// Empties the queue
        /// </summary>
        public void ClearQueue()
        {
            m_queue_fetcher.ClearQueue();
        }

        private void Fetch(object timer)
        {
            try
            {
                var data = m_queue_fetcher.Fetch();
                var handler = OnDataFetched;
                if (!string.IsNullOrEmpty(data) && handler != null)
                {
                    handler(data);
                }
            }
            catch (Exception ex)
            {
                g_log.Error("Fetching the Lcoo queue failed", ex);
            }
            lock (m_lock)
            {
                if (m_timer == timer)
                {
                    m_timer.Change(CommonUtils.SafeWaitTime(m_regular_delay), Timeout.InfiniteTimeSpan);
                }
            }
        }
    }
}
