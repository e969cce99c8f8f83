/*
 * Fans incoming entities out to a fixed set of worker threads, each draining its own bounded
 * priority queue and handing entities to the feed dispatcher registered for their provider.
 * EnqueueEntity pins each event id to one queue by round-robin, so all messages of one event are
 * handled in order by a single thread. Every worker shares one rate limiter across all threads,
 * sends failed dispatches to the dead letter queue, and stamps a ping slot on each loop. A
 * periodic timer reads those pings to derive HealthStatus and drops event bindings that have been
 * idle too long. RegisterFeedDispatchers must be called before EnqueueEntity or Start, because the
 * registered list is read without a null check.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Services.RateLimiter;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;
using Renlavan.SDK.Services.PriorityQueue;

namespace Renlavan.SDK.Services.MessageDispatcher
{
    /// <summary>
    /// Encapsulates the logic involved in un-shadowing and dispatching received messages to the client handlers according to SDK configuration
    /// </summary>

    public class MessageDispatcher : IMessageDispatcher, IStartable
    {
        /// <summary>
        /// Records which dispatcher queue an event id is bound to, and when a message for that
        /// event last arrived, so idle bindings can be expired.
        /// </summary>
        internal class MatchDispatcher
        {
            public int DispatcherIdx { get; set; }
            public DateTime LastUpdated { get; set; }
        }

        /// <summary>
        /// Static and shared by all instances, and used for diagnostics separately from the
        /// injected SDK logger.
        /// </summary>
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(MessageDispatcher));
        /// <summary>
        /// Once a binding has gone this long without a message for its event, the health check
        /// removes it, so the dictionary does not keep growing with finished events.
        /// </summary>
        private readonly TimeSpan DISPATCHER_MATCH_BINDING_TIMEOUT = TimeSpan.FromMinutes(60);

        protected ISdkLogger m_sdk_logger;
        private readonly object m_lock = new object();

        private ISdkConfiguration m_config;
        private IDeadLetterQueue m_dead_letter_queue;
        private RateGate m_dispatch_limiter;
        private IList<ILimitedPriorityQueue> m_dispatcher_queues;
        private IList<Thread> m_dispatchers;
        private IList<IFeedDispatcher> m_feed_dispatchers;
        private Mutex m_health_check_mutex;
        private System.Timers.Timer m_health_check_timer;
        /// <summary>
        /// Volatile because Start and Stop may be called from different threads than the one that
        /// last changed it.
        /// </summary>
        private volatile bool m_is_started;
        /// <summary>
        /// Guarded by locking the dictionary itself, since EnqueueEntity callers and the timer
        /// thread both read and change it.
        /// </summary>
        private IDictionary<long, MatchDispatcher> m_match_to_dispatcher;
        /// <summary>
        /// Round-robin cursor for new bindings, always kept in the range 0 to m_num_dispatchers - 1
        /// by the modulo in GetMatchDispatcher.
        /// </summary>
        private int m_next_dispatcher;
        private int m_num_dispatchers;
        /// <summary>
        /// Holds one last-seen UTC time per worker, indexed by dispatcher index, and is guarded by
        /// locking the list itself.
        /// </summary>
        private IList<DateTime> m_pings;
        private ManualResetEventSlim m_stop_evt;

        /// <summary>
        /// Occurs when dispatcher health status changes
        /// </summary>
        public event MessageDispatcherDelegates.DispatcherHealthStatusDelegate OnDispatcherHealthStatusChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageDispatcher"/> class
        /// </summary>
        /// <param name="config">The SDK configuration block</param>
        /// <param name="dead_letter_queue">The dead letter queue that is intended to store messages that are impossible to deliver to the recipient</param>
        /// <param name="sdk_logger">The <see cref="ISdkLogger"/> logger implementation</param>
        /// <param name="dispatcher_queues">A list of dispatcher queues</param>
        public MessageDispatcher(ISdkConfiguration config, IDeadLetterQueue dead_letter_queue, ISdkLogger sdk_logger, IList<ILimitedPriorityQueue> dispatcher_queues)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            if (dead_letter_queue == null)
            {
                throw new ArgumentNullException("dead_letter_queue");
            }

            if (sdk_logger == null)
            {
                throw new ArgumentNullException("sdk_logger");
            }

            // Each worker i reads m_dispatcher_queues[i], so the queue count must match the
            // configured thread count exactly, or the index would go out of range.
            if (dispatcher_queues == null || dispatcher_queues.Count != config.MessageDispatcher.NumDispatchers)
            {
                throw new ArgumentException("dispatcher_queues");
            }

            m_config = config;
            m_dead_letter_queue = dead_letter_queue;
            m_sdk_logger = sdk_logger;
            m_dispatcher_queues = dispatcher_queues;

            m_num_dispatchers = m_config.MessageDispatcher.NumDispatchers;
            m_match_to_dispatcher = new Dictionary<long, MatchDispatcher>();
            m_next_dispatcher = 0;
            m_is_started = false;
            // Starts healthy, so the first health check raises the change event only if a worker
            // has already missed its ping window.
            HealthStatus = true;

            m_stop_evt = new ManualResetEventSlim(false);

            // A single gate shared by all workers, so the configured rate is a total across
            // threads rather than per thread. For example, a setting of 100 lets at most 100
            // dispatches through per one-second window, whatever the number of workers.
            m_dispatch_limiter = new RateGate("DispatchLimiter", m_config.MessageDispatcher.MaxDispatchEventsPerSecond, TimeSpan.FromMilliseconds(1000), 1);

            m_pings = new List<DateTime>(m_num_dispatchers);
            m_dispatchers = new List<Thread>(m_num_dispatchers);
            for (var i = 0; i < m_num_dispatchers; i++)
            {
                // Queue names are 1-based, so they match the Dispatcher thread names built in
                // Start.
                m_dispatcher_queues[i].Name = String.Format("DispatcherQueue{0}", i + 1);
            }

            m_health_check_timer = new System.Timers.Timer();
            m_health_check_timer.AutoReset = true;
            m_health_check_timer.Interval = m_config.MessageDispatcher.HealthCheckInterval.TotalMilliseconds;
            m_health_check_timer.Elapsed += HealthCheckHandler;
            m_health_check_mutex = new Mutex(false);
        }

        /// <summary>
        /// Bounds the queue peek and the rate limiter wait. This keeps each worker looping, and so
        /// pinging and checking the stop event, about once a second even when idle or throttled.
        /// Stop waits twice this long per thread.
        /// </summary>
        private TimeSpan THREAD_WAIT_TIMEOUT = TimeSpan.FromMilliseconds(1000);

        /// <summary>
        /// Enqueues the specified entity into the message dispatcher <see cref="EntityBase "/>
        /// </summary>
        /// <param name="provider">The provider <see cref="ProtocolProviderType"/> that over the entity was received</param>
        /// <param name="entity">The entity to be enqueued</param>
        public void EnqueueEntity(ProtocolProviderType provider, EntityBase entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            // verify that feed dispatchers are registered
            if (!m_feed_dispatchers.Any(fd => fd.ProviderType == provider))
            {
                g_log.WarnFormat("Unknown feed dispatcher for provider {0}. Skipping element!", provider);
                return;
            }

            // depending on the message entity type, enqueue to the appropriate queue
            var elt = new PriorityQueueElt(entity.Priority, provider, entity);

            // Entities without an event id all use key 0, so they share a single binding and are
            // dispatched in order by one thread.
            var match_id = (entity.EventId.HasValue)?entity.EventId.Value:default(long);

            // Reuses the existing binding or creates a new one, so every message of the same event
            // lands in the same queue.
            var dispatcher_idx = GetMatchDispatcher(match_id);
            m_dispatcher_queues[dispatcher_idx].Enqueue(elt);
        }

        /// <summary>
        /// Gets a value indicating whether the message dispatcher is healthy or not
        /// </summary>
        public bool HealthStatus { get; internal set; }

        /// <summary>
        /// Registers message dispatcher to feed dispatchers
        /// </summary>
        /// <param name="feed_dispatchers"> List of <see cref="IFeedDispatcher"/> </param>
        public void RegisterFeedDispatchers(IList<IFeedDispatcher> feed_dispatchers)
        {
            if (feed_dispatchers == null || feed_dispatchers.Count <= 0)
            {
                throw new ArgumentException("feed_dispatchers");
            }

            m_feed_dispatchers = feed_dispatchers;
        }

        /// <summary>
        /// Starts the message dispatcher threads
        /// </summary>
        public void Start()
        {
            // Repeated Start calls are ignored while running. After Stop, Start rebuilds the
            // threads and ping slots from scratch.
            if (m_is_started) { return; }

            g_log.Info("Starting MessageDispatcher");

            lock (m_dispatchers)
            {
                // threads left running after a failed join must exit before the stop event is reset
                foreach (var dispatcher in m_dispatchers)
                {
                    dispatcher.Join();
                }
            }

            // The event is reset only after every old thread has exited. A survivor seeing the
            // cleared event would keep running next to the new thread for its index.
            m_stop_evt.Reset();

            m_pings.Clear();

            lock (m_dispatchers)
            {
                m_dispatchers.Clear();
                for (var i = 0; i < m_num_dispatchers; i++)
                {
                    // Each slot is filled before its thread starts, so Ping never writes past the
                    // end of the list. The health check also starts from a fresh timestamp, not
                    // one from a previous run.
                    m_pings.Add(DateTime.UtcNow);

                    Thread dispatcher = new Thread(DispatcherThread);
                    dispatcher.IsBackground = true;
                    dispatcher.Priority = ThreadPriority.Normal;
                    dispatcher.Name = String.Format("Dispatcher{0}", i + 1); //Beautify the thread naming for later debugging
                    m_dispatchers.Add(dispatcher);
                    // The loop index is passed as the thread argument. A lambda capturing i could
                    // see it change before the thread reads it.
                    dispatcher.Start(i);
                }
            }

            // Timer callbacks run on thread-pool threads and can overlap, which is why
            // HealthCheckHandler guards itself with a mutex.
            m_health_check_timer.Start();
            m_is_started = true;
        }

        /// <summary>
        /// Safely stops the message dispatcher threads
        /// </summary>
        public void Stop()
        {
            g_log.Info("Stopping MessageDispatcher");

            // Stop works before Start as well: the timer is simply not enabled, and the thread
            // list is empty.
            if (m_health_check_timer.Enabled)
            {
                m_health_check_timer.Stop();
            }

            m_stop_evt.Set();
            lock (m_dispatchers)
            {
                foreach (var dispatcher in m_dispatchers)
                {
                    // Each thread gets up to two seconds, so shutdown can take up to 2 s times the
                    // number of threads. A thread still inside a client handler after that keeps
                    // running until Start joins it.
                    dispatcher.Join(THREAD_WAIT_TIMEOUT + THREAD_WAIT_TIMEOUT);
                }
            }
            m_is_started = false;
        }

        /// <summary>
        /// Dispatcher thread implementation
        /// </summary>
        private void DispatcherThread(object obj)
        {
            var dispatcher_idx = (int)obj;

            var queue = m_dispatcher_queues[dispatcher_idx];
            var sw = new Stopwatch();
            try
            {
                while (true)
                {
                    // A zero-timeout wait checks the stop flag without blocking, so shutdown is
                    // noticed at the start of each loop.
                    if (m_stop_evt.Wait(0))
                    {
                        break;
                    }

                    // Called on every iteration, including idle ones. A thread stuck in a client
                    // handler or on a blocked call stops updating its slot, and the health check
                    // turns red.
                    Ping(dispatcher_idx);

                    var should_dequeue = false;

                    // we must peek-dequeue to support bounded queue
                    var elt = queue.Peek(THREAD_WAIT_TIMEOUT);
                    // A null result means the peek timed out with an empty queue, and the loop
                    // simply runs again.
                    if (elt != null)
                    {
                        // Set before any other check so the finally block removes the element on
                        // every path, except where it is cleared again.
                        should_dequeue = true;
                        try
                        {
                            var entity = elt.Value as EntityBase;
                            if (entity == null)
                            {
                                g_log.Warn("Ignoring non-entity element in dispatcher thread");
                                // A continue inside the try still runs the finally, so a
                                // non-entity element is dequeued and dropped rather than peeked
                                // forever.
                                continue;
                            }

                            // verify that feed dispatcher is registered
                            var feed_dispatcher = m_feed_dispatchers.FirstOrDefault(fd => fd.ProviderType == elt.ProviderType);
                            if (feed_dispatcher == null)
                            {
                                g_log.WarnFormat("Unknown feed dispatcher for provider {0}. Element skipped.", elt.ProviderType);
                                // As with non-entities, the element is removed by the finally
                                // block and lost, not retried.
                                continue;
                            }

                            // try to acquire rate-limiting ticket within timeout
                            if (m_dispatch_limiter != null && !m_dispatch_limiter.WaitToProceed(THREAD_WAIT_TIMEOUT, 1))
                            {
                                m_sdk_logger.LogAlert(log4net.Core.Level.Warn, String.Format("Rate limiter blocked message delivery to the end-client: next free time slot in {0} ms", m_dispatch_limiter.Peek().TotalMilliseconds), null);
                                // Clearing the flag leaves the element at the head of the queue.
                                // The next iteration peeks the same element and tries the gate
                                // again, so throttling delays messages but never drops or reorders
                                // them.
                                should_dequeue = false;
                                continue;
                            }

                            // signal the appropriate feed dispatcher
                            DispatchStatus status = DispatchStatus.FAILED;
                            // Status stays FAILED if DispatchEntity throws, so a client exception
                            // also sends the entity to the dead letter queue.
                            try
                            {
                                var eType = entity.GetType().Name;
                                var eId = (entity.EventId!=null)?entity.EventId.ToString():"[null]";
                                g_log.DebugFormat("Dispatching {0}->id:{1} to client handler", eType, eId);

                                // The stopwatch times only the client handler call, not the rate
                                // limiter wait, and feeds the queue's processing statistics.
                                sw.Restart();
                                status = feed_dispatcher.DispatchEntity(entity);
                                sw.Stop();

                                if (should_dequeue) // we measure only peek-dequeued elements - ignore elements re-enqueued into preview queue
                                {
                                    queue.QueueStats.ItemProcessed(sw.Elapsed);
                                }

                                g_log.DebugFormat("{0}->id:{1} successfully processed by client handler", eType, eId);
                            }
                            catch (Exception ex)
                            {
                                m_sdk_logger.LogAlert(log4net.Core.Level.Error, "Unhandled client exception in message dispatcher", ex);
                            }
                            if (status == DispatchStatus.FAILED)
                            {
                                m_sdk_logger.LogDeadLetter(log4net.Core.Level.Info, entity.ToString());
                                g_log.DebugFormat("Moving element into dead letter queue: {0}", entity);
                                // The dead letter enqueue runs on a pool task so a slow or failing
                                // dead letter handler cannot stall this worker. The continuation
                                // runs only when that task faults, and logs its exception.
                                Task.Factory.StartNew(() => m_dead_letter_queue.Enqueue(entity)).ContinueWith(task => 
                                {
                                    m_sdk_logger.LogClientInteraction(log4net.Core.Level.Error, "Client failed to process dead letter queue element", task.Exception);
                                    g_log.Error("Client failed to process dead letter queue element", task.Exception);
                                }, TaskContinuationOptions.OnlyOnFaulted);
                            }
                        }
                        finally
                        {
                            if (elt != null)
                            {
                                if (should_dequeue)
                                {
                                    // The element is removed only after the handler has returned.
                                    // It keeps its place in the bounded queue for the whole
                                    // dispatch and leaves even if dispatch failed, since failures
                                    // go to the dead letter queue instead.
                                    queue.Dequeue(elt.Priority); // successfully peeked element - dequeue permanently
                                }
                            }
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
                g_log.Info("Aborting message dispatcher thread");
            }
            catch (ThreadInterruptedException)
            {
                g_log.Info("Interrupting message dispatcher thread");
            }
            catch (Exception ex)
            {
                // Any exception reaching here ends the thread for good. Its ping slot then ages,
                // and HealthStatus turns false once the ping timeout passes.
                g_log.Error("Unhandled exception in message dispatcher thread", ex);
            }
        }

        private int GetMatchDispatcher(long match_id)
        {
            int dispatcher_idx;
            lock (m_match_to_dispatcher)
            {
                // Each hit refreshes LastUpdated, so an event keeps its binding for as long as its
                // messages arrive within the binding timeout.
                if (m_match_to_dispatcher.ContainsKey(match_id))
                {
                    m_match_to_dispatcher[match_id].LastUpdated = DateTime.UtcNow;
                    dispatcher_idx = m_match_to_dispatcher[match_id].DispatcherIdx;
                }
                else
                {
                    var next_idx = m_next_dispatcher;
                    g_log.InfoFormat("Binding event {0} to dispatcher {1}", match_id, next_idx + 1);

                    m_match_to_dispatcher.Add(match_id, new MatchDispatcher() { DispatcherIdx = next_idx, LastUpdated = DateTime.UtcNow });

                    // With three dispatchers, new events 10, 20, 30 and 40 bind to indexes 0, 1, 2
                    // and 0. A later message for event 20 still returns 1.
                    m_next_dispatcher = (m_next_dispatcher + 1) % m_num_dispatchers;

                    dispatcher_idx = next_idx;
                }
            }

            return dispatcher_idx;
        }

        private void HealthCheckHandler(object sender, ElapsedEventArgs evt)
        {
            // Non-blocking acquire. If the previous timer tick is still running, this tick is
            // skipped instead of queuing behind it.
            if (!m_health_check_mutex.WaitOne(0))
            {
                g_log.Warn("HealthCheckHandler reentered");
                return;
            }

            try
            {
                bool healthy;
                lock (m_pings)
                {
                    // Unhealthy if any single worker's last ping is older than the configured
                    // timeout. For example, with a 10 s timeout, one thread last pinged 12 s ago
                    // turns the whole dispatcher red.
                    healthy = !m_pings.Any(last_ping => (DateTime.UtcNow - last_ping) > m_config.MessageDispatcher.DispatcherThreadPingTimeout);
                }
                if (HealthStatus != healthy)
                {
                    if (healthy)
                    {
                        g_log.Warn("Message dispatcher health status is back to NORMAL");
                    }
                    else
                    {
                        g_log.Warn("Message dispatcher health status turned RED");
                    }
                    // The event fires only on transitions and runs on the timer thread while the
                    // mutex is held. A slow subscriber therefore causes later ticks to be skipped.
                    if (OnDispatcherHealthStatusChanged != null)
                    {
                        OnDispatcherHealthStatusChanged(healthy);
                    }
                }
                HealthStatus = healthy;

                lock (m_match_to_dispatcher)
                {
                    // Keys are collected into a list first, because removing entries while
                    // enumerating the dictionary would throw. A removed event's next message gets
                    // a fresh round-robin slot, possibly on another thread.
                    IList<long> to_remove = m_match_to_dispatcher.Where((kvp, idx) => (DateTime.UtcNow - kvp.Value.LastUpdated) > DISPATCHER_MATCH_BINDING_TIMEOUT)
                                                                .Select(kvp => kvp.Key)
                                                                .ToList();

                    if (to_remove != null && to_remove.Count > 0)
                    {
                        g_log.DebugFormat("Removing {0} stale match dispatcher bindings", to_remove.Count);
                        foreach (var mid in to_remove)
                        {
                            m_match_to_dispatcher.Remove(mid);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                g_log.Error("Unhandled exception caught in MessageDispatcher.HealthCheckHandler", ex);
            }
            finally
            {
                // Released in finally so an exception in the check cannot leave later ticks locked
                // out. The release happens on the same thread that acquired the mutex, as Mutex
                // requires.
                m_health_check_mutex.ReleaseMutex();
            }
        }

        private void Ping(int dispatcher_idx)
        {
            // Locked because the timer thread reads all slots at the same time. Each worker writes
            // only its own index.
            lock (m_pings)
            {
                m_pings[dispatcher_idx] = DateTime.UtcNow;
            }
        }
    }
}
