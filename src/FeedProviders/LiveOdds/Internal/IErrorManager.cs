using Renlavan.SDK.Common.Interfaces;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// Watches a LiveOdds feed for lost messages and recovers the affected events
    /// </summary>
    public interface IErrorManager
    {
        /// <summary>
        /// Gets whether the feed's state is known to be consistent
        /// </summary>
        bool IsConnectionStable { get; }

        /// <summary>
        /// Sets the message dispatcher the recovered entities are queued on
        /// </summary>
        /// <param name="message_dispatcher">The message dispatcher</param>
        void RegisterMessageDispatcher(IMessageDispatcher message_dispatcher);

        /// <summary>
        /// Turns the error recovery on
        /// </summary>
        void Enable();

        /// <summary>
        /// Turns the error recovery off
        /// </summary>
        void Disable();
    }
}
