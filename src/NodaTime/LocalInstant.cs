/*
 * Wraps a tick count on the local time line and orders instants by that count alone.
 */
namespace NodaTime
{
    /// <summary>
    /// A point on the local time line, in ticks since the Unix epoch
    /// </summary>
    internal struct LocalInstant
    {
        private readonly long ticks;

        internal LocalInstant(long ticks)
        {
            this.ticks = ticks;
        }

        internal long Ticks
        {
            get { return ticks; }
        }

        /// <summary>
        /// Each of the four comparison operators compares raw ticks, so an instant before the
        /// epoch, with negative ticks, sorts before every later one.
        /// </summary>
        public static bool operator <(LocalInstant left, LocalInstant right)
        {
            return left.ticks < right.ticks;
        }

        public static bool operator >(LocalInstant left, LocalInstant right)
        {
            return left.ticks > right.ticks;
        }

        public static bool operator <=(LocalInstant left, LocalInstant right)
        {
            return left.ticks <= right.ticks;
        }

        public static bool operator >=(LocalInstant left, LocalInstant right)
        {
            return left.ticks >= right.ticks;
        }
    }
}
