namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Where a match is covered from; the members map by name from the wire value (DalvemexLiveOddsMatchMatchInfoCoverageInfoCoveredFrom)
    /// </summary>
    public enum CoveredFromType
    {
        /// <summary>
        /// Not given
        /// </summary>
        NA,

        /// <summary>
        /// From the venue
        /// </summary>
        VENUE,

        /// <summary>
        /// From television
        /// </summary>
        TV
    }
}
