namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// The request a reply message answers; the members map by name from the wire replytype (DalvemexLiveOddsReplytype)
    /// </summary>
    public enum OddsReplyType
    {
        /// <summary>
        /// Reply to a current (event status) request
        /// </summary>
        CURRENT,

        /// <summary>
        /// Reply to an error (event messages) request
        /// </summary>
        ERROR,

        /// <summary>
        /// Reply to a meta (event list) request
        /// </summary>
        META,

        /// <summary>
        /// Reply to a score and card summary request
        /// </summary>
        SCOREANDCARDSUMMARY
    }
}
