using System;
using System.Collections.Generic;
using System.Linq;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// Estimates the server's current time as local UTC time plus the mean offset of the latest
    /// server time samples; samples older than the maximum age are dropped
    /// </summary>
    public class TimeKeeper : ITimeKeeper
    {
        private readonly object m_lock = new object();

        private readonly int m_max_samples;

        private readonly TimeSpan m_max_age;

        /// <summary>
        /// Each sample: the local UTC time it was taken and the server time minus that local time
        /// </summary>
        private readonly Queue<KeyValuePair<DateTime, TimeSpan>> m_samples = new Queue<KeyValuePair<DateTime, TimeSpan>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeKeeper"/> class
        /// </summary>
        /// <param name="max_samples">The number of latest samples the estimate is made from (at least 1 is kept)</param>
        /// <param name="max_age">The age after which a sample no longer counts</param>
        public TimeKeeper(int max_samples, TimeSpan max_age)
        {
            m_max_samples = Math.Max(1, max_samples);
            m_max_age = max_age;
        }

        /// <summary>
        /// Gets the estimated current server time (UTC), or null when no sample is younger than the maximum age
        /// </summary>
        public DateTime? ServerTime
        {
            get
            {
                var now = DateTime.UtcNow;
                lock (m_lock)
                {
                    while (m_samples.Count > 0 && now - m_samples.Peek().Key > m_max_age)
                    {
                        m_samples.Dequeue();
                    }
                    if (m_samples.Count == 0)
                    {
                        return null;
                    }
                    var mean_offset_ticks = (long)m_samples.Average(sample => (double)sample.Value.Ticks);
                    return new DateTime(now.Ticks + mean_offset_ticks, DateTimeKind.Utc);
                }
            }
        }

        /// <summary>
        /// Records a server time just received
        /// </summary>
        /// <param name="server_time">The server time (a local time is converted to UTC)</param>
        public void NewTime(DateTime server_time)
        {
            var now = DateTime.UtcNow;
            var server_utc = server_time.Kind == DateTimeKind.Local ? server_time.ToUniversalTime() : server_time;
            lock (m_lock)
            {
                m_samples.Enqueue(new KeyValuePair<DateTime, TimeSpan>(now, new TimeSpan(server_utc.Ticks - now.Ticks)));
                while (m_samples.Count > m_max_samples)
                {
                    m_samples.Dequeue();
                }
            }
        }
    }
}
