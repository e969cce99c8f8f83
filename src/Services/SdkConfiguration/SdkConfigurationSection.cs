using System.Configuration;

namespace Renlavan.SDK.Services.SdkConfiguration
{
    /// <summary>
    /// Represents a section of SDK configuration file
    /// </summary>
    public class SdkConfigurationSection : ConfigurationSection, ISdkConfiguration
    {
        /// <summary>
        /// Occurs when configuration is reloaded from file
        /// </summary>
        public event SdkConfigurationDelegates.ConfigReloadedDelegate OnConfigurationReloaded;

        /// <summary>
        /// Initializes a new instance of the <see cref="SdkConfigurationSection" /> class.
        /// </summary>
        protected internal SdkConfigurationSection()
        {
        }

        /// <summary>
        /// Gets the feed configuration for BetPal
        /// </summary>
        /// <value>Instance of <see cref="SdkConfigurationLiveOdds"/>  representing the feed configuration for BetPal</value>
        [ConfigurationProperty("BetPal", IsRequired = false)]
        public SdkConfigurationLiveOddsBetPal BetPal
        {
            get
            {
                // For an element property, ConfigurationElement creates an instance with default
                // values when the file omits it, so this getter does not return null for a missing
                // element.
                return (SdkConfigurationLiveOddsBetPal)this["BetPal"];
            }

            protected internal set { this["BetPal"] = value; }
        }

        /// <summary>
        /// Gets the feed configuration for LivePlex
        /// </summary>
        /// <value>Instance of <see cref="SdkConfigurationLiveOdds"/>  representing the feed configuration for LivePlex</value>
        [ConfigurationProperty("LivePlex", IsRequired = false)]
        public SdkConfigurationLiveOddsLivePlex LivePlex
        {
            get
            {
                // As with the other element properties, a missing element yields an instance
                // filled with defaults.
                return (SdkConfigurationLiveOddsLivePlex)this["LivePlex"];
            }

            protected internal set { this["LivePlex"] = value; }
        }

        /// <summary>
        /// Gets the feed configuration for Soccer Roulette
        /// </summary>
        /// <value>Instance of <see cref="SdkConfigurationLiveOdds"/>  representing the feed configuration for Soccer Roulette</value>
        [ConfigurationProperty("SoccerRoulette", IsRequired = false)]
        public SdkConfigurationLiveOddsSoccerRoulette SoccerRoulette
        {
            get
            {
                return (SdkConfigurationLiveOddsSoccerRoulette)this["SoccerRoulette"];
            }

            protected internal set { this["SoccerRoulette"] = value; }
        }

        /// <summary>
        /// Gets the common configuration file section
        /// </summary>
        /// <value>A instance of <see cref="SdkConfigurationCommon"/> representing the common configuration</value>
        [ConfigurationProperty("Common", IsRequired = false)]
        public SdkConfigurationCommon Common
        {
            get
            {
                // Common is optional in the file.
                return (SdkConfigurationCommon)this["Common"];
            }

            protected internal set { this["Common"] = value; }
        }

        /// <summary>
        /// Gets the dynamic configuration file section
        /// </summary>
        /// <value>A instance of <see cref="SdkConfigurationDynamic"/> representing the dynamic configuration</value>
        [ConfigurationProperty("Dynamic", IsRequired = false)]
        public SdkConfigurationDynamic Dynamic
        {
            get
            {
                // Dynamic is optional in the file.
                return (SdkConfigurationDynamic)this["Dynamic"];
            }

            protected internal set { this["Dynamic"] = value; }
        }

        /// <summary>
        /// Gets the live odds feed configuration file section
        /// </summary>
        /// <value>A instance of <see cref="SdkConfigurationLiveOdds"/> representing live odds feed configuration</value>
        [ConfigurationProperty("LiveOdds", IsRequired = false)]
        public SdkConfigurationLiveOdds LiveOdds
        {
            get
            {
                // The concrete type is SdkConfigurationLiveOdds. LiveOddsVto uses a subclass of it
                // so that the two can be configured independently.
                return (SdkConfigurationLiveOdds)this["LiveOdds"];
            }

            protected internal set { this["LiveOdds"] = value; }
        }

        /// <summary>
        /// Gets the live odds feed bet types configuration file section
        /// </summary>
        /// <value>A instance of <see cref="SdkConfigurationLiveOddsBetTypes"/> representing live odds feed bet types configuration</value>
        [ConfigurationProperty("LiveOddsBetTypes", IsRequired = false)]
        public SdkConfigurationLiveOddsBetTypes LiveOddsBetTypes
        {
            get
            {
                return (SdkConfigurationLiveOddsBetTypes)this["LiveOddsBetTypes"];
            }

            protected internal set { this["LiveOddsBetTypes"] = value; }
        }

        /// <summary>
        /// Gets the live odds feed configuration file section
        /// </summary>
        /// <value>A instance of <see cref="SdkConfigurationLiveOddsVdr"/> representing live odds feed configuration</value>
        [ConfigurationProperty("LiveOddsVdr", IsRequired = false)]
        public SdkConfigurationLiveOddsVdr LiveOddsVdr
        {
            get
            {
                return (SdkConfigurationLiveOddsVdr)this["LiveOddsVdr"];
            }

            protected internal set { this["LiveOddsVdr"] = value; }
        }

        /// <summary>
        /// Gets the live odds feed configuration file section
        /// </summary>
        /// <value>A instance of <see cref="SdkConfigurationLiveOddsVfl"/> representing live odds feed configuration</value>
        [ConfigurationProperty("LiveOddsVfl", IsRequired = false)]
        public SdkConfigurationLiveOddsVfl LiveOddsVfl
        {
            get
            {
                return (SdkConfigurationLiveOddsVfl)this["LiveOddsVfl"];
            }

            protected internal set { this["LiveOddsVfl"] = value; }
        }

        /// <summary>
        /// Gets the live odds feed configuration file section
        /// </summary>
        /// <value>A instance of <see cref="SdkConfigurationLiveOddsVfc"/> representing live odds feed configuration</value>
        [ConfigurationProperty("LiveOddsVfc", IsRequired = false)]
        public SdkConfigurationLiveOddsVfc LiveOddsVfc
        {
            get
            {
                return (SdkConfigurationLiveOddsVfc)this["LiveOddsVfc"];
            }

            protected internal set { this["LiveOddsVfc"] = value; }
        }

        /// <summary>Gets the live odds feed configuration file section</summary>
        /// <value>
        ///   A instance of <see cref="SdkConfigurationLiveOddsVbl"/> representing live odds feed
        /// configuration
        /// </value>
        [ConfigurationProperty("LiveOddsVbl", IsRequired = false)]
        public SdkConfigurationLiveOddsVbl LiveOddsVbl
        {
            get
            {
                return (SdkConfigurationLiveOddsVbl)this["LiveOddsVbl"];
            }

            protected internal set { this["LiveOddsVbl"] = value; }
        }

        /// <summary>
        /// Gets the live odds feed configuration file section
        /// </summary>
        /// <value>A instance of <see cref="SdkConfigurationLiveOddsVto"/> representing live odds feed configuration</value>
        [ConfigurationProperty("LiveOddsVto", IsRequired = false)]
        public SdkConfigurationLiveOddsVto LiveOddsVto
        {
            get
            {
                // This uses the SdkConfigurationLiveOddsVto subclass, which holds the same
                // settings as LiveOdds but is read from its own element.
                return (SdkConfigurationLiveOddsVto)this["LiveOddsVto"];
            }

            protected internal set { this["LiveOddsVto"] = value; }
        }

        /// <summary>
        /// Gets the live odds feed configuration file section
        /// </summary>
        /// <value>A instance of <see cref="SdkConfigurationLiveOddsVhc"/> representing live odds feed configuration</value>
        [ConfigurationProperty("LiveOddsVhc", IsRequired = false)]
        public SdkConfigurationLiveOddsVhc LiveOddsVhc
        {
            get
            {
                return (SdkConfigurationLiveOddsVhc)this["LiveOddsVhc"];
            }

            protected internal set { this["LiveOddsVhc"] = value; }
        }

        /// <summary>
        /// Gets the live score feed configuration file section
        /// </summary>
        /// <value>A instance of <see cref="SdkConfigurationLiveScout"/> representing
        /// live score feed configuration</value>
        [ConfigurationProperty("LiveScout", IsRequired = false)]
        public SdkConfigurationLiveScout LiveScout
        {
            get
            {
                // Because an empty element is created when the element is absent, check
                // IsInitialized rather than null to find out whether scout credentials were
                // supplied.
                return (SdkConfigurationLiveScout)this["LiveScout"];
            }

            protected internal set { this["LiveScout"] = value; }
        }

        /// <summary>
        /// Gets the message dispatcher configuration file section
        /// </summary>
        /// <value>A instance of <see cref="SdkConfigurationMessageDispatcher"/> representing
        /// message dispatcher configuration file section</value>
        [ConfigurationProperty("MessageDispatcher", IsRequired = false)]
        public SdkConfigurationMessageDispatcher MessageDispatcher
        {
            get
            {
                // When this element is absent, every dispatcher setting holds its attribute
                // default, for example three dispatchers.
                return (SdkConfigurationMessageDispatcher)this["MessageDispatcher"];
            }

            protected internal set { this["MessageDispatcher"] = value; }
        }

        /// <summary>
        /// Gets or sets the odds creator configuration section
        /// </summary>
        /// <value>A instance of <see cref="SdkConfigurationOddsCreator"/> representing
        /// odds creator configuration file section</value>
        [ConfigurationProperty("OddsCreator", IsRequired = false)]
        public SdkConfigurationOddsCreator OddsCreator
        {
            get
            {
                // When this element is absent, Password is null and IsInitialized returns false.
                return (SdkConfigurationOddsCreator) this["OddsCreator"];
            }
            protected internal set { this["OddsCreator"] = value; }
        }

        /// <summary>
        /// Gets or sets the lcoo configuration.
        /// </summary>
        /// <value>
        /// The lcoo configuration.
        /// </value>
        [ConfigurationProperty("Lcoo", IsRequired = false)]
        public SdkConfigurationLcoo Lcoo
        {
            get
            {
                return (SdkConfigurationLcoo) this["Lcoo"];
            }
            protected internal set { this["Lcoo"] = value; }
        }

        /// <summary>
        /// Gets or sets the state persistence configuration section
        /// </summary>
        /// <value>A instance of <see cref="SdkConfigurationPersistentState"/> representing
        /// state configuration file section</value>
        [ConfigurationProperty("PersistentState", IsRequired = false)]
        public SdkConfigurationPersistentState PersistentState
        {
            get
            {
                // When this element is absent, the persistence defaults apply, including
                // sdkstate.db as the filename.
                return (SdkConfigurationPersistentState)this["PersistentState"];
            }
            protected internal set { this["PersistentState"] = value; }
        }

        /// <summary>
        /// Determines whether this instance is read only
        /// </summary>
        /// <returns><c>true</c> if  is readonly; otherwise, <c>false</c></returns>
        public override bool IsReadOnly()
        {
            // The section itself also reports as writable, so element properties can be replaced
            // at runtime through the protected internal setters.
            return false;
        }
    }
}
