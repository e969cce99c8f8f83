using System;
using System.ComponentModel;
using System.Configuration;
using System.Security;
using Renlavan.SDK.Services.SdkConfiguration.Converters;

namespace Renlavan.SDK.Services.SdkConfiguration
{
    /// <summary>
    /// The settings common to all feeds
    /// </summary>
    public class SdkConfigurationCommon : ConfigurationElement
    {
        protected internal SdkConfigurationCommon()
        {
        }

        /// <summary>
        /// Gets or sets the bookmaker id of the feeds that set none of their own
        /// </summary>
        [ConfigurationProperty("BookmakerId", IsRequired = false, DefaultValue = 0)]
        public int BookmakerId
        {
            get { return (int)this["BookmakerId"]; }
            protected internal set { this["BookmakerId"] = value; }
        }

        /// <summary>
        /// Gets or sets whether the SDK runs in safe mode (no limits, checks or logs)
        /// </summary>
        [ConfigurationProperty("SafeMode", IsRequired = false, DefaultValue = false)]
        public bool SafeMode
        {
            get { return (bool)this["SafeMode"]; }
            protected internal set { this["SafeMode"] = value; }
        }

        /// <summary>
        /// Gets or sets whether the SDK's own logs are written
        /// </summary>
        [ConfigurationProperty("Logging", IsRequired = false, DefaultValue = true)]
        public bool Logging
        {
            get { return (bool)this["Logging"]; }
            protected internal set { this["Logging"] = value; }
        }

        /// <summary>
        /// Gets or sets the count of a dispatcher queue at which it reports its low watermark
        /// </summary>
        [ConfigurationProperty("QueueLowWatermark", IsRequired = false, DefaultValue = 10000)]
        public int QueueLowWatermark
        {
            get { return (int)this["QueueLowWatermark"]; }
            protected internal set { this["QueueLowWatermark"] = value; }
        }

        /// <summary>
        /// Gets or sets the count of a dispatcher queue at which it reports its high watermark and reception pauses
        /// </summary>
        [ConfigurationProperty("QueueHighWatermark", IsRequired = false, DefaultValue = 50000)]
        public int QueueHighWatermark
        {
            get { return (int)this["QueueHighWatermark"]; }
            protected internal set { this["QueueHighWatermark"] = value; }
        }

        /// <summary>
        /// Gets or sets the capacity of a dispatcher queue (further elements are dropped)
        /// </summary>
        [ConfigurationProperty("QueueMaxCapacity", IsRequired = false, DefaultValue = 100000)]
        public int QueueMaxCapacity
        {
            get { return (int)this["QueueMaxCapacity"]; }
            protected internal set { this["QueueMaxCapacity"] = value; }
        }

        public override bool IsReadOnly()
        {
            return false;
        }
    }

    /// <summary>
    /// The remote dynamic settings: where and how often they are fetched
    /// </summary>
    public class SdkConfigurationDynamic : ConfigurationElement
    {
        protected internal SdkConfigurationDynamic()
        {
        }

        /// <summary>
        /// Gets a value indicating whether the dynamic settings are configured (their URL is set)
        /// </summary>
        public bool IsInitialized
        {
            get { return !string.IsNullOrEmpty(HttpUrl); }
        }

        /// <summary>
        /// Gets or sets the bookmaker id sent with the request (default: the common one)
        /// </summary>
        [ConfigurationProperty("BookmakerId", IsRequired = false, DefaultValue = null)]
        [CallbackValidator(Type = typeof(PropertyValidators), CallbackMethodName = "ValidateNullableInt")]
        public int? BookmakerId
        {
            get { return (int?)this["BookmakerId"]; }
            protected internal set { this["BookmakerId"] = value; }
        }

        /// <summary>
        /// Gets or sets the URL of the settings ({ID}, {NS} and {VER} are filled in, else appended)
        /// </summary>
        [ConfigurationProperty("HttpUrl", IsRequired = false, DefaultValue = null)]
        public string HttpUrl
        {
            get { return (string)this["HttpUrl"]; }
            protected internal set { this["HttpUrl"] = value; }
        }

        /// <summary>
        /// Gets or sets how long to wait for the answer
        /// </summary>
        [DynamicConfigItem]
        [ConfigurationProperty("HttpResponseTimeout", IsRequired = false, DefaultValue = "00:00:30")]
        [TypeConverter(typeof(TimeSpanConverter))]
        [PositiveTimeSpanValidator]
        public TimeSpan HttpResponseTimeout
        {
            get { return (TimeSpan)this["HttpResponseTimeout"]; }
            protected internal set { this["HttpResponseTimeout"] = value; }
        }

        /// <summary>
        /// Gets or sets the shortest wait between two fetches (zero or less: fetched once)
        /// </summary>
        [DynamicConfigItem]
        [ConfigurationProperty("MinFetchInterval", IsRequired = false, DefaultValue = "00:30:00")]
        [TypeConverter(typeof(TimeSpanConverter))]
        public TimeSpan MinFetchInterval
        {
            get { return (TimeSpan)this["MinFetchInterval"]; }
            protected internal set { this["MinFetchInterval"] = value; }
        }

        /// <summary>
        /// Gets or sets the longest wait between two fetches
        /// </summary>
        [DynamicConfigItem]
        [ConfigurationProperty("MaxFetchInterval", IsRequired = false, DefaultValue = "01:00:00")]
        [TypeConverter(typeof(TimeSpanConverter))]
        public TimeSpan MaxFetchInterval
        {
            get { return (TimeSpan)this["MaxFetchInterval"]; }
            protected internal set { this["MaxFetchInterval"] = value; }
        }

        /// <summary>
        /// Gets or sets the thumbprint the server's certificate must have (empty: any valid one)
        /// </summary>
        [ConfigurationProperty("SSLThumbprint", IsRequired = false, DefaultValue = null)]
        public string SSLThumbprint
        {
            get { return (string)this["SSLThumbprint"]; }
            protected internal set { this["SSLThumbprint"] = value; }
        }

        public override bool IsReadOnly()
        {
            return false;
        }
    }

    /// <summary>
    /// The Lcoo (pre-match odds over HTTP) feed: its account and polling
    /// </summary>
    public class SdkConfigurationLcoo : ConfigurationElementFeed
    {
        protected internal SdkConfigurationLcoo()
        {
        }

        /// <summary>
        /// Gets a value indicating whether the feed is configured (its password is set)
        /// </summary>
        public bool IsInitialized
        {
            get { return Password != null; }
        }

        /// <summary>
        /// Gets or sets the user name of the feed account
        /// </summary>
        [ConfigurationProperty("Username", IsRequired = false, DefaultValue = null)]
        public string Username
        {
            get { return (string)this["Username"]; }
            protected internal set { this["Username"] = value; }
        }

        /// <summary>
        /// Gets or sets the password of the feed account
        /// </summary>
        [ConfigurationProperty("Password", IsRequired = false, DefaultValue = null)]
        [TypeConverter(typeof(SecureStringConverter))]
        public SecureString Password
        {
            get { return (SecureString)this["Password"]; }
            protected internal set { this["Password"] = value; }
        }

        /// <summary>
        /// Gets or sets the name of the feed (queue) to fetch
        /// </summary>
        [ConfigurationProperty("FeedName", IsRequired = false, DefaultValue = null)]
        public string FeedName
        {
            get { return (string)this["FeedName"]; }
            protected internal set { this["FeedName"] = value; }
        }

        /// <summary>
        /// Gets or sets the URL the data is fetched from ({0} user, {1} password, {2} feed name)
        /// </summary>
        [ConfigurationProperty("DataFetchUrl", IsRequired = false, DefaultValue = null)]
        public string DataFetchUrl
        {
            get { return (string)this["DataFetchUrl"]; }
            protected internal set { this["DataFetchUrl"] = value; }
        }

        /// <summary>
        /// Gets or sets the URL that empties the feed's queue ({0} user, {1} password, {2} feed name)
        /// </summary>
        [ConfigurationProperty("ClearQueueUrl", IsRequired = false, DefaultValue = null)]
        public string ClearQueueUrl
        {
            get { return (string)this["ClearQueueUrl"]; }
            protected internal set { this["ClearQueueUrl"] = value; }
        }

        /// <summary>
        /// Gets or sets the wait before the first fetch
        /// </summary>
        [DynamicConfigItem]
        [ConfigurationProperty("InitialFetchDelay", IsRequired = false, DefaultValue = "00:00:01")]
        [TypeConverter(typeof(TimeSpanConverter))]
        public TimeSpan InitialFetchDelay
        {
            get { return (TimeSpan)this["InitialFetchDelay"]; }
            protected internal set { this["InitialFetchDelay"] = value; }
        }

        /// <summary>
        /// Gets or sets the wait between two fetches
        /// </summary>
        [DynamicConfigItem]
        [ConfigurationProperty("RegularFetchDelay", IsRequired = false, DefaultValue = "00:00:10")]
        [TypeConverter(typeof(TimeSpanConverter))]
        [PositiveTimeSpanValidator]
        public TimeSpan RegularFetchDelay
        {
            get { return (TimeSpan)this["RegularFetchDelay"]; }
            protected internal set { this["RegularFetchDelay"] = value; }
        }

        /// <summary>
        /// Gets or sets the time zone the fixture times are given in
        /// </summary>
        [ConfigurationProperty("FixtureTimezone", IsRequired = false, DefaultValue = "UTC")]
        public string FixtureTimezone
        {
            get { return (string)this["FixtureTimezone"]; }
            protected internal set { this["FixtureTimezone"] = value; }
        }
    }
}
