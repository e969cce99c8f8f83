namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Early bet status of a match; the members map by name from the wire early bet status (DalvemexLiveOddsMatchEarlybetstatus)
    /// </summary>
    public enum OddsMatchEarlyBetStatus
    {
        /// <summary>
        /// Early betting is open
        /// </summary>
        STARTED,

        /// <summary>
        /// Early betting is stopped
        /// </summary>
        STOPPED
    }
}
