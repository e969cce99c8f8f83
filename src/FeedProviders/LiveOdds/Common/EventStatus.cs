namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Status of an event; the members map by name from the wire match status (DalvemexLiveOddsMatchStatus)
    /// and from the race feeds' race and raceday statuses (RaceStatus, RacedayStatus)
    /// </summary>
    public enum EventStatus
    {
        /// <summary>
        /// The status is not known (e.g. in an artificial bet stop)
        /// </summary>
        UNDEFINED,

        /// <summary>
        /// The event has not started
        /// </summary>
        NOT_STARTED,

        /// <summary>
        /// The event is running
        /// </summary>
        LIVE,

        /// <summary>
        /// The event is paused
        /// </summary>
        PAUSED,

        /// <summary>
        /// The event is interrupted
        /// </summary>
        INTERRUPTED,

        /// <summary>
        /// The event has ended
        /// </summary>
        ENDED,

        /// <summary>
        /// The event is cancelled
        /// </summary>
        CANCELLED,

        /// <summary>
        /// The race or raceday is running (race feeds)
        /// </summary>
        RUNNING
    }
}
