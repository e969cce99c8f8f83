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
            // Shifting by half away from zero and then rounding gives the next integer away from
            // zero for values with a fractional part. For example, 2.3 becomes 2.8, which rounds
            // to 3, and -2.3 becomes -3. An exact integer lands on .5 and uses banker's rounding:
            // 2 becomes 2.5, which rounds to 2, but 3 becomes 3.5, which rounds to 4.
            return Math.Round(num + 0.5*Math.Sign(num));
        }

        /// <summary>
        /// Lengthen rounds away from zero
        /// </summary>
        /// <param name="num">Value to be lengthened away from zero</param>
        /// <returns></returns>
        public static decimal Lengthen(decimal num)
        {
            // This has the same behaviour as the double overload, using decimal arithmetic.
            return Math.Round(num + 0.5m * Math.Sign(num));
        }
    }
}
