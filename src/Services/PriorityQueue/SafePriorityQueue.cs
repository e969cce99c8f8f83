/*
 * Offers the same queue interface as the priority queue but keeps every element in one FIFO list,
 * so priority plays no part in insert or removal order. A SemaphoreSlim counts queued items:
 * Enqueue adds under m_lock and releases one count, Dequeue and Peek wait for a count first, and
 * Peek gives its count back afterward. The timing statistics object is created disabled, with no
 * logger, and these methods do not update it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renlavan.SDK.Services.QueueStats;

namespace Renlavan.SDK.Services.PriorityQueue
{
	public class SafePriorityQueue: IPriorityQueue, ILimitedPriorityQueue
	{
        private static readonly log4net.ILog g_log = Common.CommonLoggerManager.GetLogger(typeof(SafePriorityQueue));
		protected IQueueTimeStats m_queue_stats;
		private Queue<Common.PriorityQueueElt> m_queue;
		protected SemaphoreSlim m_item_sema = new SemaphoreSlim(0, Int32.MaxValue);

		private object m_lock = new object();

		public SafePriorityQueue()
		{
			m_queue = new Queue<Common.PriorityQueueElt>();
			m_queue_stats = new QueueTimeStats(null);
			m_queue_stats.IsEnabled = false;
		}

		public event LimitedPriorityQueueDelegates.QueueLimitDelegate OnLimits;

		/// <summary>
		/// Count of items in the queue.
		/// </summary>
		public virtual int Count
		{
			get
			{
				lock (m_lock)
				{
					return m_queue.Count();
				}
			}
		}

		/// <summary>
		/// Queue name (for diagnostic and info purpose
		/// </summary>
		public string Name
		{ get; set; }

		/// <summary>
		/// Returns queue timing statistics.
		/// </summary>
		public IQueueTimeStats QueueStats
		{
			get { return m_queue_stats; }
		}

		public void Clear()
		{
			lock (m_lock)
			{
				m_queue.Clear();
				// Draining the semaphore to zero alongside the list stops later waits from
				// succeeding on items that were removed.
				while (m_item_sema.Wait(0))
				{
				}
			}
		}

		public Common.PriorityQueueElt Dequeue()
		{
            return Dequeue(TimeSpan.FromTicks(0));
		}

		public Common.PriorityQueueElt Dequeue(TimeSpan timeout)
		{
			bool signalled = m_item_sema.Wait(Common.Utils.CommonUtils.SafeWaitTime(timeout));

			if (!signalled)
			{
				// timeout
				return null;
			}

			lock (m_lock)
			{
				if (m_queue.Count > 0)
				{
					return m_queue.Dequeue();
				}
				else
				{
					g_log.Warn("Dequeue: Safe priority queue out of sync with sema counter");
					return null;
				}
			}
		}

		public Common.PriorityQueueElt Dequeue(Common.Priority prio, TimeSpan timeout)
		{
			// ignore priority
			return Dequeue(timeout);
		}

	    public Common.PriorityQueueElt Dequeue(Common.Priority prio)
		{
			return Dequeue(prio, TimeSpan.FromTicks(0));
		}

		/// <summary>
		/// Any priority value is accepted; only a null element is rejected.
		/// </summary>
		public void Enqueue(Common.PriorityQueueElt obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}

			lock (m_lock)
			{
				m_queue.Enqueue(obj);
				// The count is released inside the lock, after the item is in the list, so a
				// consumer that wins the wait finds it.
				m_item_sema.Release();
			}
		}

		public Common.PriorityQueueElt Peek(TimeSpan timeout)
		{
			bool signalled = m_item_sema.Wait(Common.Utils.CommonUtils.SafeWaitTime(timeout));

			if (!signalled)
			{
				// timeout
				return null;
			}

			// The count taken by the wait is returned in finally, so the peeked item stays
			// available to Dequeue.
			try
			{
				lock (m_lock)
				{
					if (m_queue.Count > 0)
					{
						return m_queue.Peek();
					}
					else
					{
						g_log.Warn("Peek: Safe priority queue out of sync with sema counter");
						return null;
					}
				}
			}
			finally
			{
				// NOTE: we don't dec the item count this is just a Peek
				m_item_sema.Release();
			}
		}

		public Common.PriorityQueueElt Peek()
		{
			return Peek(TimeSpan.FromTicks(0));
		}
	}
}
