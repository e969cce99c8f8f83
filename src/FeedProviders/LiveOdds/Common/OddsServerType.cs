namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Kind of server that sent a message; the members map by name from the wire type (DalvemexLiveOddsType)
    /// </summary>
    public enum OddsServerType
    {
        /// <summary>
        /// Production server
        /// </summary>
        LIVE,

        /// <summary>
        /// Test server
        /// </summary>
        TEST
    }
}
