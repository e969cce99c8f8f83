using System.Collections.Generic;

namespace Renlavan.SDK.Common.Interfaces
{
    /// <summary>
    /// Result of handing an entity to the client
    /// </summary>
    public enum DispatchStatus
    {
        FAILED,
        SUCCESSFUL
    }

    /// <summary>
    /// How the message dispatcher works
    /// </summary>
    public enum DispatcherOperationMode
    {
        NORMAL
    }

    /// <summary>
    /// Delegates of the message dispatcher events
    /// </summary>
    public static class MessageDispatcherDelegates
    {
        public delegate void DispatcherHealthStatusDelegate(bool is_healthy);
    }

    /// <summary>
    /// Queues the feeds' entities and hands them to the feed dispatcher of their feed on its own threads
    /// </summary>
    public interface IMessageDispatcher
    {
        /// <summary>
        /// Raised when the health of the dispatcher threads changes
        /// </summary>
        event MessageDispatcherDelegates.DispatcherHealthStatusDelegate OnDispatcherHealthStatusChanged;

        /// <summary>
        /// Gets whether all dispatcher threads are alive
        /// </summary>
        bool HealthStatus { get; }

        /// <summary>
        /// Queues an entity of the given feed
        /// </summary>
        void EnqueueEntity(ProtocolProviderType provider, EntityBase entity);

        /// <summary>
        /// Registers the feed dispatchers entities are handed to
        /// </summary>
        void RegisterFeedDispatchers(IList<IFeedDispatcher> feed_dispatchers);
    }

    /// <summary>
    /// Hands a feed's entities to the client's handlers
    /// </summary>
    public interface IFeedDispatcher
    {
        /// <summary>
        /// Gets the feed this dispatcher serves
        /// </summary>
        ProtocolProviderType ProviderType { get; }

        /// <summary>
        /// Hands one entity to the client
        /// </summary>
        DispatchStatus DispatchEntity(EntityBase entity);
    }

    /// <summary>
    /// Receives the entities the client failed to process
    /// </summary>
    public interface IDeadLetterQueue
    {
        void Enqueue(EntityBase failed_msg);
    }
}
