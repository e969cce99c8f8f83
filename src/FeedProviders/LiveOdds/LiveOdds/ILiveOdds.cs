using System;
using System.Collections.Generic;
using Renlavan.SDK.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds
{
    /// <summary>
    /// A LiveOdds feed (LiveOdds, BetPal, LivePlex, SoccerRoulette, Vbl, Vfl, Vto): the common
    /// events and requests plus score and card summaries and bet types
    /// </summary>
    public interface ILiveOdds : ILiveOddsCommon
    {
        /// <summary>
        /// Occurs when a score and card summary is received
        /// </summary>
        event EventHandler<ScoreCardSummaryEventArgs> OnScoreCardSummary;

        /// <summary>
        /// Gets the languages bet type translations are available in
        /// </summary>
        string[] AvailableBetTypeTranslations { get; }

        /// <summary>
        /// Gets the test manager (null unless the feed runs against the test server)
        /// </summary>
        ILiveOddsTestManager TestManager { get; }

        /// <summary>
        /// Gets all known bet types
        /// </summary>
        /// <returns>The bet types</returns>
        BetValue[] GetAllBetTypes();

        /// <summary>
        /// Gets a bet type
        /// </summary>
        /// <param name="key">The bet type's key</param>
        /// <returns>The bet type, or null if it is unknown</returns>
        BetValue GetBetType(BetTypeKey key);

        /// <summary>
        /// Requests an event's score and card summary, answered through <see cref="OnScoreCardSummary"/>
        /// </summary>
        /// <param name="match_id">The event's id</param>
        /// <returns>The request's number (0: nothing was sent)</returns>
        long GetScoreAndCardSummary(long match_id);

        /// <summary>
        /// Registers bet types for events
        /// </summary>
        /// <param name="betTypes">The events and their bet types</param>
        void RegisterBetTypes(IEnumerable<RegisterUnregisterBetType> betTypes);

        /// <summary>
        /// Unregisters bet types for events
        /// </summary>
        /// <param name="betTypes">The events and their bet types</param>
        void UnregisterBetTypes(IEnumerable<RegisterUnregisterBetType> betTypes);
    }
}
