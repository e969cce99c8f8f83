using System;
using log4net;
using log4net.Core;

namespace Renlavan.SDK.Common.Utils
{
    /// <summary>
    /// A <see cref="MathExt"/> class contains useful extension methods on mathematical functions
    /// </summary>
    public static class MathExt
    {
        /// <summary>
        /// A <see cref="ILog"/> used for provide log for the <see cref="MathExt"/> class
        /// </summary>
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(MathExt));

        /// <summary>
        /// Lengthen rounds away from zero
        /// </summary>
        /// <param name="num">Value to be lengthened away from zero</param>
        /// <returns></returns>
        public static double Lengthen(double num)
        {
            // The magnitude is rounded up and the sign kept: 2.3 becomes 3, -2.3 becomes -3, and
            // an exact integer stays as it is. (Shifting by half and rounding, as before, sent an
            // exact integer to .5 and banker's rounding then moved odd ones only: 3 became 4 but 2
            // stayed 2.)
            return Math.Sign(num) * Math.Ceiling(Math.Abs(num));
        }

        /// <summary>
        /// Lengthen rounds away from zero
        /// </summary>
        /// <param name="num">Value to be lengthened away from zero</param>
        /// <returns></returns>
        public static decimal Lengthen(decimal num)
        {
            // This has the same behaviour as the double overload, using decimal arithmetic.
            return Math.Sign(num) * Math.Ceiling(Math.Abs(num));
        }
    }
}
