using System;
using System.Linq;
using System.Threading;
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.PriorityQueue;
using System.Collections.Generic;

namespace Renlavan.SDK.Services.MessageDispatcher
{
    /// <summary>
    /// Encapsulates the logic involved in un-shadowing and dispatching string messages to the client handlers according to SDK configuration
    /// </summary>
    public class SafeMessageDispatcher : IMessageDispatcher, IStartable
    {
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(SafeMessageDispatcher));

        private readonly ISdkConfiguration m_config;

        private Thread m_dispatcher_thread;
        private IList<IFeedDispatcher> m_feed_dispatchers;

        private volatile bool m_is_started;

        private IPriorityQueue m_msg_queue;
        private ManualResetEventSlim m_stop_evt;

        /// <summary>
        /// Initializes a new instance of the <see cref="SafeMessageDispatcher"/> class
        /// </summary>
        /// <param name="config">The SDK configuration block</param>
        /// <param name="msg_queue">The string dispatcher queue</param>
        public SafeMessageDispatcher(ISdkConfiguration config, IPriorityQueue msg_queue)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            if (msg_queue == null)
            {
                throw new ArgumentNullException("msg_queue");
            }

            m_config = config;
            m_msg_queue = msg_queue;

            m_stop_evt = new ManualResetEventSlim(false);

            m_is_started = false;
        }

        private static readonly TimeSpan THREAD_WAIT_TIMEOUT = TimeSpan.FromMilliseconds(1000);
        private static TimeSpan JOIN_WAIT_TIMEOUT = TimeSpan.FromMilliseconds(5000);

        /// <summary>
        /// Occurs when dispatcher health status changes
        /// </summary>
        public event MessageDispatcherDelegates.DispatcherHealthStatusDelegate OnDispatcherHealthStatusChanged;

        /// <summary>
        /// Enqueues the specified string message into the message dispatcher
        /// </summary>
        /// <param name="provider">The provider <see cref="ProtocolProviderType"/> that over the entity was received</param>
        /// <param name="entity">The entity to be enqueued</param>
        public void EnqueueEntity(ProtocolProviderType provider, EntityBase entity)
        {
            if (entity == null)
            {
                // A null entity is silently dropped here, unlike the multi-threaded dispatcher,
                // which throws.
                return;
            }

            m_msg_queue.Enqueue(new PriorityQueueElt(entity.Priority, provider, entity));
        }

        /// <summary>
        /// Gets a value indicating whether the message dispatcher is healthy or not
        /// </summary>
        public bool HealthStatus
        {
            // Always healthy, because no thread ping monitoring exists in this variant.
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the operation mode <see cref="DispatcherOperationMode"/> used by the message dispatcher
        /// </summary>
        public DispatcherOperationMode OperationMode { get { return DispatcherOperationMode.NORMAL; } set { } }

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
        /// Starts the message dispatcher thread
        /// </summary>
        public void Start()
        {
            if (m_is_started) { return; }

            // a thread left running after a failed join must exit before the stop event is reset
            if (m_dispatcher_thread != null && m_dispatcher_thread.IsAlive)
            {
                m_dispatcher_thread.Join();
            }

            m_stop_evt.Reset();

            // start dispatcher thread
            m_dispatcher_thread = new Thread(DispatcherThread);
            m_dispatcher_thread.IsBackground = true;
            m_dispatcher_thread.Priority = ThreadPriority.Normal;
            m_dispatcher_thread.Name = "Dispatcher"; //Beautify the thread naming for later debugging
            m_dispatcher_thread.Start();

            m_is_started = true;
        }

        /// <summary>
        /// Safely stops the message dispatcher thread
        /// </summary>
        public void Stop()
        {
            // The stop event is set before the started check, so a thread left running after a
            // failed join still receives the stop signal.
            m_stop_evt.Set();

            if (!m_is_started) { return; }

            // we wait <JOIN_WAIT_TIMEOUT> for thread to shutdown
            if (!m_dispatcher_thread.Join(JOIN_WAIT_TIMEOUT))
            {
                g_log.Warn("Dispatcher thread join failed");
            }

            m_is_started = false;
        }

        /// <summary>
        /// Dispatcher thread implementation
        /// </summary>
        private void DispatcherThread()
        {
            try
            {
                while (true)
                {
                    if (m_stop_evt.Wait(0))
                    {
                        break;
                    }

                    // The element is dequeued before delivery, so a failed or throwing delivery
                    // loses the message; it is logged only and not dead-lettered.
                    PriorityQueueElt elt = m_msg_queue.Dequeue(THREAD_WAIT_TIMEOUT);
                    if (elt != null)
                    {
                        var entity = elt.Value as EntityBase;
                        if (entity == null)
                        {
                            g_log.Warn("Ignoring non-entity element in dispatcher thread");
                            continue;
                        }

                        // verify that feed dispatcher is registered
                        var feed_dispatcher = m_feed_dispatchers.FirstOrDefault(fd => fd.ProviderType == elt.ProviderType);
                        if (feed_dispatcher == null)
                        {
                            g_log.WarnFormat("Unknown feed dispatcher for provider {0}. Skipping element!", elt.ProviderType);
                            continue;
                        }

                        // signal the appropriate feed dispatcher
                        try
                        {
                            g_log.DebugFormat("Dispatching to client handler");

                            feed_dispatcher.DispatchEntity(entity);

                            g_log.DebugFormat("Successfully processed by client handler");
                        }
                        catch (Exception ex)
                        {
                            g_log.Error("Unhandled client exception in message dispatcher", ex);
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
                g_log.Info("Aborting dispatcher thread");
            }
            catch (ThreadInterruptedException)
            {
                g_log.Info("Interrupting dispatcher thread");
            }
            catch (Exception ex)
            {
                g_log.Error("Unhandled exception in dispatcher thread", ex);
            }
        }
    }
}
