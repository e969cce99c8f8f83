using System;
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.ConnectionProviders;
using Renlavan.SDK.DataProviders;
using Renlavan.SDK.FeedProviders.Lcoo;
using Renlavan.SDK.FeedProviders.Lcoo.Internal;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.ReliableLog;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.Services.Sdk.WindsorResolvers
{
    /// <summary>
    /// Initiates all the required classes for the Lcoo feed
    /// </summary>
    public class LcooResolver
    {
        /// <summary>
        /// The <see cref="ILog"/> used to to log messages for <see cref="LcooResolver"/> class
        /// </summary>
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(LcooResolver));

        /// <summary>
        /// The component container
        /// </summary>
        private readonly Castle.Windsor.IWindsorContainer m_container;

        /// <summary>
        /// The Lcoo configuration
        /// </summary>
        private readonly SdkConfigurationLcoo m_feed_config;

        /// <summary>
        /// The <see cref="ILogInterceptor"/> instance used to log API calls
        /// </summary>
        private readonly ILogInterceptor m_log_interceptor;

        /// <summary>
        /// The <see cref="ILoggerData"/> used to define configuration for the <see cref="ISdkLogger"/>
        /// </summary>
        private readonly ILoggerData m_logger_data;

        /// <summary>
        /// The sdk configuration
        /// </summary>
        private readonly ISdkConfiguration m_sdk_config;

        /// <summary>
        /// Initializes a new instance of the <see cref="LcooResolver"/> class.
        /// </summary>
        /// <param name="container">The <see cref="Castle.Windsor.IWindsorContainer"/> instance initialized with all mappings</param>
        /// <param name="sdk_config">The global sdk <see cref="ISdkConfiguration"/></param>
        /// <param name="feed_config">The <see cref="SdkConfigurationLcoo"/> configuration</param>
        /// <param name="logger_data">The <see cref="ILoggerData"/> used to define configuration for the <see cref="ISdkLogger"/></param>
        /// <param name="log_interceptor">The <see cref="ILogInterceptor"/> instance used to log API calls</param>
        /// <exception cref="System.ArgumentNullException">Thrown if any of the required arguments are null</exception>
        public LcooResolver(Castle.Windsor.IWindsorContainer container, ISdkConfiguration sdk_config, SdkConfigurationLcoo feed_config, ILoggerData logger_data, ILogInterceptor log_interceptor)
        {
            // log_interceptor is not checked here; a null value is stored and passed on to the
            // SdkLogger only when logging is enabled.
            if (container == null)
                throw new ArgumentNullException("container");
            if (sdk_config == null)
                throw new ArgumentNullException("sdk_config");
            if (feed_config == null)
                throw new ArgumentNullException("feed_config");
            if (logger_data == null)
                throw new ArgumentNullException("logger_data");

            m_container = container;
            m_sdk_config = sdk_config;
            m_feed_config = feed_config;
            m_logger_data = logger_data;
            m_log_interceptor = log_interceptor;
        }

        /// <summary>
        /// Initializes and registers all required components
        /// </summary>
        /// <param name="postfix">A <see cref="string" /> to be appended to registered component</param>
        public virtual void RegisterAll(string postfix)
        {
            // Order matters: each later step resolves components registered by an earlier one
            // under the same postfix, so the logger must come first and the feed provider last.
            RegisterSdkLogger(postfix);
            RegisterLcooDataParser(postfix);
            RegisterQueueFetcher(postfix);
            RegisterIntervalFetcher(postfix);
            RegisterLcooEntityFactory(postfix);

            // The dispatcher and protocol provider resolve the logger, interval fetcher and parser
            // registered above, and the feed provider resolves all of them, so these three must
            // stay after the first five.
            RegisterFeedDispatcher(postfix);
            RegisterProtocolProvider(postfix);
            RegisterFeedProvider(postfix);
        }

        /// <summary>
        /// Initializes and registers <see cref="ISdkLogger"/> instance
        /// </summary>
        /// <param name="postfix">A <see cref="string" /> to be appended to registered component</param>
        protected virtual void RegisterSdkLogger(string postfix)
        {
            // The postfix keeps names unique per feed; registering the same name twice in one
            // container is rejected by Windsor, so each RegisterAll call needs a distinct postfix.
            string component_name = "ISdkLogger" + postfix;
            g_log.Debug("Registering " + component_name);
            ISdkLogger sdk_logger;
            // When logging is off a SafeSdkLogger is registered instead, so consumers always get a
            // non-null ISdkLogger under this name.
            if (m_sdk_config.Common.Logging)
            {
                sdk_logger = new SdkLogger.SdkLogger(m_sdk_config, m_logger_data, m_log_interceptor);
            }
            else
            {
                sdk_logger = new SafeSdkLogger();
            }

            // Instance registration hands the already built object to the container, so every
            // resolve of this name returns this same logger.
            m_container.Register(Castle.MicroKernel.Registration.Component.For<ISdkLogger>().Named(component_name).Instance(sdk_logger));
        }

        /// <summary>
        /// Initializes and registers <see cref="ILcooFeedDispatcher"/> instance
        /// </summary>
        /// <param name="postfix">A <see cref="string" /> to be appended to registered component</param>
        protected virtual void RegisterFeedDispatcher(string postfix)
        {
            string component_name = "ILcooFeedDispatcher" + postfix;
            g_log.Debug("Registering " + component_name);

            ISdkLogger sdk_logger = m_container.Resolve<ISdkLogger>("ISdkLogger" + postfix);
            ILcooFeedDispatcher new_object = new LcooFeedDispatcher(sdk_logger, ProtocolProviderType.LCOO);
            // Registered under both interfaces so it can be resolved by either ILcooFeedDispatcher
            // or IFeedDispatcher with this name.
            m_container.Register(Castle.MicroKernel.Registration.Component.For<ILcooFeedDispatcher, IFeedDispatcher>().Named(component_name).Instance(new_object));
        }

        /// <summary>
        /// Initializes and registers <see cref="ILcooProtocolProvider"/> instance
        /// </summary>
        /// <param name="postfix">A <see cref="string" /> to be appended to registered component</param>
        protected virtual void RegisterProtocolProvider(string postfix)
        {
            string component_name = "ILcooProtocolProvider" + postfix;
            g_log.Debug("Registering " + component_name);

            var interval_fetcher = m_container.Resolve<IIntervalFetcher>("IIntervalFetcher" + postfix);
            var parser = m_container.Resolve<ILcooDataParser>("ILcooDataParser" + postfix);
            ILcooProtocolProvider new_object = new LcooProtocolProvider(interval_fetcher, parser);
            m_container.Register(Castle.MicroKernel.Registration.Component.For<ILcooProtocolProvider>().Named(component_name).Instance(new_object));
        }

        /// <summary>
        /// Initializes and registers <see cref="ILcoo"/> instance
        /// </summary>
        /// <param name="postfix">A <see cref="string" /> to be appended to registered component</param>
        protected virtual void RegisterFeedProvider(string postfix)
        {
            string component_name = "ILcoo" + postfix;
            g_log.Debug("Registering " + component_name);

            ILcooProtocolProvider protocol_provider = m_container.Resolve<ILcooProtocolProvider>("ILcooProtocolProvider" + postfix);
            ILcooFeedDispatcher feed_dispatcher = m_container.Resolve<ILcooFeedDispatcher>("ILcooFeedDispatcher" + postfix);
            // Resolved without a name, so it relies on exactly one default IMessageDispatcher
            // already in the container, shared by all feeds.
            IMessageDispatcher message_dispatcher = m_container.Resolve<IMessageDispatcher>();
            ILcooEntityFactory entity_factory = m_container.Resolve<ILcooEntityFactory>("ILcooEntityFactory" + postfix);
            ISdkLogger sdk_logger = m_container.Resolve<ISdkLogger>("ISdkLogger" + postfix);
            ILcoo new_object = new LcooFeedProvider(protocol_provider, feed_dispatcher, message_dispatcher, entity_factory, sdk_logger);
            m_container.Register(Castle.MicroKernel.Registration.Component.For<ILcoo>().Named(component_name).Instance(new_object));
        }

        /// <summary>
        /// Initializes and registers <see cref="IQueueFetcher"/> instance
        /// </summary>
        /// <param name="postfix">A <see cref="string" /> to be appended to registered component</param>
        protected virtual void RegisterQueueFetcher(string postfix)
        {
            string component_name = "IQueueFetcher" + postfix;
            g_log.Debug("Registering " + component_name);

            // DataFetchUrl and ClearQueueUrl are format strings whose placeholders are filled in
            // order: {0} username, {1} plain-text password, {2} feed name.
            string url = string.Format(m_feed_config.DataFetchUrl, m_feed_config.Username, Common.Utils.StringUtils.SecureStringToString(m_feed_config.Password), m_feed_config.FeedName);
            string cleanup_url = string.Format(m_feed_config.ClearQueueUrl, m_feed_config.Username, Common.Utils.StringUtils.SecureStringToString(m_feed_config.Password), m_feed_config.FeedName);
            // The formatted URLs hold the decrypted password as an ordinary string.
            IQueueFetcher new_object = new HttpQueueFetcher(url, cleanup_url);
            m_container.Register(Castle.MicroKernel.Registration.Component.For<IQueueFetcher>().Named(component_name).Instance(new_object));
        }

        /// <summary>
        /// Initializes and registers <see cref="IIntervalFetcher"/> instance
        /// </summary>
        /// <param name="postfix">A <see cref="string" /> to be appended to registered component</param>
        protected virtual void RegisterIntervalFetcher(string postfix)
        {
            // The queue fetcher is resolved before the name is built, so RegisterQueueFetcher must
            // already have run for this postfix or the resolve fails.
            var queue_fetcher = m_container.Resolve<IQueueFetcher>("IQueueFetcher" + postfix);
            string component_name = "IIntervalFetcher" + postfix;
            g_log.Debug("Registering " + component_name);

            IIntervalFetcher new_object = new IntervalFetcher(queue_fetcher, m_feed_config.InitialFetchDelay, m_feed_config.RegularFetchDelay);
            m_container.Register(Castle.MicroKernel.Registration.Component.For<IIntervalFetcher>().Named(component_name).Instance(new_object));
        }

        /// <summary>
        /// Initializes and registers <see cref="LcooEntityFactory"/> instance
        /// </summary>
        /// <param name="postfix">A <see cref="string" /> to be appended to registered component</param>
        protected virtual void RegisterLcooEntityFactory(string postfix)
        {
            // FixtureTimeZone is static, so it is shared by every registered Lcoo feed and the
            // last resolver to run sets the value all of them use.
            LcooEntityHelper.FixtureTimeZone = m_feed_config.FixtureTimezone;

            string component_name = "ILcooEntityFactory" + postfix;
            g_log.Debug("Registering " + component_name);

            ILcooEntityFactory new_object = new LcooEntityFactory();
            m_container.Register(Castle.MicroKernel.Registration.Component.For<ILcooEntityFactory>().Named(component_name).Instance(new_object));
        }

        /// <summary>
        /// Initializes and registers <see cref="ILcooDataParser"/> instance
        /// </summary>
        /// <param name="postfix">A <see cref="string" /> to be appended to registered component</param>
        protected virtual void RegisterLcooDataParser(string postfix)
        {
            string component_name = "ILcooDataParser" + postfix;
            g_log.Debug("Registering " + component_name);

            // Depends on RegisterSdkLogger having run first for the same postfix.
            var logger = m_container.Resolve<ISdkLogger>("ISdkLogger" + postfix);
            ILcooDataParser new_object = new LcooDataParser(logger);
            m_container.Register(Castle.MicroKernel.Registration.Component.For<ILcooDataParser>().Named(component_name).Instance(new_object));
        }
    }
}
