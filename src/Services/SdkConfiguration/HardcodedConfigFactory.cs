using log4net;
using Renlavan.SDK.Common;

namespace Renlavan.SDK.Services.SdkConfiguration
{
    /// <summary>
    /// Hardcoded configuration
    /// </summary>
    public class HardcodedConfigFactory : IConfigFactory
    {
        /// <summary>
        /// Declared but not used in this class.
        /// </summary>
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(HardcodedConfigFactory));
        private ISdkConfiguration m_config;

        /// <summary>
        /// Initializes a new instance of the <see cref="HardcodedConfigFactory"/> class.
        /// </summary>
        public HardcodedConfigFactory(ISdkConfiguration config)
        {
            // Kept as given; BuildConfig returns this same instance every time, and null is not
            // checked.
            m_config = config;
        }

        /// <summary>
        /// Builds the configuration.
        /// </summary>
        /// <returns>ISdkConfiguration.</returns>
        public ISdkConfiguration BuildConfig()
        {
            return m_config;
        }
    }
}
