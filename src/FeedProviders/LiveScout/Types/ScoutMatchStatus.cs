namespace Renlavan.SDK.FeedProviders.LiveScout.Types
{
    /// <summary>
    /// The status of a match; a member maps by name from the server's status name (e.g. "first_half" -> FIRST_HALF)
    /// </summary>
    public enum ScoutMatchStatus
    {
        /// <summary>Unknown</summary>
        UNKNOWN,
        /// <summary>Not started</summary>
        NOT_STARTED,
        /// <summary>Started</summary>
        STARTED,
        /// <summary>First half</summary>
        FIRST_HALF,
        /// <summary>Halftime</summary>
        HALFTIME,
        /// <summary>Second half</summary>
        SECOND_HALF,
        /// <summary>Awaiting extra time</summary>
        AWAITING_EXTRA_TIME,
        /// <summary>First extra</summary>
        FIRST_EXTRA,
        /// <summary>Extra time halftime</summary>
        EXTRA_TIME_HALFTIME,
        /// <summary>Second extra</summary>
        SECOND_EXTRA,
        /// <summary>Awaiting penalties</summary>
        AWAITING_PENALTIES,
        /// <summary>Penalties</summary>
        PENALTIES,
        /// <summary>First period</summary>
        FIRST_PERIOD,
        /// <summary>Second period</summary>
        SECOND_PERIOD,
        /// <summary>Third period</summary>
        THIRD_PERIOD,
        /// <summary>Fourth period</summary>
        FOURTH_PERIOD,
        /// <summary>First quarter</summary>
        FIRST_QUARTER,
        /// <summary>Second quarter</summary>
        SECOND_QUARTER,
        /// <summary>Third quarter</summary>
        THIRD_QUARTER,
        /// <summary>Fourth quarter</summary>
        FOURTH_QUARTER,
        /// <summary>First set</summary>
        FIRST_SET,
        /// <summary>Second set</summary>
        SECOND_SET,
        /// <summary>Third set</summary>
        THIRD_SET,
        /// <summary>Fourth set</summary>
        FOURTH_SET,
        /// <summary>Fifth set</summary>
        FIFTH_SET,
        /// <summary>Golden set</summary>
        GOLDEN_SET,
        /// <summary>Overtime</summary>
        OVERTIME,
        /// <summary>Pause</summary>
        PAUSE,
        /// <summary>Interrupted</summary>
        INTERRUPTED,
        /// <summary>Suspended</summary>
        SUSPENDED,
        /// <summary>Delayed</summary>
        DELAYED,
        /// <summary>Ended</summary>
        ENDED,
        /// <summary>Ended after extra time</summary>
        ENDED_AFTER_EXTRA_TIME,
        /// <summary>Ended after penalties</summary>
        ENDED_AFTER_PENALTIES,
        /// <summary>Ended after overtime</summary>
        ENDED_AFTER_OVERTIME,
        /// <summary>Walkover</summary>
        WALKOVER,
        /// <summary>Retired</summary>
        RETIRED,
        /// <summary>Abandoned</summary>
        ABANDONED,
        /// <summary>Postponed</summary>
        POSTPONED,
        /// <summary>Cancelled</summary>
        CANCELLED
    }
}
