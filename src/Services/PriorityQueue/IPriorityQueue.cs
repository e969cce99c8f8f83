using System;
using Renlavan.SDK.Common;
using Renlavan.SDK.Services.QueueStats;

namespace Renlavan.SDK.Services.PriorityQueue
{
    /// <summary>
    /// A queue that hands out its higher priority elements first
    /// </summary>
    public interface IPriorityQueue
    {
        int Count { get; }
        string Name { get; set; }
        IQueueTimeStats QueueStats { get; }

        void Clear();
        PriorityQueueElt Dequeue();
        PriorityQueueElt Dequeue(TimeSpan timeout);
        PriorityQueueElt Dequeue(Priority prio);
        PriorityQueueElt Dequeue(Priority prio, TimeSpan timeout);
        void Enqueue(PriorityQueueElt elt);
        PriorityQueueElt Peek();
        PriorityQueueElt Peek(TimeSpan timeout);
    }

    /// <summary>
    /// Delegates of the limited queue events
    /// </summary>
    public static class LimitedPriorityQueueDelegates
    {
        public delegate void QueueLimitDelegate(object sender, Common.Interfaces.QueueLimitEventArgs event_args);
    }

    /// <summary>
    /// A priority queue with a capacity and low and high watermarks
    /// </summary>
    public interface ILimitedPriorityQueue : IPriorityQueue
    {
        /// <summary>
        /// Raised when the queue crosses a watermark
        /// </summary>
        event LimitedPriorityQueueDelegates.QueueLimitDelegate OnLimits;
    }
}
