namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Bet type of odds. The member names map by name from and to the wire type
    /// (DalvemexLiveOddsMatchOddsType, BookmakerStatusMatchOddsType); the numeric value is the wire typeid
    /// (a bet type registration sends it as typeid).
    /// </summary>
    public enum EventOddsType
    {
        /// <summary>
        /// Home, draw or away (typeid 1)
        /// </summary>
        THREEWAY = 1,

        /// <summary>
        /// Home or away (typeid 2)
        /// </summary>
        TWOWAY = 2,

        /// <summary>
        /// Two of home, draw and away (typeid 3)
        /// </summary>
        DOUBLECHANCE = 3,

        /// <summary>
        /// Handicap (typeid 4)
        /// </summary>
        HANDICAP = 4,

        /// <summary>
        /// Total, over or under (typeid 5)
        /// </summary>
        TOTAL = 5,

        /// <summary>
        /// Correct score (typeid 6)
        /// </summary>
        CORRECTSCORE = 6,

        /// <summary>
        /// Next goal (typeid 7)
        /// </summary>
        NEXTGOAL = 7,

        /// <summary>
        /// Outright (typeid 8)
        /// </summary>
        OUTRIGHT = 8,

        /// <summary>
        /// Race: the winner (race feeds)
        /// </summary>
        WIN,

        /// <summary>
        /// Race: among the placed (race feeds)
        /// </summary>
        PLACE,

        /// <summary>
        /// Race: among the first three (race feeds)
        /// </summary>
        SHOW,

        /// <summary>
        /// Race: the first two in order (race feeds)
        /// </summary>
        FORECAST,

        /// <summary>
        /// Race: the first three in order (race feeds)
        /// </summary>
        TRICAST
    }
}
