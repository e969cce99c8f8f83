/*
 * Holds a calendar calculator's shared setup (year range, average year length, start of year 1 in
 * ticks, and eras), while subclasses supply the year, month and day arithmetic; a separate static
 * helper takes the time of day out of a local instant.
 */
using System;

namespace NodaTime.Calendars
{
    /// <summary>
    /// The base of the calendar calculators: converts between local instants and year, month and day.
    /// A concrete calendar supplies the year, month and day arithmetic.
    /// </summary>
    internal abstract class YearMonthDayCalculator
    {
        private readonly Era[] eras;

        protected YearMonthDayCalculator(int minYear, int maxYear, long averageTicksPerYear, long ticksAtStartOfYear1, Era[] eras)
        {
            // A calculator needs at least one era, so a null or empty array fails here with an
            // ArgumentException.
            if (eras == null || eras.Length == 0)
            {
                throw new ArgumentException("At least one era is required", "eras");
            }
            MinYear = minYear;
            MaxYear = maxYear;
            AverageTicksPerYear = averageTicksPerYear;
            TicksAtStartOfYear1 = ticksAtStartOfYear1;
            this.eras = eras;
        }

        internal int MinYear { get; private set; }
        internal int MaxYear { get; private set; }
        internal long AverageTicksPerYear { get; private set; }
        internal long TicksAtStartOfYear1 { get; private set; }

        internal Era[] Eras
        {
            // Gives a shallow copy, so callers can reorder or replace entries without touching the
            // calculator's own array.
            get { return (Era[])eras.Clone(); }
        }

        internal abstract int GetMaxMonth(int year);
        internal abstract LocalInstant AddMonths(LocalInstant localInstant, int months);
        internal abstract int MonthsBetween(LocalInstant minuendInstant, LocalInstant subtrahendInstant);
        internal abstract int GetYear(LocalInstant localInstant);
        internal abstract int GetMonthOfYear(LocalInstant localInstant, int year);
        internal abstract int GetDayOfMonth(LocalInstant localInstant, int year, int month);
        internal abstract int GetDaysInMonth(int year, int month);
        internal abstract long GetYearMonthDayTicks(int year, int month, int day);

        internal int GetMonthOfYear(LocalInstant localInstant)
        {
            // Finds the year first, since the abstract overload needs it.
            return GetMonthOfYear(localInstant, GetYear(localInstant));
        }
    }

    /// <summary>
    /// The time-of-day part of a local instant
    /// </summary>
    internal static class TimeOfDayCalculator
    {
        private const long TicksPerDay = 864000000000L;

        internal static long GetTickOfDay(LocalInstant localInstant)
        {
            long ticks = localInstant.Ticks;
            // C# keeps the dividend's sign in %, so negative ticks take the other branch: -1 gives
            // TicksPerDay - 1, the last tick of the day before, and -TicksPerDay gives 0.
            return ticks >= 0 ? ticks % TicksPerDay : (TicksPerDay - 1) + ((ticks + 1) % TicksPerDay);
        }
    }
}
