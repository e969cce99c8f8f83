namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Kind of score entry; the members map by name from the wire score type (DalvemexLiveOddsMatchScoreType)
    /// </summary>
    public enum OddsScoreType
    {
        /// <summary>
        /// A goal
        /// </summary>
        GOAL,

        /// <summary>
        /// An own goal
        /// </summary>
        OWNGOAL,

        /// <summary>
        /// A penalty goal
        /// </summary>
        PENALTY
    }
}
