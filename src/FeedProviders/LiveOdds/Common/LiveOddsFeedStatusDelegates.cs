using Renlavan.SDK.Common.Interfaces;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Delegates and types by which parts of a LiveOdds feed watch the messages before and after they are dispatched
    /// </summary>
    public static class LiveOddsFeedStatusDelegates
    {
        /// <summary>
        /// Called for a parsed message before it is dispatched; setting the outcome to
        /// <see cref="InterceptionOutcomeStatus.CONSUMED"/> keeps it from being dispatched
        /// </summary>
        /// <param name="entity">The entity built from the message</param>
        /// <param name="outcome">The outcome, shared by all interceptors of the message</param>
        public delegate void MessageInterceptorDelegate(OddsEntityBase entity, InterceptionOutcome outcome);

        /// <summary>
        /// Called after a message was dispatched to the client
        /// </summary>
        /// <param name="entity">The dispatched entity</param>
        /// <param name="status">Whether the dispatch succeeded</param>
        public delegate void MessageDispatchedInterceptorDelegate(OddsEntityBase entity, DispatchStatus status);

        /// <summary>
        /// What becomes of an intercepted message
        /// </summary>
        public enum InterceptionOutcomeStatus
        {
            /// <summary>
            /// The message goes on (to the next interceptor, then to dispatch); a new outcome starts so
            /// </summary>
            CONTINUE,

            /// <summary>
            /// An interceptor took the message; it is not dispatched
            /// </summary>
            CONSUMED
        }

        /// <summary>
        /// The outcome of intercepting one message, shared by all its interceptors
        /// </summary>
        public class InterceptionOutcome
        {
            /// <summary>
            /// Gets or sets what becomes of the message
            /// </summary>
            public InterceptionOutcomeStatus Outcome { get; set; }
        }
    }
}
