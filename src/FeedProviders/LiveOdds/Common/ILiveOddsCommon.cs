using System;
using System.Collections.Generic;
using Renlavan.SDK.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// What every LiveOdds-family feed offers: the client events, the requests and the feed's lifecycle
    /// </summary>
    public interface ILiveOddsCommon
    {
        /// <summary>
        /// Occurs when an alive message is received
        /// </summary>
        event EventHandler<AliveEventArgs> OnAlive;

        /// <summary>
        /// Occurs when betting on an event starts
        /// </summary>
        event EventHandler<BetStartEventArgs> OnBetStart;

        /// <summary>
        /// Occurs when betting on an event stops (also sent by the SDK itself when it cannot trust an event's state)
        /// </summary>
        event EventHandler<BetStopEventArgs> OnBetStop;

        /// <summary>
        /// Occurs when bets are cancelled
        /// </summary>
        event EventHandler<BetCancelEventArgs> OnBetCancel;

        /// <summary>
        /// Occurs when a bet cancellation is undone
        /// </summary>
        event EventHandler<BetCancelUndoEventArgs> OnBetCancelUndo;

        /// <summary>
        /// Occurs when bets are cleared (settled)
        /// </summary>
        event EventHandler<BetClearEventArgs> OnBetClear;

        /// <summary>
        /// Occurs when a bet clearing is rolled back
        /// </summary>
        event EventHandler<BetClearRollbackEventArgs> OnBetClearRollback;

        /// <summary>
        /// Occurs when odds change
        /// </summary>
        event EventHandler<OddsChangeEventArgs> OnOddsChange;

        /// <summary>
        /// Occurs when meta information (e.g. the reply to <see cref="GetEventList"/>) is received
        /// </summary>
        event EventHandler<MetaInfoEventArgs> OnMetaInfo;

        /// <summary>
        /// Occurs when the reply to <see cref="GetEventStatus"/> is complete
        /// </summary>
        event EventHandler<EventDataReceivedEventArgs> OnEventStatus;

        /// <summary>
        /// Occurs when the reply to <see cref="GetEventMessages"/> is complete
        /// </summary>
        event EventHandler<EventDataReceivedEventArgs> OnEventMessages;

        /// <summary>
        /// Occurs when the feed reports an error (disconnection, unparsable message)
        /// </summary>
        event EventHandler<FeedErrorEventArgs> OnFeedError;

        /// <summary>
        /// Occurs when the feed's state is known to be consistent
        /// </summary>
        event EventHandler OnConnectionStable;

        /// <summary>
        /// Occurs when the feed's state can no longer be trusted (e.g. after a disconnection)
        /// </summary>
        event EventHandler OnConnectionUnstable;

        /// <summary>
        /// Gets the languages translations are available in
        /// </summary>
        string[] AvailableTranslations { get; }

        /// <summary>
        /// Gets the feed's provider type
        /// </summary>
        ProtocolProviderType ProviderType { get; }

        /// <summary>
        /// Gets the events currently followed
        /// </summary>
        long[] SubscribedEvents { get; }

        /// <summary>
        /// Starts the feed (connects and logs in)
        /// </summary>
        void Start();

        /// <summary>
        /// Stops the feed (disconnects)
        /// </summary>
        void Stop();

        /// <summary>
        /// Requests the list of events (meta information), answered through <see cref="OnMetaInfo"/>
        /// </summary>
        /// <param name="from">The start of the time window (given together with <paramref name="to"/>, or neither)</param>
        /// <param name="to">The end of the time window</param>
        /// <param name="event_ids">The events to list (null: all)</param>
        /// <param name="include_available">Whether events available for booking are included (null: the server's default)</param>
        /// <returns>The request's number (0: nothing was sent)</returns>
        long GetEventList(DateTime? from, DateTime? to, IEnumerable<long> event_ids = null, bool? include_available = null);

        /// <summary>
        /// Subscribes to events
        /// </summary>
        /// <param name="event_ids">The events' ids</param>
        void Subscribe(IEnumerable<long> event_ids);

        /// <summary>
        /// Unsubscribes from events
        /// </summary>
        /// <param name="event_ids">The events' ids</param>
        void Unsubscribe(IEnumerable<long> event_ids);

        /// <summary>
        /// Books events
        /// </summary>
        /// <param name="event_ids">The events' ids</param>
        void BookEvents(IEnumerable<long> event_ids);

        /// <summary>
        /// Requests an event's current state, answered through <see cref="OnEventStatus"/>
        /// </summary>
        /// <param name="event_id">The event's id</param>
        /// <param name="from">The time the state is asked from (null: the current state)</param>
        /// <returns>The request's number, the key of the reply (0: nothing was sent)</returns>
        long GetEventStatus(long event_id, DateTime? from = null);

        /// <summary>
        /// Requests an event's past messages, answered through <see cref="OnEventMessages"/>
        /// </summary>
        /// <param name="event_id">The event's id</param>
        /// <param name="from">The first message number (null: 1)</param>
        /// <param name="to">The last message number (null: the latest)</param>
        /// <returns>The request's number, the key of the reply (0: nothing was sent)</returns>
        long GetEventMessages(long event_id, long? from = null, long? to = null);
    }
}
