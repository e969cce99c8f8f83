/*
 * Thread-safe counters of one queue's traffic: the queue reports each enqueue, dequeue, processed
 * item and drop, and the counters grow only while IsEnabled is true. Start zeroes them. A dequeue
 * that reports a count of 0 writes the ToString summary to the alert log when Debug is enabled
 * there.
 */
using System;
using System.Threading;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.Services.QueueStats
{
    /// <summary>
    /// Counts a queue's traffic and the time its elements wait and take to process
    /// </summary>
    public interface IQueueTimeStats
    {
        bool IsEnabled { get; set; }
        string QueueName { get; set; }

        void Start();
        void ItemEnqueued(int count);
        void ItemDequeued(int count, TimeSpan waited);
        void ItemProcessed(TimeSpan took);
        void ItemDropped();
    }

    /// <summary>
    /// Counts a queue's traffic; when the queue is emptied after traffic, logs the counts to the alert log at Debug
    /// </summary>
    public class QueueTimeStats : IQueueTimeStats
    {
        private readonly ISdkLogger m_sdk_logger;
        private long m_enqueued;
        private long m_dequeued;
        private long m_processed;
        private long m_dropped;
        /// <summary>
        /// Longest wait since Start, in ticks, held as a long so that Interlocked can update it.
        /// </summary>
        private long m_max_wait_ticks;

        /// <summary>
        /// Initializes a new instance of the <see cref="QueueTimeStats"/> class
        /// </summary>
        /// <param name="sdk_logger">The logger of the counts, or null</param>
        public QueueTimeStats(ISdkLogger sdk_logger)
        {
            m_sdk_logger = sdk_logger;
        }

        public bool IsEnabled { get; set; }
        public string QueueName { get; set; }
        /// <summary>
        /// Interlocked.Read returns a whole 64-bit value even in a 32-bit process, where a plain
        /// read can tear.
        /// </summary>
        public long Enqueued { get { return Interlocked.Read(ref m_enqueued); } }
        public long Dequeued { get { return Interlocked.Read(ref m_dequeued); } }
        public long Processed { get { return Interlocked.Read(ref m_processed); } }
        public long Dropped { get { return Interlocked.Read(ref m_dropped); } }
        public TimeSpan MaxWait { get { return TimeSpan.FromTicks(Interlocked.Read(ref m_max_wait_ticks)); } }

        public void Start()
        {
            Interlocked.Exchange(ref m_enqueued, 0);
            Interlocked.Exchange(ref m_dequeued, 0);
            Interlocked.Exchange(ref m_processed, 0);
            Interlocked.Exchange(ref m_dropped, 0);
            Interlocked.Exchange(ref m_max_wait_ticks, 0);
        }

        public void ItemEnqueued(int count)
        {
            if (IsEnabled)
            {
                Interlocked.Increment(ref m_enqueued);
            }
        }

        public void ItemDequeued(int count, TimeSpan waited)
        {
            if (!IsEnabled)
            {
                return;
            }
            Interlocked.Increment(ref m_dequeued);
            long max;
            // Lock-free maximum: the loop continues while waited exceeds the current max and the
            // swap fails. Example: max is 50, waited is 80, and another thread stores 90 first;
            // the swap fails, the re-read gives 90, 80 > 90 is false, so 90 stays.
            while (waited.Ticks > (max = Interlocked.Read(ref m_max_wait_ticks)) && Interlocked.CompareExchange(ref m_max_wait_ticks, waited.Ticks, max) != max)
            {
            }
            // The Debug check avoids formatting the summary when the line would be discarded.
            if (count == 0 && m_sdk_logger != null && m_sdk_logger.IsDebugEnabled(SdkLogAppenderType.ALERT))
            {
                m_sdk_logger.LogAlert(log4net.Core.Level.Debug, ToString());
            }
        }

        public void ItemProcessed(TimeSpan took)
        {
            if (IsEnabled)
            {
                Interlocked.Increment(ref m_processed);
            }
        }

        public void ItemDropped()
        {
            if (IsEnabled)
            {
                Interlocked.Increment(ref m_dropped);
            }
        }

        public override string ToString()
        {
            // Each counter is read separately, so the line is not a single snapshot; for example,
            // "Queue Q: enqueued 10, dequeued 10, processed 9, dropped 0, max wait
            // 00:00:00.0500000".
            return string.Format("Queue {0}: enqueued {1}, dequeued {2}, processed {3}, dropped {4}, max wait {5}", QueueName, Enqueued, Dequeued, Processed, Dropped, MaxWait);
        }
    }
}
