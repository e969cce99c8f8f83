using System;

namespace Renlavan.SDK.Common.Interfaces
{
    /// <summary>
    /// Which watermark of a queue was crossed
    /// </summary>
    public enum QueueLimitType
    {
        LOW,
        HIGH,
        NORMAL
    }

    /// <summary>
    /// Whether the watermark was reached (going up) or retreated from (going down)
    /// </summary>
    public enum QueueLimitAction
    {
        REACHED,
        RETREATED
    }

    /// <summary>
    /// Tells that a queue crossed one of its watermarks
    /// </summary>
    public class QueueLimitEventArgs : EventArgs
    {
        public QueueLimitEventArgs(string queue_name, QueueLimitType type, QueueLimitAction action, int old_count, int new_count)
        {
            QueueName = queue_name;
            Type = type;
            Action = action;
            OldCount = old_count;
            NewCount = new_count;
        }

        public string QueueName { get; private set; }
        public QueueLimitType Type { get; private set; }
        public QueueLimitAction Action { get; private set; }
        public int OldCount { get; private set; }
        public int NewCount { get; private set; }
    }
}
