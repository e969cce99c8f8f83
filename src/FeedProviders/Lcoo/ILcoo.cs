using System;
using Renlavan.SDK.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
    /// <summary>
    /// The Lcoo feed: pre-match and outright odds, fixtures and results, polled from the feed's queue
    /// while started (<see cref="IStartable.Start"/>, <see cref="IStartable.Stop"/>)
    /// </summary>
    public interface ILcoo : IStartable
    {
        /// <summary>
        /// Occurs for each match of a message (fixture, odds, probabilities, results, goals, cards)
        /// </summary>
        event EventHandler<MatchEventOdds> OnMatchEvent;

        /// <summary>
        /// Occurs for each outright of a message
        /// </summary>
        event EventHandler<OutrightEventOdds> OnOutrightEvent;

        /// <summary>
        /// Occurs for each three-ball event of a message
        /// </summary>
        event EventHandler<ThreeBallEventArgs> OnThreeBallEvent;

        /// <summary>
        /// Occurs when a message is unreadable or invalid (it is skipped)
        /// </summary>
        event EventHandler<FeedErrorEventArgs> OnFeedError;

        /// <summary>
        /// Empties the feed's queue on the server: the messages not yet fetched are dropped
        /// </summary>
        /// <exception cref="System.Net.WebException">The server cannot be reached or answers an error</exception>
        void ClearQueue();
    }
}
