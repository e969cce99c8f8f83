using System;
using System.ComponentModel;
using System.Configuration;
using System.Security;
using Renlavan.SDK.Common;
using Renlavan.SDK.Services.SdkConfiguration.Converters;

namespace Renlavan.SDK.Services.SdkConfiguration
{
    /// <summary>
    /// The base class for live configuration files
    /// </summary>
    [DynamicConfigIgnoreClass]
    public abstract class SdkConfigurationLiveFeed : ConfigurationElementFeed
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SdkConfigurationLiveFeed"/> class
        /// </summary>
        protected internal SdkConfigurationLiveFeed()
        {
        }

        /// <summary>
        /// Gets or sets the bookmaker id
        /// </summary>
        /// <value>The bookmaker id</value>
        [ConfigurationProperty("BookmakerId", IsRequired = false, DefaultValue = null)]
        [CallbackValidator(Type = typeof(PropertyValidators), CallbackMethodName = "ValidateNullableInt")]
        public int? BookmakerId
        {
            get
            {
                // DefaultValue is null and the type is nullable, so an absent attribute reads as
                // null rather than 0. The callback validator runs on values that are set.
                return (int?)this["BookmakerId"];
            }

            // The setter writes into the element's property bag. This only succeeds at runtime
            // because IsReadOnly is overridden to return false.
            protected internal set { this["BookmakerId"] = value; }
        }

        /// <summary>
        /// Gets or sets maximum amount of a time that can elapse between 2 "Alive" messages received from the server
        /// </summary>
        /// <value>The connection timeout.</value>
        [DynamicConfigItem]
        [ConfigurationProperty("ClientAliveMsgTimeout", IsRequired = false, DefaultValue = "00:00:00")]
        [TimeSpanValidator]
        [TypeConverter(typeof(TimeSpanConverter))]
        public TimeSpan ClientAliveMsgTimeout
        {
            get
            {
                // The default of 00:00:00 is zero. TimeSpanValidator with no bounds set does not
                // reject zero, unlike the PositiveTimeSpanValidator used on the reconnect
                // settings.
                return (TimeSpan)this["ClientAliveMsgTimeout"];
            }

            protected internal set { this["ClientAliveMsgTimeout"] = value; }
        }

        /// <summary>
        /// Gets or sets the event request limiter interval (after reaching the max allowed requests within this interval, limiter prevents subsequent requests until interval passes)
        /// </summary>
        /// <value>The event request limiter interval</value>
        [DynamicConfigItem]
        [ConfigurationProperty("EventRequestLimiterInterval", IsRequired = false, DefaultValue = "00:00:00")]
        [TypeConverter(typeof(TimeSpanConverter))]
        public TimeSpan EventRequestLimiterInterval
        {
            get
            {
                // This property has no validator, so zero or negative intervals are accepted as
                // written. It is paired with EventRequestLimiterNumber.
                return (TimeSpan)this["EventRequestLimiterInterval"];
            }

            protected internal set { this["EventRequestLimiterInterval"] = value; }
        }

        /// <summary>
        /// Gets or sets the number of max allowed event requests within the interval (0 to disable limiter)
        /// </summary>
        /// <value>The event request limiter number</value>
        [DynamicConfigItem]
        [ConfigurationProperty("EventRequestLimiterNumber", IsRequired = false, DefaultValue = 0)]
        public int EventRequestLimiterNumber
        {
            get
            {
                // No range validator is applied. The default of 0 is the value the property
                // summary describes as disabling the limiter.
                return (int)this["EventRequestLimiterNumber"];
            }

            protected internal set { this["EventRequestLimiterNumber"] = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating the feed entry point host (no protocol or port specified)
        /// </summary>
        /// <value>The entry point host</value>
        [ConfigurationProperty("Hostname", IsRequired = false, DefaultValue = null)]
        public string Hostname
        {
            get
            {
                // A null default means the attribute is optional and reads as null when absent.
                // Per the summary, the value should not include a scheme or a port.
                return (string)this["Hostname"];
            }

            protected internal set { this["Hostname"] = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether SSL certificates should be validated
        /// </summary>
        /// <value><c>true</c> if insecure communication should be used(SSL certificates are not validated); otherwise, <c>false</c> for
        /// encrypted communication</value>
        [ConfigurationProperty("Insecure", IsRequired = false, DefaultValue = false)]
        public bool Insecure
        {
            get
            {
                // Insecure and UseSSL are separate flags, and neither property constrains the
                // other.
                return (bool)this["Insecure"];
            }

            protected internal set { this["Insecure"] = value; }
        }

        /// <summary>
        /// Gets or sets time to wait until data flow is re-established if invalid data has been received.
        /// </summary>
        /// <value>The invalid data reconnect wait.</value>
        [DynamicConfigItem]
        [ConfigurationProperty("InvalidDataReconnectWait", IsRequired = false, DefaultValue = "00:00:10")]
        [TypeConverter(typeof(TimeSpanConverter))]
        [PositiveTimeSpanValidator]
        public TimeSpan InvalidDataReconnectWait
        {
            get
            {
                // PositiveTimeSpanValidator means zero is rejected here. The default is 10
                // seconds.
                return (TimeSpan)this["InvalidDataReconnectWait"];
            }

            protected internal set { this["InvalidDataReconnectWait"] = value; }
        }

        /// <summary>
        /// Gets or sets login limiter minute interval (after reaching the max allowed logins within this interval, limiter prevents subsequent login attempts until interval passes)
        /// </summary>
        /// <value>The login limiter interval</value>
        [DynamicConfigItem]
        [ConfigurationProperty("LoginLimiterInterval", IsRequired = false, DefaultValue = "00:00:00")]
        [TypeConverter(typeof(TimeSpanConverter))]
        public TimeSpan LoginLimiterInterval
        {
            get
            {
                // No validator is applied, so any TimeSpan is accepted. The limiter is governed by
                // this value together with LoginLimiterNumber.
                return (TimeSpan)this["LoginLimiterInterval"];
            }

            protected internal set { this["LoginLimiterInterval"] = value; }
        }

        /// <summary>
        /// Gets or sets the number of max allowed logins within the interval (0 to disable limiter)
        /// </summary>
        /// <value>The login limiter number</value>
        [DynamicConfigItem]
        [ConfigurationProperty("LoginLimiterNumber", IsRequired = false, DefaultValue = 0)]
        public int LoginLimiterNumber
        {
            get
            {
                return (int)this["LoginLimiterNumber"];
            }

            protected internal set { this["LoginLimiterNumber"] = value; }
        }

        /// <summary>
        /// Gets or sets the maximum number of seconds to wait to reconnect
        /// </summary>
        /// <value>The maximum reconnect wait time</value>
        [DynamicConfigItem]
        [ConfigurationProperty("MaxReconnectWait", IsRequired = false, DefaultValue = "00:00:15")]
        [TypeConverter(typeof(TimeSpanConverter))]
        [PositiveTimeSpanValidator]
        public TimeSpan MaxReconnectWait
        {
            get
            {
                // The default of 15 seconds is greater than the MinReconnectWait default of 5
                // seconds. Nothing in this class enforces that Max is at least Min.
                return (TimeSpan)this["MaxReconnectWait"];
            }

            protected internal set { this["MaxReconnectWait"] = value; }
        }

        /// <summary>
        /// Gets or sets the maximum number of event ids in one request
        /// </summary>
        /// <value>The maximum requested event ids.</value>
        [DynamicConfigItem]
        [ConfigurationProperty("MaxRequestEventIds", IsRequired = false, DefaultValue = 100)]
        [IntegerValidator(MinValue = 1, MaxValue = 1000)]
        public int MaxRequestEventIds
        {
            get
            {
                // IntegerValidator limits the value to 1–1000, which means a request always
                // carries at least one id. The default is 100.
                return (int)this["MaxRequestEventIds"];
            }

            protected internal set { this["MaxRequestEventIds"] = value; }
        }

        /// <summary>
        /// Gets or sets the maximum time allowance in case max allowed requests per minute is exceeded
        /// </summary>
        /// <value>The maximum request time allowance.</value>
        [DynamicConfigItem]
        [ConfigurationProperty("MaxRequestTimeAllowance", IsRequired = false, DefaultValue = "00:00:10")]
        [TypeConverter(typeof(TimeSpanConverter))]
        public TimeSpan MaxRequestTimeAllowance
        {
            get
            {
                // No validator is applied, so zero or negative values pass through unchanged.
                return (TimeSpan)this["MaxRequestTimeAllowance"];
            }

            protected internal set { this["MaxRequestTimeAllowance"] = value; }
        }

        /// <summary>
        /// Gets or sets the maximum age of a server timestamp when recovering
        /// </summary>
        /// <value>The maximum age of the server timestamp</value>
        [DynamicConfigItem]
        [ConfigurationProperty("MaxServerTimestampAge", IsRequired = false, DefaultValue = "00:05:00")]
        [TypeConverter(typeof(TimeSpanConverter))]
        [PositiveTimeSpanValidator]
        public TimeSpan MaxServerTimestampAge
        {
            get
            {
                // The default is 5 minutes. Zero is rejected by PositiveTimeSpanValidator.
                return (TimeSpan)this["MaxServerTimestampAge"];
            }

            protected internal set { this["MaxServerTimestampAge"] = value; }
        }

        /// <summary>
        /// Gets or sets the maximum time skew between server and client timestamp for a snapshot item to be considered valid
        /// </summary>
        /// <value>The maximum snapshot item time skew.</value>
        [DynamicConfigItem]
        [ConfigurationProperty("MaxTimeSkew", IsRequired = false, DefaultValue = "00:00:00")]
        [TimeSpanValidator]
        [TypeConverter(typeof(TimeSpanConverter))]
        public TimeSpan MaxTimeSkew
        {
            get
            {
                // The default is zero. Because TimeSpanValidator is used without bounds, zero
                // passes validation.
                return (TimeSpan)this["MaxTimeSkew"];
            }

            protected internal set { this["MaxTimeSkew"] = value; }
        }

        /// <summary>
        /// Gets or sets the minimum number of seconds to wait to reconnect
        /// </summary>
        /// <value>The minimum reconnect wait time</value>
        [DynamicConfigItem]
        [ConfigurationProperty("MinReconnectWait", IsRequired = false, DefaultValue = "00:00:05")]
        [TypeConverter(typeof(TimeSpanConverter))]
        [PositiveTimeSpanValidator]
        public TimeSpan MinReconnectWait
        {
            get
            {
                // The default is 5 seconds, and the value must be positive.
                return (TimeSpan)this["MinReconnectWait"];
            }

            protected internal set { this["MinReconnectWait"] = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating the feed entry point port
        /// </summary>
        /// <value>The entry point port</value>
        [ConfigurationProperty("Port", IsRequired = false, DefaultValue = 0)]
        [IntegerValidator(MinValue = 0, MaxValue = 65535)]
        public int Port
        {
            get
            {
                // The range is 0–65535, the valid TCP port range. The default of 0 means no port
                // was given in the file.
                return (int)this["Port"];
            }

            protected internal set { this["Port"] = value; }
        }

        /// <summary>
        /// Gets or sets the time to wait for a packet to be received until a reconnect is performed
        /// </summary>
        /// <value>The receive timeout</value>
        [DynamicConfigItem]
        [ConfigurationProperty("ReceiveTimeout", IsRequired = false, DefaultValue = "00:00:00")]
        [TimeSpanValidator]
        [TypeConverter(typeof(TimeSpanConverter))]
        public TimeSpan ReceiveTimeout
        {
            get
            {
                // The default of zero passes the unbounded TimeSpanValidator.
                return (TimeSpan)this["ReceiveTimeout"];
            }

            protected internal set { this["ReceiveTimeout"] = value; }
        }
                
        /// <summary>
        /// Gets or sets the request limiter minute interval (after reaching the max allowed requests within this interval, limiter prevents subsequent requests until interval passes)
        /// </summary>
        /// <value>The request limiter interval</value>
        [DynamicConfigItem]
        [ConfigurationProperty("RequestLimiterInterval", IsRequired = false, DefaultValue = "00:00:00")]
        [TypeConverter(typeof(TimeSpanConverter))]
        public TimeSpan RequestLimiterInterval 
        {
            get
            {
                // No validator is applied. This interval works together with RequestLimiterNumber.
                return (TimeSpan)this["RequestLimiterInterval"];
            }

            protected internal set { this["RequestLimiterInterval"] = value; }
        }

        /// <summary>
        /// Gets or sets the number of max allowed requests within the interval (0 to disable limiter)
        /// </summary>
        /// <value>The request limiter number</value>
        [DynamicConfigItem]
        [ConfigurationProperty("RequestLimiterNumber", IsRequired = false, DefaultValue = 0)]
        public int RequestLimiterNumber
        {
            get
            {
                // No range validator is applied. The default is 0, which the summary documents as
                // disabling the limiter.
                return (int)this["RequestLimiterNumber"];
            }

            protected internal set { this["RequestLimiterNumber"] = value; }
        }

        /// <summary>
        /// Gets or sets the time to wait for a send to complete
        /// </summary>
        /// <value>The send timeout</value>
        [DynamicConfigItem]
        [ConfigurationProperty("SendTimeout", IsRequired = false, DefaultValue = "00:00:00")]
        [TimeSpanValidator]
        [TypeConverter(typeof(TimeSpanConverter))]
        public TimeSpan SendTimeout
        {
            get
            {
                // The default is zero, and zero passes validation.
                return (TimeSpan)this["SendTimeout"];
            }

            protected internal set { this["SendTimeout"] = value; }
        }

        /// <summary>
        /// Gets or sets minimum amount of a time that can elapse between 2 "Alive" messages sent from the server
        /// </summary>
        /// <value>The server alive message timeout.</value>
        [DynamicConfigItem]
        [ConfigurationProperty("ServerAliveMsgTimeout", IsRequired = false, DefaultValue = "00:00:00")]
        [TimeSpanValidator]
        [TypeConverter(typeof(TimeSpanConverter))]
        public TimeSpan ServerAliveMsgTimeout
        {
            get
            {
                // The default is zero, and zero passes validation.
                return (TimeSpan)this["ServerAliveMsgTimeout"];
            }

            protected internal set { this["ServerAliveMsgTimeout"] = value; }
        }

        /// <summary>
        /// Gets or sets the SSL certificate thumbprint which will be used in communication with the live feed
        /// </summary>
        /// <value>The SSL certificate thumbprint</value>
        [ConfigurationProperty("SSLThumbprint", IsRequired = false, DefaultValue = null)]
        public string SSLThumbprint
        {
            get
            {
                // A null default means the attribute is optional.
                return (string)this["SSLThumbprint"];
            }

            protected internal set { this["SSLThumbprint"] = value; }
        }

        /// <summary>
        /// Gets a value indicating whether test messages should be used
        /// </summary>
        /// <value><c>true</c> if test messages should be used; otherwise, <c>false</c> for standard messages</value>
        [ConfigurationProperty("Test", IsRequired = false, DefaultValue = false)]
        public bool Test
        {
            get
            {
                return (bool)this["Test"];
            }

            protected internal set { this["Test"] = value; }
        }

        /// <summary>
        /// Gets or sets the maximum number of ping samples to keep in the time keeper
        /// </summary>
        /// <value>The maximum number of ping samples to keep in the time keeper</value>
        [DynamicConfigItem]
        [ConfigurationProperty("TimeKeeperMaxSamples", IsRequired = false, DefaultValue = 10)]
        public int TimeKeeperMaxSamples
        {
            get
            {
                // No range validator is applied, so zero or negative sample counts are accepted as
                // written. The default is 10.
                return (int)this["TimeKeeperMaxSamples"];
            }

            protected internal set { this["TimeKeeperMaxSamples"] = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the sdk will use SSL
        /// </summary>
        /// <value><c>true</c> if  to use secure communication, otherwise, <c>false</c></value>
        [ConfigurationProperty("UseSSL", IsRequired = false, DefaultValue = true)]
        public bool UseSSL
        {
            get
            {
                // The default is true, so SSL is used unless the file sets it to false.
                return (bool)this["UseSSL"];
            }

            protected internal set { this["UseSSL"] = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether restart should happen after an error occurred while parsing received data.
        /// </summary>
        /// <value><c>true</c> if restart should happen; otherwise, <c>false</c>.</value>
        [ConfigurationProperty("RestartOnParseError", IsRequired = false, DefaultValue = false)]
        public bool RestartOnParseError
        {
            get
            {
                // The default is false.
                return (bool)this["RestartOnParseError"];
            }

            protected internal set { this["RestartOnParseError"] = value; }
        }

        /// <summary>
        /// Determines whether this instance is read only
        /// </summary>
        /// <returns><c>true</c> if  is readonly; otherwise, <c>false</c></returns>
        public override bool IsReadOnly()
        {
            return false;
        }
    }
    /// <summary>
    /// Represents the live odds feed configuration file section.
    /// </summary>
    /// <seealso cref="Renlavan.SDK.Services.SdkConfiguration.SdkConfigurationLiveOdds" />
    public class SdkConfigurationLiveOddsVto : SdkConfigurationLiveOdds
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SdkConfigurationLiveOddsVto"/> class
        /// </summary>
        protected internal SdkConfigurationLiveOddsVto()
        {  }
    }
    /// <summary>
    /// Configuration element representing message dispatching settings
    /// </summary>
    /// <seealso cref="T:System.Configuration.ConfigurationElement" />
    public class SdkConfigurationMessageDispatcher : ConfigurationElement
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SdkConfigurationMessageDispatcher"/> class
        /// </summary>
        protected internal SdkConfigurationMessageDispatcher()
        {
        }

        /// <summary>
        /// Gets or sets how long a dispatcher thread will wait to be pinged before declared unresponsive
        /// </summary>
        /// <value>The dispatcher thread ping timeout</value>
        [DynamicConfigItem]
        [ConfigurationProperty("DispatcherThreadPingTimeout", IsRequired = false, DefaultValue = "00:00:05")]
        [TypeConverter(typeof(TimeSpanConverter))]
        [PositiveTimeSpanValidator]
        public TimeSpan DispatcherThreadPingTimeout
        {
            get
            {
                // The value must be positive. The default is 5 seconds.
                return (TimeSpan)this["DispatcherThreadPingTimeout"];
            }

            protected internal set { this["DispatcherThreadPingTimeout"] = value; }
        }

        /// <summary>
        /// Gets or sets the health check interval
        /// </summary>
        /// <value>The health check interval</value>
        [DynamicConfigItem]
        [ConfigurationProperty("HealthCheckInterval", IsRequired = false, DefaultValue = "00:00:01")]
        [TypeConverter(typeof(TimeSpanConverter))]
        [PositiveTimeSpanValidator]
        public TimeSpan HealthCheckInterval
        {
            get
            {
                // The value must be positive. The default is 1 second.
                return (TimeSpan)this["HealthCheckInterval"];
            }

            protected internal set { this["HealthCheckInterval"] = value; }
        }

        /// <summary>
        /// Gets or sets the maximum number of events the system can dispatch per second
        /// </summary>
        /// <value>The maximum dispatch events per second</value>
        [DynamicConfigItem]
        [ConfigurationProperty("MaxDispatchEventsPerSecond", IsRequired = false, DefaultValue = Int32.MaxValue)]
        [IntegerValidator(MinValue = 1)]
        public int MaxDispatchEventsPerSecond
        {
            get
            {
                // The default is Int32.MaxValue, which in practice leaves dispatching unthrottled.
                // Zero is rejected by the minimum of 1.
                return (int)this["MaxDispatchEventsPerSecond"];
            }

            protected internal set { this["MaxDispatchEventsPerSecond"] = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating the number of parallel dispatcher threads
        /// </summary>
        /// <value>The number of dispatchers</value>
        [ConfigurationProperty("NumDispatchers", IsRequired = false, DefaultValue = 3)]
        [IntegerValidator(MinValue = 1,MaxValue = 64)]
        public int NumDispatchers
        {
            // NumDispatchers has no DynamicConfigItem attribute, unlike the other dispatcher
            // settings.
            get
            {
                // The value is limited to 1–64 threads. The default is 3.
                return (int)this["NumDispatchers"];
            }

            protected internal set { this["NumDispatchers"] = value; }
        }

        /// <summary>
        /// Determines whether this instance is read only
        /// </summary>
        /// <returns><c>true</c> if  is readonly; otherwise, <c>false</c></returns>
        public override bool IsReadOnly()
        {
            return false;
        }
    }
    /// <summary>
    /// Represents the feed login configuration element
    /// </summary>
    /// <seealso cref="Renlavan.SDK.Services.SdkConfiguration.ConfigurationElementFeed" />
    public class SdkConfigurationOddsCreator : ConfigurationElementFeed
    {
        /// <summary>
        /// Gets a value indicating whether this instance is initialized.
        /// </summary>
        /// <value><c>true</c> if this instance is initialized; otherwise, <c>false</c>.</value>
        public bool IsInitialized
        {
            get
            {
                // Only the password's presence is checked; Username plays no part in this result.
                return Password != null;
            }
        }
                
        /// <summary>
        /// Gets or sets the password for odds creator access.
        /// </summary>
        /// <value>The password.</value>
        [ConfigurationProperty("Password", IsRequired = true)]
        [TypeConverter(typeof(SecureStringConverter))]
        public SecureString Password
        {
            get
            {
                // The text is converted into a SecureString by SecureStringConverter when the
                // element is read.
                return (SecureString)this["Password"];
            }

            protected internal set { this["Password"] = value; }
        }

        /// <summary>
        /// Gets or sets the username for odds creator access.
        /// </summary>
        /// <value>
        /// The username.
        /// </value>
        [ConfigurationProperty("Username", IsRequired = true)]
        public string Username
        {
            get
            {
                return (string)this["Username"];
            }

            protected internal set { this["Username"] = value; }
        }


    }
    /// <summary>
    /// Configuration element representing persistent message data settings
    /// </summary>
    /// <seealso cref="T:System.Configuration.ConfigurationElement" />
    public class SdkConfigurationPersistentState : ConfigurationElement
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SdkConfigurationPersistentState"/> class
        /// </summary>
        protected internal SdkConfigurationPersistentState()
        {
        }

        /// <summary>
        /// Gets or sets the expire data check interval
        /// </summary>
        /// <value>The expire data check interval</value>
        [DynamicConfigItem]
        [ConfigurationProperty("ExpireInterval", IsRequired = false, DefaultValue = "00:01:00")]
        [TypeConverter(typeof(TimeSpanConverter))]
        [PositiveTimeSpanValidator]
        public TimeSpan ExpireInterval
        {
            get
            {
                // The default is 1 minute, and the value must be positive.
                return (TimeSpan)this["ExpireInterval"];
            }

            protected internal set { this["ExpireInterval"] = value; }
        }

        /// <summary>
        /// Gets or sets the flush interval
        /// </summary>
        /// <value>The flush interval</value>
        [DynamicConfigItem]
        [ConfigurationProperty("FlushInterval", IsRequired = false, DefaultValue = "00:00:05")]
        [TypeConverter(typeof(TimeSpanConverter))]
        [PositiveTimeSpanValidator]
        public TimeSpan FlushInterval
        {
            get
            {
                // The default is 5 seconds, and the value must be positive.
                return (TimeSpan)this["FlushInterval"];
            }

            protected internal set { this["FlushInterval"] = value; }
        }

        /// <summary>
        /// Gets or sets the maximum age of saved persistent item
        /// </summary>
        /// <value>The maximum age</value>
        [DynamicConfigItem]
        [ConfigurationProperty("MaxAge", IsRequired = false, DefaultValue = "5:00:00:00")]
        [TypeConverter(typeof(TimeSpanConverter))]
        [PositiveTimeSpanValidator]
        public TimeSpan MaxAge
        {
            get
            {
                // "5:00:00:00" is parsed as 5 days, not 5 hours. The value must be positive.
                return (TimeSpan)this["MaxAge"];
            }

            protected internal set { this["MaxAge"] = value; }
        }

        /// <summary>
        /// Gets or sets the maximum number of items to save in one DB transaction
        /// </summary>
        /// <value>The maximum flush batch size</value>
        [DynamicConfigItem]
        [ConfigurationProperty("MaxFlushBatchSize", IsRequired = false, DefaultValue = 64)]
        [IntegerValidator(MinValue = 1, MaxValue = 512)]
        public int MaxFlushBatchSize
        {
            get
            {
                // The value is limited to 1–512 items per transaction. The default is 64.
                return (int)this["MaxFlushBatchSize"];
            }

            protected internal set { this["MaxFlushBatchSize"] = value; }
        }

        /// <summary>
        /// Gets or sets the filesystem path to the sqlite database to use for state persistence, e.g. c:/temp
        /// </summary>
        /// <value>The filesystem path to the sqlite database to use for state persistence</value>
        [DynamicConfigItem]
        [ConfigurationProperty("SqliteDatabaseDirectory", IsRequired = false, DefaultValue = "")]
        public string SqliteDatabaseDirectory
        {
            get
            {
                // The default is an empty string rather than null.
                return (string)this["SqliteDatabaseDirectory"];
            }

            // This setter is public, unlike most setters in these elements, so any caller can
            // change it.
            set { this["SqliteDatabaseDirectory"] = value; }
        }

        /// <summary>
        /// Gets or sets the filename for the sqlite database to use for state persistence, e.g. temp.db
        /// </summary>
        /// <value>The filename for the sqlite database to use for state persistence</value>
        [DynamicConfigItem]
        [ConfigurationProperty("SqliteDatabaseFilename", IsRequired = false, DefaultValue = "sdkstate.db")]
        public string SqliteDatabaseFilename
        {
            get
            {
                // The default filename is sdkstate.db.
                return (string)this["SqliteDatabaseFilename"];
            }

            // This setter is also public.
            set { this["SqliteDatabaseFilename"] = value; }
        }

        /// <summary>
        /// Determines whether this instance is read only
        /// </summary>
        /// <returns><c>true</c> if  is readonly; otherwise, <c>false</c></returns>
        public override bool IsReadOnly()
        {
            // Returning false allows these values to be set after the element has been loaded.
            return false;
        }
    }
}
