using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using log4net;
using Renlavan.SDK.Common;

namespace Renlavan.SDK.Services.RateLimiter
{
    /// <summary>
    /// The data is sent through a token bucket, which conceptually contains "tokens"
    /// (here represented directly by bytes) and is filled at a continuous rate.
    /// 
    /// Data is not sent as long as the bucket is empty. When data is sent through the channel,
    /// the appropriate amount of bytes are subtracted from the bucket and the data passes through.
    /// The bucket is limited in size, so if there is too much data that does not get through
    /// (and emptying the bucket completely), this data is added in a queue. Once the bucket
    /// is filled again, the data in the queue is forwarded and it too get subtracted data from the bucket.
    /// </summary>
    public class TokenBucket<T>
    {
        /// <summary>
        /// Shared by every TokenBucket of the same T, since static fields of a generic class are
        /// per closed type.
        /// </summary>
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(TokenBucket<T>));
        public const int DEF_QUEUE_SIZE = 512;
        //represents the bucket capacity - the max value bucket_size can have
        private int m_bucket_capacity;
        /// <summary>
        /// Holds items that could not be forwarded at once; it is its own lock object, separate
        /// from m_lock, so a queue check does not need the bucket lock.
        /// </summary>
        private Queue<T> m_overflow_queue;
        private object m_lock = new object();

        private System.Timers.Timer m_timer;
        private DateTime m_last_bucket_fill_time;

        /// <summary>
        /// Returns the token cost of an item; the bucket counts tokens in the same unit the fill
        /// speed uses (bytes per second).
        /// </summary>
        public delegate int ObjToSizeDelegate(T obj);
        public delegate void ForwardDelegate(T obj);

        private int m_bucket_size;
        private int m_queue_size;
        private int m_fill_speed;
        /// <summary>
        /// Bounds how many callers may sit in the overflow queue; it is null when the queue is
        /// unbounded.
        /// </summary>
        private SemaphoreSlim m_semaphore;
        private ObjToSizeDelegate m_size_callback;
        private ForwardDelegate m_forward_callback;

        public TokenBucket(string name, 
                           int bucket_capacity, 
                           int initial_bucket_size, 
                           int bucket_fill_speed, 
                           int queue_size,
                           ObjToSizeDelegate size_callback,
                           ForwardDelegate forward_callback)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            // Checked before capacity so a zero or negative capacity with a larger initial size
            // reports this message first.
            if (initial_bucket_size > bucket_capacity)
            {
                throw new ArgumentOutOfRangeException("bucket_capacity, initial_bucket_size", "initial_bucket_size > bucket_capacity");
            }
            if (bucket_capacity <= 0)
            {
                throw new ArgumentOutOfRangeException("bucket_capacity", "bucket_capacity <= 0");
            }

            g_log.InfoFormat("Creating TokenBucket {0}, capacity {1}, initial size {2}, fill speed {3}, queue size {4}", 
                name, bucket_capacity, initial_bucket_size, bucket_fill_speed, queue_size);

            Name = name;
            m_bucket_capacity = bucket_capacity;
            m_bucket_size = initial_bucket_size;
            // A zero or negative speed is allowed but only logged; with it the timer never adds
            // tokens, and a negative speed drains the bucket each tick.
            if (bucket_fill_speed <= 0)
            {
                g_log.WarnFormat("Strange bucket fill speed: {0} bytes per second", bucket_fill_speed);
            }
            m_fill_speed = bucket_fill_speed;
            m_size_callback = size_callback;
            m_forward_callback = forward_callback;
            m_timer = new System.Timers.Timer();
            m_timer.Elapsed += OnTimerElapsed;
            // The timer only triggers a fill; the amount comes from the real elapsed time, so a
            // late tick still adds the right number of tokens.
            m_timer.Interval = TimeSpan.FromSeconds(1).TotalMilliseconds; //1 second = 1000 ms
            m_timer.AutoReset = true;
            m_queue_size = queue_size;
            if (queue_size > 0)
            {
                m_overflow_queue = new Queue<T>(queue_size + 1);
                // Starts with all slots free, so up to queue_size callers enqueue without
                // blocking.
                m_semaphore = new SemaphoreSlim(queue_size, queue_size);      // initialCount, maxCount
            }
            else if (queue_size == 0)
            {
                // With no queue room the single item still goes into the queue, and its caller
                // then blocks on a semaphore that starts at zero.
                m_overflow_queue = new Queue<T>(1);
                m_semaphore = new SemaphoreSlim(0, 1);                        // initialCount, maxCount
            }
            else //is negative - no queue size limit
            {
                // A negative size means no limit, so nothing ever blocks; DEF_QUEUE_SIZE is only
                // the starting capacity.
                m_semaphore = null;
                m_overflow_queue = new Queue<T>(DEF_QUEUE_SIZE + 1);
            }
        }

        public string Name { get; internal set; }

        public void StartFilling()
        {
            // Reset before starting so the first tick counts only time since this call, not since
            // construction.
            m_last_bucket_fill_time = DateTime.UtcNow;
            if (m_timer.Enabled)
            {
                g_log.Warn("StartFilling was already called, this call will just delay the next filling");
            }
            else
            {
                m_timer.Start();
            }
        }

        /// <summary>
        /// Forwards at once if the bucket holds enough tokens and no item is queued; otherwise
        /// queues the item and may block the caller until a fill releases a slot.
        /// </summary>
        public void Dispatch(T obj)
        {
            if (m_size_callback == null)
            {
                throw new NullReferenceException();
            }

            //try to dispatch without using the queue
            int byte_count = m_size_callback(obj);
            // The size check, the forward and the subtraction share one lock so two callers cannot
            // spend the same tokens.
            lock (m_lock) // this encapsulates thread-safe code
            {
                int bucket_size_before_send = m_bucket_size;
                if (bucket_size_before_send >= byte_count && m_overflow_queue.Count == 0)
                {
                    if (m_forward_callback == null)
                    {
                        throw new NullReferenceException();
                    }
                    // The forward callback runs under the lock, so a slow callback holds up fills
                    // and other dispatches.
                    try
                    {
                        m_forward_callback(obj);
                        m_bucket_size -= byte_count;
                        return;
                    }
                    catch (Exception)
                    {
                        // A failed forward costs no tokens, and the item is dropped silently
                        // rather than queued.
                        m_bucket_size = bucket_size_before_send;
                        return;
                    }
                }
            }

            //check whether we still want to use the queue
            //this must be read atomically, but doesn't need to be in the same lock
            //since other code may update it but it can't overflow into somewhere nasty
            int overflow_queue_count = 0;
            // Reads the count under the queue lock only; the value may be stale by the time it is
            // used below.
            lock (m_overflow_queue)
            {
                overflow_queue_count = m_overflow_queue.Count;
            }
            // With a zero-size queue the first waiting item is enqueued before the blocking Wait,
            // so a fill can forward it and release that caller.
            if (m_queue_size == 0 && overflow_queue_count == 0)
            {
                lock (m_overflow_queue)
                {
                    m_overflow_queue.Enqueue(obj);
                }
                if (m_semaphore != null)
                {
                    m_semaphore.Wait();
                }
            }
            else
            {
                // With a bounded queue the caller waits for a free slot before enqueueing, so at
                // most queue_size items are ever queued.
                if (m_semaphore != null)
                {
                    m_semaphore.Wait();
                }
                lock (m_overflow_queue)
                {
                    m_overflow_queue.Enqueue(obj);
                }
            }
        }

        /// <summary>
        /// Manually fills the bucket some number of bytes (virtually the same as letting the timer fill it),
        /// unless the number would exceed the bucket capacity, in which case the bucket is completely filled. 
        /// 
        /// This must be called within given intervals or the bucket becomes useless. Timer mechanisms not implementable
        /// on all platforms mean that this should always be used instead of timed filling.
        /// </summary>
        /// <param name="obj">The object whose size is the number of bytes that the bucket should be filled with.</param>
        /// <returns>The size of the bucket after filling</returns>
        public int FillBucket(T obj)
        {
            if (m_size_callback == null)
            {
                throw new NullReferenceException();
            }

            // Example: an item with a size of 300 adds 300 tokens, capped at the capacity.
            return FillBucket(m_size_callback(obj));
        }

        /// <summary>
        /// Manually fills the bucket some number of bytes (virtually the same as letting the timer fill it),
        /// unless the number would exceed the bucket capacity, in which case the bucket is completely filled. 
        /// 
        /// This must be called within given intervals or the bucket becomes useless. Timer mechanisms not implementable
        /// on all platforms mean that this should always be used instead of timed filling.
        /// </summary>
        /// <param name="bytes">The number of bytes that the bucket should be filled with.</param>
        /// <returns>The size of the bucket after filling</returns>
        public int FillBucket(int bytes)
        {
            // Holding m_lock here also keeps the timer and Dispatch from changing m_bucket_size
            // during the fill and the dispatch that follows.
            lock (m_lock) //prevents any filling or data forwarding because m_fill_speed is protected here
            {
                // Zero or negative input takes the else branch and lowers the bucket without a
                // floor, so it can go below zero.
                if (bytes > 0)
                {
                    //prevent bucket overflow - cast it to long before assignment or the
                    //"if" could overflow.
                    if (((long)m_bucket_size + bytes) > m_bucket_capacity)
                    {
                        // Example: size 900, capacity 1000, bytes 500 gives 1000, not 1400.
                        m_bucket_size = m_bucket_capacity;
                    }
                    else
                    {
                        m_bucket_size += bytes;
                    }
                }
                else
                {
                    g_log.Warn("TokenBucket was emptied instead of filled in FillBucketByHand. Perhaps that was intended.");
                    m_bucket_size += bytes;
                }
                //check if we can release messages with new bucket size
                TryToDispatch();
                return m_bucket_size;
            }
        }

        /// <summary>
        /// Forwards queued items in order while tokens last; callers already hold m_lock, and
        /// taking it again here is allowed because Monitor locks are re-entrant.
        /// </summary>
        private void TryToDispatch()
        {
            lock (m_lock)
            {
                //BUGFIX #8970: overflow queue needs thread-safety
                T obj;
                while (true)
                {
                    //check we have some messages
                    lock (m_overflow_queue)
                    {
                        // An empty queue ends the loop with nothing to put back.
                        if (m_overflow_queue.Count == 0)
                        {
                            return;
                        }
                    }
                    lock (m_overflow_queue)
                    {
                        // The head is only looked at here; it is taken out when it is forwarded.
                        obj = m_overflow_queue.Peek();
                    }
                    int byte_count = 0;
                    // A missing size callback gives a cost of zero, so the item is forwarded
                    // without using any tokens.
                    if (m_size_callback != null)
                    {
                        byte_count = m_size_callback(obj);
                    }
                    else
                    {
                        g_log.Warn("m_size_callback was null");
                    }
                    int bucket_size_before_send = m_bucket_size;
                    // Not enough tokens: stop, and leave the item at the head.
                    if (bucket_size_before_send < byte_count)
                    {
                        return;
                    }

                    if (m_forward_callback == null)
                    {
                        throw new NullReferenceException();
                    }
                    lock (m_overflow_queue)
                    {
                        m_overflow_queue.Dequeue();
                    }
                    try
                    {
                        m_forward_callback(obj);
                        m_bucket_size -= byte_count;
                        // Each forwarded item frees one queue slot for a caller blocked in
                        // Dispatch.
                        if (m_semaphore != null)
                        {
                            m_semaphore.Release();
                        }
                    }
                    catch (Exception)
                    {
                        // A failed forward keeps its tokens, goes back to the tail, and ends this
                        // pass so the same item is not retried in a loop.
                        m_bucket_size = bucket_size_before_send;
                        //put it at the end of the queue again
                        lock (m_overflow_queue)
                        {
                            m_overflow_queue.Enqueue(obj);
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Method called when the timer bucket filling timer elapses.
        /// </summary>
        /// <param name="sender">System.Timers.Timer</param>
        /// <param name="e">Event details</param>
        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                lock (m_lock)
                {
                    // SignalTime is local time in .NET Framework while m_last_bucket_fill_time is
                    // UTC, so it is converted to UTC first.
                    TimeSpan time_since_last_fill = e.SignalTime.ToUniversalTime() - m_last_bucket_fill_time;
                    m_last_bucket_fill_time = DateTime.UtcNow;
                    // Example: 1.02 s since the last fill at 500 bytes per second gives
                    // Round(510.0) = 510 tokens.
                    int bytes_to_fill = (int)System.Math.Round(time_since_last_fill.TotalSeconds * m_fill_speed);
                    if (m_fill_speed > 0)
                    {
                        //prevent bucket overflow
                        if ((m_bucket_size + bytes_to_fill) > m_bucket_capacity)
                        {
                            m_bucket_size = m_bucket_capacity;
                        }
                        else
                        {
                            m_bucket_size += bytes_to_fill;
                        }
                    }
                    else
                    {
                        g_log.Warn("TokenBucket was emptied instead of filled in OnTimerElapsed. Are you sure fill-speed should be negative?");
                        m_bucket_size += bytes_to_fill;
                    }
                    //check if we can release messages with new bucket size
                    TryToDispatch();
                }
            }
            catch (Exception ex)
            {
                // Caught here because an exception thrown in a System.Timers.Timer handler is not
                // passed to the caller.
                g_log.Error("Unhandled exception caught in TokenBucket.OnTimerElapsed", ex);
            }
        }
    }
}
