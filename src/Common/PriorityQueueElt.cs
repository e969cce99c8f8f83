using System;

namespace Renlavan.SDK.Common
{
    /// <summary>
    /// An element of a priority queue
    /// </summary>
    public class PriorityQueueElt
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PriorityQueueElt"/> class
        /// </summary>
        /// <param name="priority">The priority of the element</param>
        /// <param name="provider_type">The feed the element comes from</param>
        /// <param name="value">The queued value</param>
        public PriorityQueueElt(Priority priority, ProtocolProviderType provider_type, object value)
        {
            Priority = priority;
            ProviderType = provider_type;
            Value = value;
            CreatedOn = DateTime.UtcNow;
        }

        /// <summary>
        /// Gets the priority of the element
        /// </summary>
        public Priority Priority { get; private set; }

        /// <summary>
        /// Gets the feed the element comes from
        /// </summary>
        public ProtocolProviderType ProviderType { get; private set; }

        /// <summary>
        /// Gets the queued value
        /// </summary>
        public object Value { get; private set; }

        /// <summary>
        /// Gets the UTC time the element was created
        /// </summary>
        public DateTime CreatedOn { get; private set; }
    }
}
