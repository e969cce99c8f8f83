namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Status (kind) of a LiveOdds message; the members map by name from the wire status (DalvemexLiveOddsStatus)
    /// </summary>
    public enum OddsStatus
    {
        /// <summary>
        /// Lists the events currently in the feed
        /// </summary>
        ALIVE,

        /// <summary>
        /// Betting on an event may start
        /// </summary>
        BETSTART,

        /// <summary>
        /// Betting on an event must stop
        /// </summary>
        BETSTOP,

        /// <summary>
        /// Odds of an event changed
        /// </summary>
        CHANGE,

        /// <summary>
        /// Odds of an event changed in a way that does not affect betting
        /// </summary>
        IRRELEVANTCHANGE,

        /// <summary>
        /// Bets on an event are cancelled
        /// </summary>
        CANCELBET,

        /// <summary>
        /// A bet cancellation is undone
        /// </summary>
        UNDOCANCELBET,

        /// <summary>
        /// Bets on an event are settled
        /// </summary>
        CLEARBET,

        /// <summary>
        /// A bet settlement is rolled back
        /// </summary>
        ROLLBACK,

        /// <summary>
        /// Score summary of an event
        /// </summary>
        SCORE,

        /// <summary>
        /// Card summary of an event
        /// </summary>
        CARDS,

        /// <summary>
        /// Meta data of events
        /// </summary>
        META,

        /// <summary>
        /// Start of the reply to a request
        /// </summary>
        REPLYSTART,

        /// <summary>
        /// End of the reply to a request
        /// </summary>
        REPLYEND,

        /// <summary>
        /// Error message of the server
        /// </summary>
        ERROR,

        /// <summary>
        /// Login accepted
        /// </summary>
        LOGINOK,

        /// <summary>
        /// Login refused
        /// </summary>
        LOGINFAILED,

        /// <summary>
        /// Translations
        /// </summary>
        TRANSLATION,

        /// <summary>
        /// Result of a race (race feeds)
        /// </summary>
        RESULT
    }
}
