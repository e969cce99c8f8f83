/*
 * Implements month arithmetic for calendars in which every year has the same number of months.
 * AddMonths moves an instant by whole months, keeps its time of day and clamps the day to the
 * length of the target month. MonthsBetween estimates a count from the year and month fields,
 * checks it by adding it back with AddMonths, and corrects the estimate by one if needed.
 */
using System;
using System.Linq;
namespace NodaTime.Calendars
{
    internal abstract class RegularYearMonthDayCalculator : YearMonthDayCalculator
    {
        /// <summary>
        /// Fixed month count per year. GetMaxMonth returns it for every year, and both arithmetic
        /// methods use it as the modulus.
        /// </summary>
        private readonly int monthsInYear;
        protected RegularYearMonthDayCalculator(int minYear, int maxYear,
            int monthsInYear, long averageTicksPerYear, long ticksAtStartOfYear1,
            params Era[] eras)
            : base(minYear, maxYear, averageTicksPerYear, ticksAtStartOfYear1, eras)
        {
            this.monthsInYear = monthsInYear;
        }
        internal override int GetMaxMonth(int year)
        {
            return monthsInYear;
        }
        internal override LocalInstant AddMonths(LocalInstant localInstant, int months)
        {
            if (months == 0)
            {
                return localInstant;
            }
            long timeOfDayTicks = TimeOfDayCalculator.GetTickOfDay(localInstant);
            int year = GetYear(localInstant);
            int month = GetMonthOfYear(localInstant, year);
            // Zero-based month offset from the start of the current year. Checked arithmetic
            // throws OverflowException instead of wrapping.
            int monthIndex = checked(month - 1 + months);
            int newYear, newMonth;
            if (monthIndex >= 0)
            {
                newYear = checked(year + monthIndex / monthsInYear);
                newMonth = checked((monthIndex % monthsInYear) + 1);
            }
            else
            {
                // Integer division truncates toward zero, so one year is subtracted here and added
                // back below when the result lands on month 1. Example with 12 months: March minus
                // 14 gives index -12, year - 2 here, remaining 12, month 1, so the final year is
                // year - 1.
                newYear = checked(year + (monthIndex / monthsInYear) - 1);
                monthIndex = Math.Abs(monthIndex);
                int remainingMonths = monthIndex % monthsInYear;
                if (remainingMonths == 0)
                {
                    remainingMonths = monthsInYear;
                }
                newMonth = checked((monthsInYear - remainingMonths) + 1);
                if (newMonth == 1)
                {
                    newYear = checked(newYear + 1);
                }
            }
            int day = GetDayOfMonth(localInstant, year, month);
            int maxDaysInMonth = GetDaysInMonth(newYear, newMonth);
            // Clamps the day so a month-end date stays valid, e.g. January 31 plus one month gives
            // the last day of February.
            day = Math.Min(day, maxDaysInMonth);
            return new LocalInstant(checked(GetYearMonthDayTicks(newYear, newMonth, day)
                + timeOfDayTicks));
        }
        internal override int MonthsBetween(LocalInstant minuendInstant, LocalInstant subtrahendInstant)
        {
            int minuendYear = GetYear(minuendInstant);
            int subtrahendYear = GetYear(subtrahendInstant);
            int minuendMonthOfYear = GetMonthOfYear(minuendInstant);
            int subtrahendMonthOfYear = GetMonthOfYear(subtrahendInstant);
            int monthDifference = checked((minuendYear - subtrahendYear) * monthsInYear
                + minuendMonthOfYear - subtrahendMonthOfYear);
            // The field-based estimate ignores day and time of day, so it is tested by adding it
            // back to the subtrahend.
            LocalInstant candidate = AddMonths(subtrahendInstant, monthDifference);
            if (subtrahendInstant <= minuendInstant)
            {
                // Example: from January 31 to March 1 the estimate is 2, but January 31 plus 2
                // months is March 31, which is past March 1, so 1 is returned.
                return candidate > minuendInstant ? checked(monthDifference - 1) : monthDifference;
            }
            else
            {
                return candidate < minuendInstant ? checked(monthDifference + 1) : monthDifference;
            }
        }
    }
}
