namespace Renlavan.SDK.FeedProviders.Common
{
    /// <summary>
    /// The side of a match something belongs to
    /// </summary>
    public enum Team
    {
        /// <summary>
        /// The home team
        /// </summary>
        HOME,

        /// <summary>
        /// The away team
        /// </summary>
        AWAY,

        /// <summary>
        /// Neither team
        /// </summary>
        NONE,

        /// <summary>
        /// The feed sent a value that names no side
        /// </summary>
        UNDEFINED
    }
}
