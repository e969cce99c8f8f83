/*
 * Wraps the two-level priority queue with a hard capacity and a low/high watermark state that is
 * reported through OnLimits. Enqueue drops items once the size reaches QueueMaxCapacity and raises
 * REACHED events as the size crosses a watermark upward. Each Dequeue overload that returns an
 * element then calls CheckDequeueLimits, which raises RETREATED events as the size falls back. The
 * two flags record which watermark was last reported, so each crossing is signalled once rather
 * than on every item, and Clear resets them. m_limits_lock serializes the capacity check with the
 * insert, and serializes flag updates between producers and consumers.
 */
using System;
using Renlavan.SDK.Common;
using Renlavan.SDK.Services.PriorityQueue;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.Services.PriorityQueue
{
	public class LimitedPriorityQueue: PriorityQueue, ILimitedPriorityQueue
	{
		protected ISdkConfiguration m_config;
		/// <summary>
		/// Set when HIGH has been reported. Cleared by CheckDequeueLimits once a dequeue brings the
		/// prior size to the high watermark or below, or by Clear.
		/// </summary>
		protected bool m_high_limit_reached;
		/// <summary>
		/// Set when LOW has been reported. Cleared only when a dequeue brings the prior size to the
		/// low watermark or below, or by Clear.
		/// </summary>
		protected bool m_low_limit_reached;
		private readonly object m_limits_lock = new object();

		private static readonly log4net.ILog g_log = Common.CommonLoggerManager.GetLogger(typeof(LimitedPriorityQueue));

		public LimitedPriorityQueue(ISdkLogger sdk_logger, ISdkConfiguration config) : base(sdk_logger)
		{
			if (sdk_logger == null)
			{
				throw new ArgumentNullException("sdk_logger");
			}

			if (config == null)
			{
				throw new ArgumentNullException("config");
			}

			m_config = config;

			// The configuration must satisfy 0 <= low <= high <= max capacity, or construction
			// throws; for example, low 50 with high 20 is rejected.
			if (m_config.Common.QueueLowWatermark < 0)
			{
				throw new ArgumentOutOfRangeException("QueueLowWatermark < 0");
			}

			if (m_config.Common.QueueLowWatermark > m_config.Common.QueueHighWatermark)
			{
				throw new ArgumentOutOfRangeException("QueueLowWatermark > QueueHighWatermark");
			}

			if (m_config.Common.QueueHighWatermark > m_config.Common.QueueMaxCapacity)
			{
				throw new ArgumentOutOfRangeException("QueueHighWatermark > QueueMaxCapacity");
			}

			g_log.InfoFormat("Limited prio queue {0} initialized with: low {1}, high {2}, capacity {3}", Name, m_config.Common.QueueLowWatermark, m_config.Common.QueueHighWatermark, m_config.Common.QueueMaxCapacity);
		}

		public event LimitedPriorityQueueDelegates.QueueLimitDelegate OnLimits;

		public override void Clear()
		{
			// A return to NORMAL is reported only if a watermark was active, and it carries the
			// size before the items are removed.
			if (m_low_limit_reached || m_high_limit_reached)
			{
				m_sdk_logger.LogAlert(log4net.Core.Level.Warn, string.Format("Msg queue {0} back to normal level after clear op", Name), null);
				if (OnLimits != null)
				{
					OnLimits(this, new Common.Interfaces.QueueLimitEventArgs(Name, Common.Interfaces.QueueLimitType.NORMAL, Common.Interfaces.QueueLimitAction.RETREATED, this.Count, 0));
				}
			}

			m_low_limit_reached = false;
			m_high_limit_reached = false;
			base.Clear();
		}

		/// <summary>
		/// The zero-timeout overloads route through the timed overrides below, so a non-blocking
		/// dequeue still updates the watermark state.
		/// </summary>
		public override PriorityQueueElt Dequeue()
		{
			return Dequeue(TimeSpan.Zero);
		}

		public override PriorityQueueElt Dequeue(Priority prio)
		{
			return Dequeue(prio, TimeSpan.Zero);
		}

		public override PriorityQueueElt Dequeue(TimeSpan timeout)
		{
			PriorityQueueElt elt = base.Dequeue(timeout);

			// A null result means nothing was taken and the size did not change, so the limits are
			// not rechecked.
			if (elt != null)
			{
				CheckDequeueLimits();
			}
			return elt;
		}

		public override PriorityQueueElt Dequeue(Priority prio, TimeSpan timeout)
		{
			PriorityQueueElt elt = base.Dequeue(prio, timeout);

			if (elt != null)
			{
				CheckDequeueLimits();
			}
			return elt;
		}

		public override void Enqueue(PriorityQueueElt elt)
		{
			lock (m_limits_lock)
			{
				int count = this.Count;
				// When the queue is full, the item is discarded and counted as dropped on the
				// stats without an exception, so the caller sees no failure.
				if (count >= m_config.Common.QueueMaxCapacity)
				{
					m_sdk_logger.LogAlert(log4net.Core.Level.Warn, string.Format("Max queue capacity reached ({0}, {1}) - item ignored", Name, m_config.Common.QueueMaxCapacity), null);
					m_queue_stats.ItemDropped();
					return;
				}

				// Watermarks are compared against count + 1, the size once this item is in. Example:
				// with high 100 and count 99, 100 >= 100 raises HIGH.
				// High takes precedence. A queue that reaches high without having reached low sets
				// only the high flag.
				if (count + 1 >= m_config.Common.QueueHighWatermark)
				{
					if (!m_high_limit_reached)
					{
						m_high_limit_reached = true;
						if (OnLimits != null)
						{
							m_sdk_logger.LogAlert(log4net.Core.Level.Warn, string.Format("Msg queue {0} going over the HIGH watermark at {1} items", Name, count), null);
							OnLimits(this, new Common.Interfaces.QueueLimitEventArgs(Name, Common.Interfaces.QueueLimitType.HIGH, Common.Interfaces.QueueLimitAction.REACHED, Count, count + 1));
						}
					}
				}
				else if (count + 1 >= m_config.Common.QueueLowWatermark && !m_low_limit_reached)
				{
					// This branch is reached only while below the high watermark; the flag check
					// keeps LOW from firing again as the size keeps growing toward high.
					m_low_limit_reached = true;
					if (OnLimits != null)
					{
						m_sdk_logger.LogAlert(log4net.Core.Level.Warn, string.Format("Msg queue {0} going over the LOW watermark at {1} items", Name, count), null);
						OnLimits(this, new Common.Interfaces.QueueLimitEventArgs(Name, Common.Interfaces.QueueLimitType.LOW, Common.Interfaces.QueueLimitAction.REACHED, Count, count + 1));
					}
				}

				// The base insert runs inside m_limits_lock, so no other producer can enqueue
				// between the capacity check and the insert.
				base.Enqueue(elt);
			}
		}

		/// <summary>
		/// This runs after a successful dequeue, so Count is the new size and count + 1 is the size
		/// before it; a watermark counts as crossed downward when that prior size is at or below
		/// it. Example with low 10 and high 100 while HIGH is set: a dequeue leaving 9 gives 10
		/// &lt;= 10, reports NORMAL and clears both flags; one leaving 80 gives 81 &lt;= 100,
		/// reports LOW and clears only the high flag.
		/// </summary>
		private void CheckDequeueLimits()
		{
			lock (m_limits_lock)
			{
				int count = this.Count;

				if (m_high_limit_reached)
				{
					if (count + 1 <= m_config.Common.QueueLowWatermark)
					{
						m_sdk_logger.LogAlert(log4net.Core.Level.Warn, string.Format("Msg queue {0} dropped below LOW watermark at {1} items", Name, count), null);
						if (OnLimits != null)
						{
							OnLimits(this, new Common.Interfaces.QueueLimitEventArgs(Name, Common.Interfaces.QueueLimitType.NORMAL, Common.Interfaces.QueueLimitAction.RETREATED, count + 1, count));
						}

						m_high_limit_reached = false;
						m_low_limit_reached = false;
					}
					else if (count + 1 <= m_config.Common.QueueHighWatermark)
					{
						m_sdk_logger.LogAlert(log4net.Core.Level.Warn, string.Format("Msg queue {0} dropped below HIGH watermark at {1} items", Name, count), null);
						if (OnLimits != null)
						{
							OnLimits(this, new Common.Interfaces.QueueLimitEventArgs(Name, Common.Interfaces.QueueLimitType.LOW, Common.Interfaces.QueueLimitAction.RETREATED, count + 1, count));
						}

						// Only the high flag is cleared, since the prior size is still above the
						// low watermark.
						m_high_limit_reached = false;
					}
				}
				else if (m_low_limit_reached)
				{
					if (count + 1 <= m_config.Common.QueueLowWatermark)
					{
						m_sdk_logger.LogAlert(log4net.Core.Level.Warn, string.Format("Msg queue {0} dropped below LOW watermark at {1} items", Name, count), null);
						if (OnLimits != null)
						{
							OnLimits(this, new Common.Interfaces.QueueLimitEventArgs(Name, Common.Interfaces.QueueLimitType.NORMAL, Common.Interfaces.QueueLimitAction.RETREATED, count + 1, count));
						}

						m_high_limit_reached = false;
						m_low_limit_reached = false;
					}
				}
			}
		}
	}
}
