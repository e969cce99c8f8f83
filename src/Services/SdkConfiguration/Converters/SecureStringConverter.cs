/*
 * Turns configuration attribute text into a read-only SecureString or into a trimmed string array,
 * and turns those values back into text. Input that is not a string, and any conversion to a type
 * other than string, is handed to ConfigurationConverterBase.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Security;

namespace Renlavan.SDK.Services.SdkConfiguration.Converters
{
    /// <summary>
    /// Converts configuration text into a read-only <see cref="SecureString"/>
    /// </summary>
    public class SecureStringConverter : ConfigurationConverterBase
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            // Values that are not text are left to the base converter, so only string input is
            // copied character by character.
            if (text == null)
            {
                return base.ConvertFrom(context, culture, value);
            }
            var secure = new SecureString();
            foreach (var c in text)
            {
                secure.AppendChar(c);
            }
            // Once read-only, the key or password cannot be changed by any element that holds it.
            secure.MakeReadOnly();
            return secure;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destination_type)
        {
            if (destination_type == typeof(string))
            {
                // A null value stays null instead of reaching the cast.
                return value == null ? null : Common.Utils.StringUtils.SecureStringToString((SecureString)value);
            }
            return base.ConvertTo(context, culture, value, destination_type);
        }
    }

    /// <summary>
    /// Converts comma separated configuration text into a string array
    /// </summary>
    public class StringArrayConverter : ConfigurationConverterBase
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            if (text == null)
            {
                return base.ConvertFrom(context, culture, value);
            }
            // For example, " en, de ,,fr " gives "en", "de" and "fr", because the empty entry is
            // dropped. An entry of only spaces is not empty at the split, so it is kept and
            // becomes "" after the trim.
            return text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray();
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destination_type)
        {
            if (destination_type == typeof(string))
            {
                // Items are joined with a bare comma, so reading the text back gives the same
                // array unless an item contains a comma.
                return value == null ? null : string.Join(",", (string[])value);
            }
            return base.ConvertTo(context, culture, value, destination_type);
        }
    }
}
