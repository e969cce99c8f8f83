using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;

namespace Renlavan.SDK.Common.Utils
{
    /// <summary>
    /// Helpers used across the SDK
    /// </summary>
    public static class CommonUtils
    {
        /// <summary>
        /// Clamps a wait time to what the framework's waits accept (-1 ms for infinite, at most Int32.MaxValue ms)
        /// </summary>
        public static TimeSpan SafeWaitTime(TimeSpan ttl)
        {
            if (ttl < TimeSpan.Zero)
            {
                return TimeSpan.FromMilliseconds(-1);
            }
            if (ttl.TotalMilliseconds > int.MaxValue)
            {
                return TimeSpan.FromMilliseconds(int.MaxValue);
            }
            return ttl;
        }

        /// <summary>
        /// Gets the version of the assembly that holds the type
        /// </summary>
        public static string GetVersion(Type type)
        {
            return type.Assembly.GetName().Version.ToString();
        }
    }

    /// <summary>
    /// String helpers
    /// </summary>
    public static class StringUtils
    {
        /// <summary>
        /// Gets the plain text of a secure string
        /// </summary>
        public static string SecureStringToString(SecureString value)
        {
            IntPtr ptr = IntPtr.Zero;
            try
            {
                ptr = Marshal.SecureStringToGlobalAllocUnicode(value);
                return Marshal.PtrToStringUni(ptr);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
        }
    }
}
