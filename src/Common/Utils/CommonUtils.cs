using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Xml.Serialization;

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

        private static readonly DateTime g_epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Converts a feed timestamp (milliseconds since 1970-01-01 UTC) into a time of the given kind
        /// </summary>
        public static DateTime FromTimestamp(this long timestamp, DateTimeKind kind = DateTimeKind.Utc)
        {
            var utc = g_epoch.AddMilliseconds(timestamp);
            return kind == DateTimeKind.Local ? utc.ToLocalTime() : utc;
        }

        /// <summary>
        /// Converts a time into a feed timestamp (milliseconds since 1970-01-01 UTC)
        /// </summary>
        /// <param name="time">The time</param>
        /// <param name="to_utc">Whether a local time is converted to UTC first (false: the time is taken as UTC)</param>
        public static long ToTimestamp(this DateTime time, bool to_utc = true)
        {
            if (to_utc && time.Kind == DateTimeKind.Local)
            {
                time = time.ToUniversalTime();
            }
            return (long)(time - g_epoch).TotalMilliseconds;
        }

        /// <summary>
        /// Opens a file embedded in the assembly; <paramref name="name"/> may be a path such as .\Schema\x.xsd,
        /// whose folder and file name give the resource name
        /// </summary>
        public static Stream OpenResourceStream(Assembly assembly, Type type, string name)
        {
            var suffix = "." + name.Replace('\\', '/').TrimStart('.', '/').Replace('/', '.');
            var resource = assembly.GetManifestResourceNames().FirstOrDefault(r => r.EndsWith(suffix, StringComparison.OrdinalIgnoreCase));
            if (resource == null)
            {
                throw new FileNotFoundException(string.Format("Resource {0} not found in {1}", name, assembly.GetName().Name));
            }
            return assembly.GetManifestResourceStream(resource);
        }

        /// <summary>
        /// Tells whether a deserialized message holds attributes or elements its classes do not know
        /// (caught by members marked <see cref="XmlAnyAttributeAttribute"/> or <see cref="XmlAnyElementAttribute"/>)
        /// </summary>
        public static bool CheckForAnyAttr(this object obj)
        {
            if (obj == null || obj is string || obj.GetType().IsPrimitive || obj.GetType().IsEnum)
            {
                return false;
            }
            var enumerable = obj as IEnumerable;
            if (enumerable != null)
            {
                return enumerable.Cast<object>().Any(CheckForAnyAttr);
            }
            foreach (var property in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                var value = property.GetValue(obj, null);
                if (property.IsDefined(typeof(XmlAnyAttributeAttribute), true) || property.IsDefined(typeof(XmlAnyElementAttribute), true))
                {
                    if (value is Array && ((Array)value).Length > 0)
                    {
                        return true;
                    }
                }
                else if (value != null && !(value is ValueType) && value.GetType().Namespace == obj.GetType().Namespace || value is Array)
                {
                    if (CheckForAnyAttr(value))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the action on this thread, or else on a new background thread
        /// </summary>
        /// <param name="on_this_thread">Whether the action runs on this thread</param>
        /// <param name="action">The action</param>
        public static void EnsureDifferentThread(bool on_this_thread, Action action)
        {
            if (on_this_thread)
            {
                action();
            }
            else
            {
                new Thread(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        CommonLoggerManager.GetLogger(typeof(CommonUtils)).Error("Unhandled exception on a helper thread", ex);
                    }
                }) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Converts an enum value into the member of another enum with the same name (case ignored)
        /// </summary>
        /// <exception cref="ArgumentException">The other enum has no member of that name</exception>
        public static TTo ConvertEnumByName<TFrom, TTo>(this TFrom value) where TFrom : struct where TTo : struct
        {
            return value.ToString().ConvertEnumByName<TTo>();
        }

        /// <summary>
        /// Converts a name into the enum member of that name (case ignored)
        /// </summary>
        /// <exception cref="ArgumentException">The enum has no member of that name</exception>
        public static TTo ConvertEnumByName<TTo>(this string name) where TTo : struct
        {
            return (TTo)Enum.Parse(typeof(TTo), name, true);
        }

        /// <summary>
        /// Parses a feed's decimal number (invariant culture); an empty text gives null
        /// </summary>
        /// <exception cref="FormatException">The text is not a number</exception>
        public static decimal? ParseDecimal(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }
            return decimal.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts a feed's date text into the time in the given time zone (null or empty: UTC): a text with
        /// an offset (or Z) is converted into that zone, one without is taken as already in it
        /// </summary>
        /// <param name="value">The date text, e.g. 2024-06-01T16:00:00Z or 2024-06-01 18:00:00</param>
        /// <param name="time_zone">A time zone id, e.g. UTC or Europe/Berlin</param>
        /// <exception cref="FormatException">The text is no date</exception>
        /// <exception cref="TimeZoneNotFoundException">The time zone is unknown</exception>
        public static DateTime StringToDateTime(string value, string time_zone)
        {
            var zone = string.IsNullOrEmpty(time_zone) ? TimeZoneInfo.Utc : TimeZoneInfo.FindSystemTimeZoneById(time_zone);
            var time = DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.AdjustToUniversal);
            return time.Kind == DateTimeKind.Utc ? TimeZoneInfo.ConvertTimeFromUtc(time, zone) : time;
        }

        /// <summary>
        /// Converts a feed's 0/1 flag into a boolean (any value but 0 is true)
        /// </summary>
        public static bool IntegerToBoolean(int value)
        {
            return value != 0;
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
        /// Overwrites the characters of a string (one that holds a secret) with zeros
        /// </summary>
        public static unsafe void ClearString(string value)
        {
            if (string.IsNullOrEmpty(value) || string.IsInterned(value) != null)
            {
                return;
            }
            fixed (char* chars = value)
            {
                for (int i = 0; i < value.Length; i++)
                {
                    chars[i] = '\0';
                }
            }
        }

        /// <summary>
        /// Overwrites the characters of a string (one that holds a secret) with zeros and drops the reference
        /// </summary>
        public static void ClearStringByRef(ref string value)
        {
            ClearString(value);
            value = null;
        }

        /// <summary>
        /// Gets the plain text of a secure string
        /// </summary>
        public static string SecureStringToString(this SecureString value)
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
