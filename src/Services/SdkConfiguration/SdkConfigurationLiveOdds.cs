using System;
using System.ComponentModel;
using System.Configuration;
using System.Security;
using Renlavan.SDK.Services.SdkConfiguration.Converters;

namespace Renlavan.SDK.Services.SdkConfiguration
{
    /// <summary>
    /// A configuration section element used for configuration of the live odds feed
    /// </summary>
    public class SdkConfigurationLiveOdds : SdkConfigurationLiveFeed
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SdkConfigurationLiveOdds"/> class
        /// </summary>
        protected internal SdkConfigurationLiveOdds()
        {
        }

        /// <summary>
        /// Gets a value indicating whether the feed is configured (its bookmaker key is set)
        /// </summary>
        public bool IsInitialized
        {
            get { return BookmakerKey != null; }
        }

        /// <summary>
        /// Gets or sets the bookmaker key the feed logs in with
        /// </summary>
        [ConfigurationProperty("BookmakerKey", IsRequired = false, DefaultValue = null)]
        [TypeConverter(typeof(SecureStringConverter))]
        public SecureString BookmakerKey
        {
            get { return (SecureString)this["BookmakerKey"]; }
            protected internal set { this["BookmakerKey"] = value; }
        }

        /// <summary>
        /// Gets or sets whether odds are translated into the configured languages
        /// </summary>
        [DynamicConfigItem]
        [ConfigurationProperty("LocalizeOdds", IsRequired = false, DefaultValue = true)]
        public bool LocalizeOdds
        {
            get { return (bool)this["LocalizeOdds"]; }
            set { this["LocalizeOdds"] = value; }
        }

        /// <summary>
        /// Gets or sets the languages requested for odds texts (comma separated)
        /// </summary>
        [ConfigurationProperty("Languages", IsRequired = false, DefaultValue = "en")]
        [TypeConverter(typeof(StringArrayConverter))]
        public string[] Languages
        {
            get { return (string[])this["Languages"]; }
            protected internal set { this["Languages"] = value; }
        }

        /// <summary>
        /// Gets or sets the languages requested for meta data (comma separated)
        /// </summary>
        [ConfigurationProperty("MetaLanguages", IsRequired = false, DefaultValue = "en")]
        [TypeConverter(typeof(StringArrayConverter))]
        public string[] MetaLanguages
        {
            get { return (string[])this["MetaLanguages"]; }
            protected internal set { this["MetaLanguages"] = value; }
        }

        /// <summary>
        /// Gets or sets the longest time window of one meta (event list) request
        /// </summary>
        [DynamicConfigItem]
        [ConfigurationProperty("MaxMetaRequestInterval", IsRequired = false, DefaultValue = "7.00:00:00")]
        [TypeConverter(typeof(TimeSpanConverter))]
        [PositiveTimeSpanValidator]
        public TimeSpan MaxMetaRequestInterval
        {
            get { return (TimeSpan)this["MaxMetaRequestInterval"]; }
            protected internal set { this["MaxMetaRequestInterval"] = value; }
        }

        /// <summary>
        /// Gets or sets the wait before the state of erroneous events is requested again
        /// </summary>
        [DynamicConfigItem]
        [ConfigurationProperty("ErrorRecoveryDelay", IsRequired = false, DefaultValue = "00:00:10")]
        [TypeConverter(typeof(TimeSpanConverter))]
        [PositiveTimeSpanValidator]
        public TimeSpan ErrorRecoveryDelay
        {
            get { return (TimeSpan)this["ErrorRecoveryDelay"]; }
            protected internal set { this["ErrorRecoveryDelay"] = value; }
        }

        /// <summary>
        /// Gets or sets the most events recovered by one request
        /// </summary>
        [DynamicConfigItem]
        [ConfigurationProperty("ErrorRecoveryMaxChunkSize", IsRequired = false, DefaultValue = 100)]
        [IntegerValidator(MinValue = 1, MaxValue = 1000)]
        public int ErrorRecoveryMaxChunkSize
        {
            get { return (int)this["ErrorRecoveryMaxChunkSize"]; }
            protected internal set { this["ErrorRecoveryMaxChunkSize"] = value; }
        }

        /// <summary>
        /// Gets or sets how often ended events are cleaned up
        /// </summary>
        [DynamicConfigItem]
        [ConfigurationProperty("CleanupInterval", IsRequired = false, DefaultValue = "00:10:00")]
        [TypeConverter(typeof(TimeSpanConverter))]
        [PositiveTimeSpanValidator]
        public TimeSpan CleanupInterval
        {
            get { return (TimeSpan)this["CleanupInterval"]; }
            protected internal set { this["CleanupInterval"] = value; }
        }

        /// <summary>
        /// Gets or sets the age after which an event without news is cleaned up
        /// </summary>
        [DynamicConfigItem]
        [ConfigurationProperty("CleanupMaxAge", IsRequired = false, DefaultValue = "1.00:00:00")]
        [TypeConverter(typeof(TimeSpanConverter))]
        [PositiveTimeSpanValidator]
        public TimeSpan CleanupMaxAge
        {
            get { return (TimeSpan)this["CleanupMaxAge"]; }
            protected internal set { this["CleanupMaxAge"] = value; }
        }
    }

    /// <summary>
    /// A configuration section element used for configuration of the BetPal feed
    /// </summary>
    public class SdkConfigurationLiveOddsBetPal : SdkConfigurationLiveOdds
    {
        protected internal SdkConfigurationLiveOddsBetPal()
        {
        }
    }

    /// <summary>
    /// A configuration section element used for configuration of the LivePlex feed
    /// </summary>
    public class SdkConfigurationLiveOddsLivePlex : SdkConfigurationLiveOdds
    {
        protected internal SdkConfigurationLiveOddsLivePlex()
        {
        }
    }

    /// <summary>
    /// A configuration section element used for configuration of the Soccer Roulette feed
    /// </summary>
    public class SdkConfigurationLiveOddsSoccerRoulette : SdkConfigurationLiveOdds
    {
        protected internal SdkConfigurationLiveOddsSoccerRoulette()
        {
        }
    }

    /// <summary>
    /// A configuration section element used for configuration of the Vfl live odds feed
    /// </summary>
    public class SdkConfigurationLiveOddsVfl : SdkConfigurationLiveOdds
    {
        protected internal SdkConfigurationLiveOddsVfl()
        {
        }
    }

    /// <summary>
    /// A configuration section element used for configuration of the Vfc live odds feed
    /// </summary>
    public class SdkConfigurationLiveOddsVfc : SdkConfigurationLiveOdds
    {
        protected internal SdkConfigurationLiveOddsVfc()
        {
        }
    }

    /// <summary>
    /// A configuration section element used for configuration of the Vdr live odds feed
    /// </summary>
    public class SdkConfigurationLiveOddsVdr : SdkConfigurationLiveOdds
    {
        protected internal SdkConfigurationLiveOddsVdr()
        {
        }
    }

    /// <summary>
    /// A configuration section element used for configuration of the Vhc live odds feed
    /// </summary>
    public class SdkConfigurationLiveOddsVhc : SdkConfigurationLiveOdds
    {
        protected internal SdkConfigurationLiveOddsVhc()
        {
        }
    }

    /// <summary>
    /// The live odds bet types configuration element: where the bet-type catalogue is fetched from
    /// </summary>
    public class SdkConfigurationLiveOddsBetTypes : ConfigurationElement
    {
        protected internal SdkConfigurationLiveOddsBetTypes()
        {
        }

        /// <summary>
        /// Gets or sets the URL of the bet-type catalogue (the languages are appended as lang=..; none: no catalogue)
        /// </summary>
        [ConfigurationProperty("Url", IsRequired = false, DefaultValue = null)]
        public string Url
        {
            get { return (string)this["Url"]; }
            protected internal set { this["Url"] = value; }
        }

        public override bool IsReadOnly()
        {
            return false;
        }
    }
}
