using System;
using System.Collections.Generic;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// The hub of a LiveOdds feed's parts: the feed reports its connection changes, each received
    /// entity (before it is queued) and each dispatched entity here, and the interested parts (error
    /// manager, user request manager, feed dispatcher) subscribe to them
    /// </summary>
    public interface ILiveOddsFeedMonitor
    {
        /// <summary>
        /// Occurs when the feed is connected (login accepted)
        /// </summary>
        event ConnectionProviderDelegates.ConnectionDelegate OnConnected;

        /// <summary>
        /// Occurs when the feed's connection is lost
        /// </summary>
        event ConnectionProviderDelegates.ConnectionDelegate OnDisconnected;

        /// <summary>
        /// Occurs for each received entity before it is queued; a handler may consume it
        /// </summary>
        event LiveOddsFeedStatusDelegates.MessageInterceptorDelegate OnBeforeParsedMessageReceived;

        /// <summary>
        /// Occurs after an entity has been handed to the client
        /// </summary>
        event LiveOddsFeedStatusDelegates.MessageDispatchedInterceptorDelegate OnAfterMessageDispatched;

        /// <summary>
        /// Gets the ids of the events listed in the latest alive message
        /// </summary>
        IEnumerable<long> ActiveEventIds { get; }

        /// <summary>
        /// Reports that the feed is connected
        /// </summary>
        /// <param name="time">The server time of the connection, if known</param>
        void Connected(DateTime? time);

        /// <summary>
        /// Reports that the feed's connection is lost
        /// </summary>
        /// <param name="time">The time of the disconnection, if known</param>
        void Disconnected(DateTime? time);

        /// <summary>
        /// Reports a received entity before it is queued
        /// </summary>
        /// <param name="entity">The entity</param>
        /// <param name="outcome">Tells whether a handler consumed the entity</param>
        void BeforeParsedMessageReceived(OddsEntityBase entity, LiveOddsFeedStatusDelegates.InterceptionOutcome outcome);

        /// <summary>
        /// Reports an entity handed to the client
        /// </summary>
        /// <param name="entity">The entity</param>
        /// <param name="status">The outcome of the handover</param>
        void AfterMessageDispatched(OddsEntityBase entity, DispatchStatus status);
    }
}
