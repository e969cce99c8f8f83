using System;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Security;
using Renlavan.SDK.Common;
using Renlavan.SDK.Services.SdkConfiguration.Converters;

namespace Renlavan.SDK.Services.SdkConfiguration
{
    /// <summary>
    /// The feed login configuration element
    /// </summary>
    /// <seealso cref="Renlavan.SDK.Services.SdkConfiguration.SdkConfigurationLiveFeed" />
    public class SdkConfigurationLiveScout : SdkConfigurationLiveFeed
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SdkConfigurationLiveScout"/> class
        /// </summary>
        protected internal SdkConfigurationLiveScout()
        {
            // GetType() is the runtime type, so properties declared on derived classes also
            // receive their attribute defaults.
            InitializeAttr(GetType(), this);
        }

        /// <summary>
        /// Gives a default value to properties that carry DynamicConfigItem but no
        /// ConfigurationProperty. The configuration system never fills these from the file, so
        /// without this they would keep the CLR default. For example, MaxMatchListInterval would be
        /// TimeSpan.Zero instead of 12.12:00:00.
        /// </summary>
        private static void InitializeAttr(Type t, object instance)
        {
            // Only public properties that are both readable and writable are selected. Properties
            // that also carry ConfigurationProperty are skipped, because their defaults come from
            // that attribute instead.
            var getItems = t.GetProperties().Select(x => new { x, conf = x.GetCustomAttributes(typeof(ConfigurationPropertyAttribute), true) }).Select(a => new { a, attr = a.x.GetCustomAttributes(typeof(DynamicConfigItemAttribute), true) }).Where(a => (a.a.conf == null || a.a.conf.Length == 0) && a.attr != null && a.attr.Length > 0 && a.a.x.CanRead && a.a.x.CanWrite).Select(a => new { a.a.x, conAttr = a.attr.First() as DynamicConfigItemAttribute });
            // If the sequence is empty, nothing happens and no exception is raised.
            foreach (var pair in getItems)
            {
                try
                {
                    // nonPublic is true because the setters are protected internal, and
                    // GetSetMethod without it would return null for them.
                    var get = pair.x.GetGetMethod(true);
                    var set = pair.x.GetSetMethod(true);
                    var value = get.Invoke(instance, new object[] { });
                    // The default is stored as a string on the attribute, such as "12:12:00:00",
                    // so it is converted through the property type's converter. For a TimeSpan
                    // this gives 12 days and 12 hours.
                    var defaultValue = TypeDescriptor.GetConverter(pair.x.PropertyType).ConvertFrom(pair.conAttr.DefaultValue);
                    // The setter is invoked only when the current value differs from the default,
                    // so a value that already matches is left untouched.
                    if (!value.Equals(defaultValue))
                    {
                        // Any exception thrown in this block is swallowed by the empty catch. This
                        // includes a null current value, a failed conversion or a failed setter,
                        // and the property then keeps whatever value it had.
                        set.Invoke(instance, new[] { defaultValue });
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is initialized.
        /// </summary>
        /// <value><c>true</c> if this instance is initialized; otherwise, <c>false</c>.</value>
        public bool IsInitialized
        {
            get
            {
                // Only the username is checked here; ScoutPassword plays no part in this result.
                // An empty string counts as not initialized, the same as null.
                return !string.IsNullOrEmpty(ScoutUsername);
            }
        }

        /// <summary>
        /// Gets or sets the scout username.
        /// </summary>
        /// <value>The scout username.</value>
        [ConfigurationProperty("ScoutUsername", IsRequired = true)]
        public string ScoutUsername
        {
            get
            {
                // The attribute is marked required, so if it is absent when the section is read
                // from the file, loading fails. Elements created without a file can still hold
                // null here.
                return (string)this["ScoutUsername"];
            }

            protected internal set { this["ScoutUsername"] = value; }
        }

        /// <summary>
        /// Gets or sets the scout password.
        /// </summary>
        /// <value>The scout password.</value>
        [ConfigurationProperty("ScoutPassword", IsRequired = true)]
        [TypeConverter(typeof(SecureStringConverter))]
        public SecureString ScoutPassword
        {
            get
            {
                // SecureStringConverter turns the attribute text into a SecureString when the file
                // is read.
                return (SecureString)this["ScoutPassword"];
            }

            protected internal set { this["ScoutPassword"] = value; }
        }

        /// <summary>
        /// Gets or sets the max match list interval.
        /// </summary>
        /// <value>The max match list interval.</value>
        [DynamicConfigItem(Name = "MaxMatchListInterval", DefaultValue = "12:12:00:00")]
        [TypeConverter(typeof(TimeSpanConverter))]
        [PositiveTimeSpanValidator]
        public TimeSpan MaxMatchListInterval { get; protected internal set; }

        /// <summary>
        /// Gets or sets the server time synchronize interval (time resync with server)
        /// </summary>
        /// <value>The server time synchronize interval.</value>
        [DynamicConfigItem]
        [ConfigurationProperty("ServerTimeSyncInterval", IsRequired = false, DefaultValue = "00:01:00")]
        [TypeConverter(typeof(TimeSpanConverter))]
        [PositiveTimeSpanValidator]
        public TimeSpan ServerTimeSyncInterval
        {
            get
            {
                // PositiveTimeSpanValidator rejects zero and negative values, so a resync interval
                // of zero cannot be configured.
                return (TimeSpan)this["ServerTimeSyncInterval"];
            }

            protected internal set { this["ServerTimeSyncInterval"] = value; }
        }

        /// <summary>
        /// Gets or sets the match expire check interval
        /// </summary>
        /// <value>The expire check interval</value>
        [DynamicConfigItem]
        [ConfigurationProperty("MatchExpireCheckInterval", IsRequired = false, DefaultValue = "00:05:00")]
        [TypeConverter(typeof(TimeSpanConverter))]
        [PositiveTimeSpanValidator]
        public TimeSpan MatchExpireCheckInterval
        {
            get
            {
                return (TimeSpan)this["MatchExpireCheckInterval"];
            }

            protected internal set { this["MatchExpireCheckInterval"] = value; }
        }

        /// <summary>
        /// Gets or sets the match expire maximum age (if the match status endTime is set to a value older than now - this value it is considered to be expired)
        /// </summary>
        /// <value>The expire maximum age</value>
        [DynamicConfigItem]
        [ConfigurationProperty("MatchExpireMaxAge", IsRequired = false, DefaultValue = "08:00:00")]
        [TypeConverter(typeof(TimeSpanConverter))]
        [PositiveTimeSpanValidator]
        public TimeSpan MatchExpireMaxAge
        {
            get
            {
                // With the default of 8 hours, a match whose endTime lies more than 8 hours in the
                // past is treated as expired, according to the property summary.
                return (TimeSpan)this["MatchExpireMaxAge"];
            }

            protected internal set { this["MatchExpireMaxAge"] = value; }
        }

      
    }
}
