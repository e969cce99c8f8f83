using System.ComponentModel;
using System.Configuration;
using log4net.Core;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.Services.SdkConfiguration
{
    /// <summary>
    /// The base of every feed's configuration element: buffers, schema strictness and log settings
    /// </summary>
    [DynamicConfigIgnoreClass]
    public abstract class ConfigurationElementFeed : ConfigurationElement
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationElementFeed"/> class
        /// </summary>
        protected internal ConfigurationElementFeed()
        {
        }

        /// <summary>
        /// Gets or sets the size of the receive buffer (0 for the feed's default)
        /// </summary>
        [ConfigurationProperty("ReceiveBufferSize", IsRequired = false, DefaultValue = 0)]
        [IntegerValidator(MinValue = 0)]
        public int ReceiveBufferSize
        {
            get { return (int)this["ReceiveBufferSize"]; }
            protected internal set { this["ReceiveBufferSize"] = value; }
        }

        /// <summary>
        /// Gets or sets the maximum size of one message (0 for the feed's default)
        /// </summary>
        [ConfigurationProperty("TotalBufferSize", IsRequired = false, DefaultValue = 0)]
        [IntegerValidator(MinValue = 0)]
        public int TotalBufferSize
        {
            get { return (int)this["TotalBufferSize"]; }
            protected internal set { this["TotalBufferSize"] = value; }
        }

        /// <summary>
        /// Gets or sets how strictly received messages are checked against the schema (see <see cref="SdkConfiguration.SchemaValidationStrictness"/>)
        /// </summary>
        [ConfigurationProperty("SchemaValidationStrictness", IsRequired = false, DefaultValue = 1)]
        [IntegerValidator(MinValue = 0, MaxValue = 4)]
        public int SchemaValidationStrictness
        {
            get { return (int)this["SchemaValidationStrictness"]; }
            protected internal set { this["SchemaValidationStrictness"] = value; }
        }

        /// <summary>
        /// Gets or sets the feed name used in the log (empty for the feed's default)
        /// </summary>
        [ConfigurationProperty("LoggingFeedName", IsRequired = false, DefaultValue = "")]
        public string LoggingFeedName
        {
            get { return (string)this["LoggingFeedName"]; }
            protected internal set { this["LoggingFeedName"] = value; }
        }

        /// <summary>
        /// Gets or sets the level of the alert log
        /// </summary>
        [ConfigurationProperty("AlertLogLevel", IsRequired = false, DefaultValue = "INFO")]
        [TypeConverter(typeof(LevelTypeConverter))]
        public Level AlertLogLevel
        {
            get { return (Level)this["AlertLogLevel"]; }
            protected internal set { this["AlertLogLevel"] = value; }
        }

        /// <summary>
        /// Gets or sets the level of the client interaction log
        /// </summary>
        [ConfigurationProperty("ClientInteractionLogLevel", IsRequired = false, DefaultValue = "INFO")]
        [TypeConverter(typeof(LevelTypeConverter))]
        public Level ClientInteractionLogLevel
        {
            get { return (Level)this["ClientInteractionLogLevel"]; }
            protected internal set { this["ClientInteractionLogLevel"] = value; }
        }

        /// <summary>
        /// Gets or sets the level of the dead letter log
        /// </summary>
        [ConfigurationProperty("DeadLetterLogLevel", IsRequired = false, DefaultValue = "INFO")]
        [TypeConverter(typeof(LevelTypeConverter))]
        public Level DeadLetterLogLevel
        {
            get { return (Level)this["DeadLetterLogLevel"]; }
            protected internal set { this["DeadLetterLogLevel"] = value; }
        }

        /// <summary>
        /// Gets or sets the level of the invalid message log
        /// </summary>
        [ConfigurationProperty("InvalidMsgLogLevel", IsRequired = false, DefaultValue = "INFO")]
        [TypeConverter(typeof(LevelTypeConverter))]
        public Level InvalidMsgLogLevel
        {
            get { return (Level)this["InvalidMsgLogLevel"]; }
            protected internal set { this["InvalidMsgLogLevel"] = value; }
        }

        /// <summary>
        /// Gets or sets the level of the traffic log
        /// </summary>
        [ConfigurationProperty("TrafficLogLevel", IsRequired = false, DefaultValue = "INFO")]
        [TypeConverter(typeof(LevelTypeConverter))]
        public Level TrafficLogLevel
        {
            get { return (Level)this["TrafficLogLevel"]; }
            protected internal set { this["TrafficLogLevel"] = value; }
        }

        /// <summary>
        /// Refuses an element read from the file that leaves out a required attribute. The .NET
        /// Framework does so itself, Mono does not, so the check is made here too.
        /// </summary>
        protected override void PostDeserialize()
        {
            base.PostDeserialize();
            foreach (PropertyInformation property in ElementInformation.Properties)
            {
                if (property.IsRequired && property.ValueOrigin != PropertyValueOrigin.SetHere)
                {
                    throw new ConfigurationErrorsException(string.Format("Required attribute '{0}' not found.", property.Name));
                }
            }
        }

        /// <summary>
        /// Determines whether this instance is read only
        /// </summary>
        public override bool IsReadOnly()
        {
            return false;
        }
    }
}
