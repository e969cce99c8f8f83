using System.Linq;

namespace NodaTime.Calendars
{
    /// <summary>
    /// A year, month and day value, as might be seen on a calendar.
    /// </summary>
    /// <remarks>
    /// This isn't exposed as part of the public API - it's really just used internally
    /// by various calculators.
    /// </remarks>
    internal struct YearMonthDay
    {
        private readonly int year;
        private readonly int month;
        private readonly int day;

        /// <summary>
        /// Gets the year component of the value, using the "current" numbering
        /// for BC/AD eras. For example, 0025 BC is represented as -24.
        /// </summary>
        internal int Year { get { return year; } }

        /// <summary>
        /// Gets the month value, from 1-13.
        /// </summary>
        internal int Month { get { return month; } }

        /// <summary>
        /// Gets the day of the month, from 1-31.
        /// </summary>
        internal int Day { get { return day; } }

        /// <summary>
        /// Values are stored as given, with no range check. Callers must pass a month and day that
        /// are valid for the year in that calendar.
        /// </summary>
        internal YearMonthDay(int year, int month, int day)
        {
            this.year = year;
            this.month = month;
            this.day = day;
        }
    }
}
