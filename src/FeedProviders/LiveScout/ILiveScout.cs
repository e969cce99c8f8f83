using System;
using System.Collections.Generic;

namespace Renlavan.SDK.FeedProviders.LiveScout
{
    /// <summary>
    /// The LiveScout feed: match lists, booking and the live data of subscribed matches. The events
    /// are raised on the SDK's message dispatcher threads.
    /// </summary>
    public interface ILiveScout
    {
        /// <summary>
        /// Occurs when the connection is opened (the server accepted the login)
        /// </summary>
        event EventHandler<ConnectionChangeEventArgs> OnConnectionOpened;

        /// <summary>
        /// Occurs when the connection is closed (the feed reconnects on its own until stopped)
        /// </summary>
        event EventHandler<ConnectionChangeEventArgs> OnConnectionClosed;

        /// <summary>
        /// Occurs when the match list asked for with <see cref="GetMatchList"/> arrives
        /// </summary>
        event EventHandler<MatchListEventArgs> OnMatchList;

        /// <summary>
        /// Occurs when the server adds matches to or changes matches in the match list on its own
        /// </summary>
        event EventHandler<MatchListEventArgs> OnMatchListUpdate;

        /// <summary>
        /// Occurs when a subscribed match changes (the first update after a subscription holds the whole match)
        /// </summary>
        event EventHandler<MatchUpdateEventArgs> OnMatchUpdate;

        /// <summary>
        /// Occurs when the server answers a booking (<see cref="BookEvents"/>)
        /// </summary>
        event EventHandler<MatchBookingReplyEventArgs> OnMatchBookingReply;

        /// <summary>
        /// Occurs when the server stops sending a match (e.g. after <see cref="Unsubscribe"/>)
        /// </summary>
        event EventHandler<MatchStopEventArgs> OnMatchStop;

        /// <summary>
        /// Occurs when the scout sends information about a match
        /// </summary>
        event EventHandler<ScoutInfoEventArgs> OnScoutInfo;

        /// <summary>
        /// Occurs when the line-ups of a match arrive
        /// </summary>
        event EventHandler<LineupsEventArgs> OnLineups;

        /// <summary>
        /// Occurs when data about a match arrives outside its match updates
        /// </summary>
        event EventHandler<MatchDataEventArgs> OnMatchData;

        /// <summary>
        /// Gets the matches subscribed to (subscribed again after each reconnect; a stopped or expired match is dropped)
        /// </summary>
        long[] SubscribedEvents { get; }

        /// <summary>
        /// Starts the feed (connects and logs in)
        /// </summary>
        void Start();

        /// <summary>
        /// Stops the feed (logs out and disconnects)
        /// </summary>
        void Stop();

        /// <summary>
        /// Asks for the matches starting in a window, answered through <see cref="OnMatchList"/>
        /// </summary>
        /// <param name="from">The start of the window</param>
        /// <param name="to">The end of the window (at most MaxMatchListInterval after <paramref name="from"/>)</param>
        void GetMatchList(DateTime from, DateTime to);

        /// <summary>
        /// Books matches, each answered through <see cref="OnMatchBookingReply"/>
        /// </summary>
        /// <param name="event_ids">The matches' ids</param>
        void BookEvents(IEnumerable<long> event_ids);

        /// <summary>
        /// Subscribes to matches: their updates, line-ups, scout infos and match data follow
        /// </summary>
        /// <param name="event_ids">The matches' ids</param>
        void Subscribe(IEnumerable<long> event_ids);

        /// <summary>
        /// Unsubscribes from matches, each answered through <see cref="OnMatchStop"/>
        /// </summary>
        /// <param name="event_ids">The matches' ids</param>
        void Unsubscribe(IEnumerable<long> event_ids);
    }
}
