/*
 * Lets a string such as "warn" or "Debug" be turned into the matching log4net Level through the
 * TypeConverter mechanism, with case ignored.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using log4net.Core;

namespace Renlavan.SDK.Common.Utils
{
    public class LevelTypeConverter: TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof (string);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof (Level);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // The value is cast straight to string, so a non-string value fails here;
            // ToUpperInvariant makes "Warn", "warn" and "WARN" all match the WARN case.
            string str = ((string) value).ToUpperInvariant();
            switch (str)
            {
                case "ALL":
                    return Level.All;
                case "DEBUG":
                    return Level.Debug;
                case "INFO":
                    return Level.Info;
                case "WARN":
                    return Level.Warn;
                case "ERROR":
                    return Level.Error;
                case "FATAL":
                    return Level.Fatal;
                case "OFF":
                    return Level.Off;
                default:
                    // Any other name, including an empty string, ends here with the original,
                    // unconverted value in the message.
                    throw new ArgumentException(string.Format("Log level must be one of Debug, Info, Warn, Error, Fatal, Off. Actual value was {0}", value));
            }
        }
    }
}
