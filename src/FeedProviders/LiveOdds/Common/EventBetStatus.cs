namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Bet status of an event; the members map by name from the wire bet status (DalvemexLiveOddsMatchBetstatus)
    /// </summary>
    public enum EventBetStatus
    {
        /// <summary>
        /// Betting is open
        /// </summary>
        STARTED,

        /// <summary>
        /// Betting is stopped
        /// </summary>
        STOPPED
    }
}
