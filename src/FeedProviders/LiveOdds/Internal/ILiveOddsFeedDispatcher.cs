using System;
using System.Collections.Generic;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// Raises a LiveOdds feed's client events: the entities handed over by the message dispatcher,
    /// the replies to user requests, parse errors and connection changes
    /// </summary>
    public interface ILiveOddsFeedDispatcher
    {
        /// <summary>
        /// Occurs when the feed reports an error (disconnection, unparsable message)
        /// </summary>
        event EventHandler<FeedErrorEventArgs> OnFeedError;

        /// <summary>
        /// Occurs when a meta info message is dispatched
        /// </summary>
        event EventHandler<MetaInfoEventArgs> OnMetaInfo;

        /// <summary>
        /// Occurs when an alive message is dispatched
        /// </summary>
        event EventHandler<AliveEventArgs> OnAlive;

        /// <summary>
        /// Occurs when a bet start is dispatched
        /// </summary>
        event EventHandler<BetStartEventArgs> OnBetStart;

        /// <summary>
        /// Occurs when a bet cancel is dispatched
        /// </summary>
        event EventHandler<BetCancelEventArgs> OnBetCancel;

        /// <summary>
        /// Occurs when a bet cancel undo is dispatched
        /// </summary>
        event EventHandler<BetCancelUndoEventArgs> OnBetCancelUndo;

        /// <summary>
        /// Occurs when the reply to an event status request is complete
        /// </summary>
        event EventHandler<EventDataReceivedEventArgs> OnEventStatus;

        /// <summary>
        /// Occurs when the reply to an event messages request is complete
        /// </summary>
        event EventHandler<EventDataReceivedEventArgs> OnEventMessages;

        /// <summary>
        /// Occurs when a bet stop (received or artificial) is dispatched
        /// </summary>
        event EventHandler<BetStopEventArgs> OnBetStop;

        /// <summary>
        /// Occurs when the feed's state is known to be consistent again
        /// </summary>
        event EventHandler OnConnectionStable;

        /// <summary>
        /// Occurs when the feed's state can no longer be trusted (e.g. after a disconnection)
        /// </summary>
        event EventHandler OnConnectionUnstable;

        /// <summary>
        /// Occurs when a bet clear is dispatched
        /// </summary>
        event EventHandler<BetClearEventArgs> OnBetClear;

        /// <summary>
        /// Occurs when a bet clear rollback is dispatched
        /// </summary>
        event EventHandler<BetClearRollbackEventArgs> OnBetClearRollback;

        /// <summary>
        /// Occurs when an odds change is dispatched
        /// </summary>
        event EventHandler<OddsChangeEventArgs> OnOddsChange;

        /// <summary>
        /// Occurs when a score and card summary is dispatched
        /// </summary>
        event EventHandler<ScoreCardSummaryEventArgs> OnScoreCard;

        /// <summary>
        /// Occurs when a race result is dispatched
        /// </summary>
        event EventHandler<RaceResultEventArgs> OnRaceResult;

        /// <summary>
        /// Occurs after an entity has been handed to the client, with the outcome
        /// </summary>
        event LiveOddsFeedStatusDelegates.MessageDispatchedInterceptorDelegate AfterMessageDispatched;

        /// <summary>
        /// Hands the collected reply to a user request to the client
        /// </summary>
        /// <param name="request">The collected reply</param>
        /// <param name="reply_type">The kind of the reply (null: nothing is handed over)</param>
        /// <param name="key">The request's reply number</param>
        void DispatchUserRequest(UserRequest request, OddsReplyType? reply_type, long key);

        /// <summary>
        /// Reports a message that could not be parsed
        /// </summary>
        /// <param name="identifier">The message's identifier</param>
        /// <param name="message">The message text</param>
        void DispatchParseError(IMessageIdentifier identifier, string message);

        /// <summary>
        /// Handles the feed's connection (login accepted)
        /// </summary>
        /// <param name="time">The server time of the connection, if known</param>
        void ConnectedHandler(DateTime? time);

        /// <summary>
        /// Handles the loss of the feed's connection
        /// </summary>
        /// <param name="time">The time of the disconnection, if known</param>
        void DisconnectedHandler(DateTime? time);
    }

    /// <summary>
    /// A LiveOdds feed dispatcher the error recovery also uses to reach the client directly
    /// (artificial bet stops, connection stability)
    /// </summary>
    public interface IFeedRecoveryDispatcher : ILiveOddsFeedDispatcher, IFeedDispatcher
    {
        /// <summary>
        /// Sends the client an artificial bet stop for an event
        /// </summary>
        /// <param name="virtual_game_id">The virtual game, if any</param>
        /// <param name="event_id">The event's id</param>
        void DispatchArtificialBetStop(long? virtual_game_id, long event_id);

        /// <summary>
        /// Sends the client an artificial bet stop for each of the events
        /// </summary>
        /// <param name="virtual_game_id">The virtual game, if any</param>
        /// <param name="event_ids">The events' ids</param>
        void DispatchArtificialBetStops(long? virtual_game_id, IEnumerable<long> event_ids);

        /// <summary>
        /// Tells the client the feed's state is consistent again
        /// </summary>
        /// <param name="virtual_game_id">The virtual game, if any</param>
        void DispatchConnectionStable(long? virtual_game_id);

        /// <summary>
        /// Tells the client the feed's state can no longer be trusted
        /// </summary>
        /// <param name="virtual_game_id">The virtual game, if any</param>
        void DispatchConnectionUnstable(long? virtual_game_id);
    }
}
