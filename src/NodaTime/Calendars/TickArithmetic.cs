/*
 * Converts tick counts to whole days, flooring negative values.
 */
using NodaTime.Annotations;
namespace NodaTime.Calendars
{
    internal static class TickArithmetic
    {
        internal static int FastTicksToDays(long ticks)
        {
            return (int)((ticks >> 14) / 52734375L);
        }
        internal static int TicksToDays(long ticks)
        {
            if (ticks < 0)
            {
                // Subtracting the divisor minus one makes truncating division floor, so -1 tick
                // gives -1 rather than 0.
                return (int)((ticks - 863999999999L) / 864000000000L);
            }
            return FastTicksToDays(ticks);
        }
    }
}
