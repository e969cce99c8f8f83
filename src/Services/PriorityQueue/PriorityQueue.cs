/*
 * Holds elements in two FIFO queues, one per priority, with a SemaphoreSlim whose count tracks the
 * number of queued items so consumers can wait with a timeout. Enqueue adds under m_lock and then
 * releases one count. Each Dequeue and Peek first takes a count from the semaphore and then works
 * on the lists under m_lock; Peek, and a priority dequeue that finds its list empty, hand that
 * count back. Clear empties the lists and drains the semaphore together so the two stay in step.
 * Inserts and removals are reported to a QueueTimeStats instance started in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.Services.QueueStats;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.Services.PriorityQueue
{
	public class PriorityQueue : IPriorityQueue
	{
		/// <summary>
		/// Priorities 1 and 2 are valid, and priority p is stored in m_queues[p - 1].
		/// </summary>
		private const int NUM_PRIO = 2;

		private static readonly log4net.ILog g_log = CommonLoggerManager.GetLogger(typeof(PriorityQueue));

		protected string m_queue_name;
		protected IQueueTimeStats m_queue_stats;
		protected List<Queue<PriorityQueueElt>> m_queues;
		protected ISdkLogger m_sdk_logger;

		/// <summary>
		/// Counts the items available to consumers; it starts at zero because the queue starts
		/// empty.
		/// </summary>
		protected SemaphoreSlim m_item_sema = new SemaphoreSlim(0, Int32.MaxValue);

		private object m_lock = new object();

		public PriorityQueue(ISdkLogger sdk_logger)
		{
			if (sdk_logger == null)
			{
				throw new ArgumentNullException("sdk_logger");
			}

			m_sdk_logger = sdk_logger;
			m_queues = new List<Queue<PriorityQueueElt>>();
			Queue<PriorityQueueElt> queue;
			for (int i = 0; i < NUM_PRIO; i++)
			{
				queue = new Queue<PriorityQueueElt>();
				m_queues.Add(queue);
			}
			m_queue_stats = new QueueTimeStats(sdk_logger);
			m_queue_stats.IsEnabled = true;
			m_queue_stats.Start();
		}

		public virtual int Count
		{
			get
			{
				// m_lock is a Monitor lock and therefore reentrant, which lets Dequeue read Count
				// while already holding it.
				lock (m_lock)
				{
					int totalCount = 0;
					m_queues.ForEach(q => totalCount += q.Count);
					return totalCount;
				}
			}
		}

		public string Name
		{
			set
			{
				m_queue_name = value;
				m_queue_stats.QueueName = value;
			}
			get
			{
				return m_queue_name;
			}
		}

		public IQueueTimeStats QueueStats
		{
			get
			{
				return m_queue_stats;
			}
		}

		public virtual void Clear()
		{
			lock (m_lock)
			{
				m_queues.ForEach(q => q.Clear());

				// Wait(0) takes one count without blocking and returns false once the count is
				// zero, so the loop discards one count per removed item.
				while (m_item_sema.Wait(0))
				{
				}
			}
		}

		public virtual PriorityQueueElt Dequeue(TimeSpan timeout)
		{
			// A successful wait reserves one item for this caller before the lists are inspected.
			bool signalled = m_item_sema.Wait(CommonUtils.SafeWaitTime(timeout));

			if (!signalled)
			{
				// timeout
				return null;
			}

			lock (m_lock)
			{
				// descending on priority
				for (int prio = NUM_PRIO - 1; prio >= 0; prio--)
				{
					if (m_queues[prio].Count > 0)
					{
						var elt = m_queues[prio].Dequeue();
						m_queue_stats.ItemDequeued(this.Count, DateTime.UtcNow - elt.CreatedOn);
						return elt;
					}
				}
			}
			g_log.Warn("Priority queue out of sync with sema counter");

			return null;
		}

		public virtual PriorityQueueElt Dequeue(Priority prio, TimeSpan timeout)
		{
			// The check runs before waiting, so invalid input never takes a semaphore count.
			if ((int)prio < 1 || (int)prio > NUM_PRIO)
			{
				throw new ArgumentOutOfRangeException("Priority");
			}

			// The count taken here may belong to an item of the other priority, so the finally
			// block hands it back when this priority's list yields nothing.
			bool signalled = m_item_sema.Wait(CommonUtils.SafeWaitTime(timeout));

			if (!signalled)
			{
				// timeout
				return null;
			}

			PriorityQueueElt ret = null;

			try
			{
				lock (m_lock)
				{
					if (m_queues[(int)prio - 1].Count > 0)
					{
						ret = m_queues[(int)prio - 1].Dequeue();
						m_queue_stats.ItemDequeued(this.Count, DateTime.UtcNow - ret.CreatedOn);
						return ret;
					}
					else
					{
						g_log.Warn("Priority queue out of sync with sema counter");
						return null;
					}
				}
			}
			finally
			{
				if (ret == null)
				{
					// free the sema count in case of problems
					m_item_sema.Release();
				}
			}
		}

		public virtual PriorityQueueElt Dequeue()
		{
			return Dequeue(TimeSpan.FromTicks(0));
		}

		public virtual PriorityQueueElt Dequeue(Priority prio)
		{
			return Dequeue(prio, TimeSpan.FromTicks(0));
		}

		public virtual void Enqueue(PriorityQueueElt elt)
		{
			if (elt == null)
			{
				throw new ArgumentNullException("elt");
			}

			if ((int)elt.Priority < 1 || (int)elt.Priority > NUM_PRIO)
			{
				throw new ArgumentOutOfRangeException("Priority");
			}

			lock (m_lock)
			{
				m_queues[(int)elt.Priority - 1].Enqueue(elt);
				// The count is released under the same lock as the insert, so a consumer that
				// obtains it finds the item in a list.
				m_item_sema.Release();
			}
			m_queue_stats.ItemEnqueued(Count);
		}

		public virtual PriorityQueueElt Peek(TimeSpan timeout)
		{
			bool signalled = m_item_sema.Wait(CommonUtils.SafeWaitTime(timeout));

			if (!signalled)
			{
				// timeout
				return null;
			}

			lock (m_lock)
			{
				// Peek leaves the element queued, and the finally block returns the count taken by
				// the wait whether or not an element was found.
				try
				{
					for (int prio = NUM_PRIO - 1; prio >= 0; prio--)
					{
						if (m_queues[prio].Count > 0)
						{
							return m_queues[prio].Peek();
						}
					}
					g_log.Warn("Priority queue out of sync with sema counter");
					return null;
				}
				finally
				{
					// NOTE: we don't dec the item count this is just a Peek
					m_item_sema.Release();
				}
			}
		}

		public virtual PriorityQueueElt Peek()
		{
			return Peek(TimeSpan.FromTicks(0));
		}
	}
}
