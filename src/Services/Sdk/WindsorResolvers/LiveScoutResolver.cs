using System;
using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.FeedProviders.LiveScout;
using Renlavan.SDK.FeedProviders.LiveScout.MessageProcessing;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.Services.Sdk.WindsorResolvers
{
    /// <summary>
    /// Initiates all the required classes for the LiveScout feed
    /// </summary>
    public class LiveScoutResolver
    {
        /// <summary>
        /// The <see cref="ILog"/> used to to log messages for <see cref="LiveScoutResolver"/> class
        /// </summary>
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveScoutResolver));

        /// <summary>
        /// The component container
        /// </summary>
        protected readonly Castle.Windsor.IWindsorContainer m_container;

        /// <summary>
        /// The <see cref="SdkConfigurationLiveScout"/> used to configure the LiveScout feed
        /// </summary>
        protected readonly SdkConfigurationLiveScout m_live_scout_config;

        /// <summary>
        /// The backend <see cref="IProtocolProvider"/> used as backend for the feed
        /// </summary>
        protected readonly IProtocolProvider m_protocol_provider;

        /// <summary>
        /// The <see cref="ProtocolProviderType"/> determining the feed type
        /// </summary>
        protected readonly ProtocolProviderType m_provider_type;

        /// <summary>
        /// The global <see cref="ISdkConfiguration"/> used to configure the SDK
        /// </summary>
        protected readonly ISdkConfiguration m_sdk_config;

        /// <summary>
        /// The <see cref="ISdkLogger"/> used for logging
        /// </summary>
        protected readonly ISdkLogger m_sdk_logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveScoutResolver"/> class.
        /// </summary>
        /// <param name="container">The <see cref="Castle.Windsor.IWindsorContainer"/> instance initialized with all mappings</param>
        /// <param name="provider_type">The <see cref="ProtocolProviderType"/> determining the feed type</param>
        /// <param name="protocol_provider">The <see cref="IProtocolProvider"/> to be used as backend provider</param>
        /// <param name="sdk_config">The global sdk <see cref="ISdkConfiguration"/></param>
        /// <param name="live_scout_config">The <see cref="SdkConfigurationLiveScout"/> used to initialize the feed</param>
        public LiveScoutResolver(Castle.Windsor.IWindsorContainer container, ProtocolProviderType provider_type, IProtocolProvider protocol_provider, ISdkConfiguration sdk_config, SdkConfigurationLiveScout live_scout_config)
        {
            if (container == null)
                throw new ArgumentNullException("container");
            if (live_scout_config == null)
                throw new ArgumentNullException("live_scout_config");
            if (sdk_config == null)
                throw new ArgumentNullException("sdk_config");
            if (protocol_provider == null)
                throw new ArgumentNullException("protocol_provider");

            m_container = container;
            m_protocol_provider = protocol_provider;
            // every component of this feed logs through the protocol provider's logger
            m_sdk_logger = m_protocol_provider.SdkLogger;
            m_live_scout_config = live_scout_config;
            m_sdk_config = sdk_config;
            m_provider_type = provider_type;
        }

        /// <summary>
        /// Initializes and registers all required components
        /// </summary>
        /// <param name="postfix">A <see cref="string" /> to be appended to registered component</param>
        public virtual void RegisterAll(string postfix)
        {
            // the feed provider resolves the entity factory, so it comes after it
            RegisterLiveScoutEntityFactory(postfix);
            RegisterLiveScoutFeedProvider(postfix);
        }

        /// <summary>
        /// Registers the LiveScout entity factory.
        /// </summary>
        /// <param name="postfix">The postfix appended to the component name</param>
        protected virtual void RegisterLiveScoutEntityFactory(string postfix)
        {
            string component_name = "LiveScoutEntityFactory" + postfix;
            g_log.Debug("Registering " + component_name);
            m_container.Register(Castle.MicroKernel.Registration.Component.For<LiveScoutEntityFactory>().Named(component_name).Instance(new LiveScoutEntityFactory()));
        }

        /// <summary>
        /// Registers the LiveScout feed provider, which is also the feed's <see cref="IFeedDispatcher"/>
        /// </summary>
        /// <param name="postfix">The postfix appended to the component name</param>
        protected virtual void RegisterLiveScoutFeedProvider(string postfix)
        {
            string component_name = "ILiveScout" + postfix;
            g_log.Debug("Registering " + component_name);

            LiveScoutEntityFactory entity_factory = m_container.Resolve<LiveScoutEntityFactory>("LiveScoutEntityFactory" + postfix);
            var new_object = new LiveScoutFeedProvider(m_container.Resolve<IStartable>(), m_protocol_provider, entity_factory, m_container.Resolve<IMessageDispatcher>(), m_live_scout_config, m_sdk_logger);
            m_container.Register(Castle.MicroKernel.Registration.Component.For<ILiveScout>().Named(component_name).Instance(new_object));
            m_container.Register(Castle.MicroKernel.Registration.Component.For<IFeedDispatcher>().Named("IFeedDispatcher" + postfix).Instance(new_object));
        }
    }
}
