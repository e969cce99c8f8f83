using System;
using log4net;
using Renlavan.SDK.Common;

namespace Renlavan.SDK.Services.SdkConfiguration
{
    /// <summary>
    /// AppConfigWrapper - App.config wraper
    /// </summary>
    public class AppConfigWrapper : ISdkConfiguration
    {
        /// <summary>
        /// g_log
        /// </summary>
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(AppConfigWrapper));
        /// <summary>
        /// The sdk configuration
        /// </summary>
        private SdkConfigurationSection m_sdk_config_section;

        /// <summary>
        /// Makes a swap in Reload atomic with respect to the getters; callers still hold the
        /// returned element after the lock is released.
        /// </summary>
        private readonly object m_lock = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="AppConfigWrapper"/> class.
        /// </summary>
        /// <param name="section">The section.</param>
        public AppConfigWrapper(SdkConfigurationSection section)
        {
            m_sdk_config_section = section;
        }

        /// <summary>
        /// Occurs when [on configuration reloaded].
        /// </summary>
        public event SdkConfigurationDelegates.ConfigReloadedDelegate OnConfigurationReloaded;

        /// <summary>
        /// Gets the bet pal.
        /// </summary>
        /// <value>The bet pal.</value>
        SdkConfigurationLiveOddsBetPal ISdkConfiguration.BetPal
        {
            get
            {
                lock (m_lock)
                {
                    // Returns the element of the section held now; a later Reload does not change
                    // an element a caller already has.
                    return m_sdk_config_section.BetPal;
                }
            }
        }

        /// <summary>
        /// Gets the common.
        /// </summary>
        /// <value>The common.</value>
        SdkConfigurationCommon ISdkConfiguration.Common
        {
            get
            {
                lock (m_lock)
                {
                    return m_sdk_config_section.Common;
                }
            }
        }

        /// <summary>
        /// Gets the dynamic.
        /// </summary>
        /// <value>The dynamic.</value>
        SdkConfigurationDynamic ISdkConfiguration.Dynamic
        {
            get
            {
                lock (m_lock)
                {
                    return m_sdk_config_section.Dynamic;
                }
            }
        }

        /// <summary>
        /// Gets the live odds.
        /// </summary>
        /// <value>The live odds.</value>
        SdkConfigurationLiveOdds ISdkConfiguration.LiveOdds
        {
            get
            {
                lock (m_lock)
                {
                    return m_sdk_config_section.LiveOdds;
                }
            }
        }

        /// <summary>
        /// Gets the live odds bet types.
        /// </summary>
        /// <value>The live odds bet types.</value>
        SdkConfigurationLiveOddsBetTypes ISdkConfiguration.LiveOddsBetTypes
        {
            get
            {
                lock (m_lock)
                {
                    return m_sdk_config_section.LiveOddsBetTypes;
                }
            }
        }

        /// <summary>
        /// Gets the live odds vfl.
        /// </summary>
        /// <value>The live odds vfl.</value>
        SdkConfigurationLiveOddsVfl ISdkConfiguration.LiveOddsVfl
        {
            get
            {
                lock (m_lock)
                {
                    return m_sdk_config_section.LiveOddsVfl;
                }
            }
        }

        /// <summary>
        /// Gets the live odds vfc.
        /// </summary>
        /// <value>The live odds vfc.</value>
        SdkConfigurationLiveOddsVfc ISdkConfiguration.LiveOddsVfc
        {
            get
            {
                lock (m_lock)
                {
                    return m_sdk_config_section.LiveOddsVfc;
                }
            }
        }

        /// <summary>
        /// Gets the live odds vto.
        /// </summary>
        /// <value>The live odds vto.</value>
        SdkConfigurationLiveOddsVto ISdkConfiguration.LiveOddsVto
        {
            get
            {
                lock (m_lock)
                {
                    return m_sdk_config_section.LiveOddsVto;
                }
            }
        }

        /// <summary>
        /// Gets the live scout.
        /// </summary>
        /// <value>The live scout.</value>
        SdkConfigurationLiveScout ISdkConfiguration.LiveScout
        {
            get
            {
                lock (m_lock)
                {
                    return m_sdk_config_section.LiveScout;
                }
            }
        }

        /// <summary>
        /// Gets the message dispatcher.
        /// </summary>
        /// <value>The message dispatcher.</value>
        SdkConfigurationMessageDispatcher ISdkConfiguration.MessageDispatcher
        {
            get
            {
                lock (m_lock)
                {
                    return m_sdk_config_section.MessageDispatcher;
                }
            }
        }

        /// <summary>
        /// Gets the odds creator.
        /// </summary>
        /// <value>The odds creator.</value>
        SdkConfigurationOddsCreator ISdkConfiguration.OddsCreator
        {
            get
            {
                lock (m_lock)
                {
                    return m_sdk_config_section.OddsCreator;
                }
            }
        }

        /// <summary>
        /// Gets the persistent state.
        /// </summary>
        /// <value>The persistent state.</value>
        SdkConfigurationPersistentState ISdkConfiguration.PersistentState
        {
            get
            {
                lock (m_lock)
                {
                    return m_sdk_config_section.PersistentState;
                }
            }
        }

        /// <summary>
        /// Gets the lcoo.
        /// </summary>
        /// <value>The lcoo.</value>
        public SdkConfigurationLcoo Lcoo
        {
            get
            {
                lock (m_lock)
                {
                    return m_sdk_config_section.Lcoo;
                }
            }
        }

        /// <summary>
        /// Gets the live odds vbl.
        /// </summary>
        /// <value>The live odds vbl.</value>
        public SdkConfigurationLiveOddsVbl LiveOddsVbl
        {
            get
            {
                lock (m_lock)
                {
                    return m_sdk_config_section.LiveOddsVbl;
                }
            }
        }

        /// <summary>
        /// Gets the live odds vdr.
        /// </summary>
        /// <value>The live odds vdr.</value>
        public SdkConfigurationLiveOddsVdr LiveOddsVdr
        {
            get
            {
                lock (m_lock)
                {
                    return m_sdk_config_section.LiveOddsVdr;
                }
            }
        }

        /// <summary>
        /// Gets the live odds vhc.
        /// </summary>
        /// <value>The live odds vhc.</value>
        public SdkConfigurationLiveOddsVhc LiveOddsVhc
        {
            get
            {
                lock (m_lock)
                {
                    return m_sdk_config_section.LiveOddsVhc;
                }
            }
        }

        /// <summary>
        /// Gets the live plex.
        /// </summary>
        /// <value>The live plex.</value>
        public SdkConfigurationLiveOddsLivePlex LivePlex
        {
            get
            {
                lock (m_lock)
                {
                    return m_sdk_config_section.LivePlex;
                }
            }
        }

        /// <summary>
        /// Gets the soccer roulette.
        /// </summary>
        /// <value>The soccer roulette.</value>
        public SdkConfigurationLiveOddsSoccerRoulette SoccerRoulette
        {
            get
            {
                lock (m_lock)
                {
                    return m_sdk_config_section.SoccerRoulette;
                }
            }
        }

        /// <summary>
        /// Reloads the specified section.
        /// </summary>
        /// <param name="section">The section.</param>
        public void Reload(SdkConfigurationSection section)
        {
            lock (m_lock)
            {
                // The event is raised while still holding m_lock, so a handler may read the new
                // settings through this wrapper; doing so from another thread that the handler
                // waits on would deadlock.
                m_sdk_config_section = section;
                try
                {
                    if (OnConfigurationReloaded != null)
                    {
                        // The null check and the call are not atomic if a handler unsubscribes
                        // from another thread meanwhile.
                        OnConfigurationReloaded();
                    }
                }
                catch (Exception ex)
                {
                    g_log.Error("Unhandled exception caught in AppConfigWrapper.OnConfigurationReloaded call", ex);
                }
            }
        }
    }
}
