using log4net;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.DataProviders;
using Renlavan.SDK.FeedProviders.LiveOdds.Internal;
using Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.Services.SdkConfiguration;

namespace Renlavan.SDK.Services.Sdk.WindsorResolvers
{
    /// <summary>
    /// Initiates all the required classes for the LiveOdds feed
    /// </summary>
    public class LiveOddsLivePlexResolver : LiveOddsResolver
    {
        /// <summary>
        /// The <see cref="ILog"/> used to to log messages for <see cref="LiveOddsBetpalResolver"/> class
        /// </summary>
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveOddsBetpalResolver));

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveOddsLivePlexResolver"/> class.
        /// </summary>
        /// <param name="container">The <see cref="Castle.Windsor.IWindsorContainer"/> instance initialized with all mappings</param>
        /// <param name="provider_type">The <see cref="ProtocolProviderType"/> determining the feed type</param>
        /// <param name="protocol_provider">The <see cref="IProtocolProvider"/> to be used as backend provider</param>
        /// <param name="sdk_config">The global sdk <see cref="ISdkConfiguration"/></param>
        /// <param name="live_odds_config">The <see cref="SdkConfigurationLiveOdds"/> used to initialize the feed</param>
        public LiveOddsLivePlexResolver(Castle.Windsor.IWindsorContainer container, ProtocolProviderType provider_type, IProtocolProvider protocol_provider, ISdkConfiguration sdk_config, SdkConfigurationLiveOdds live_odds_config)
            : base(container, provider_type, protocol_provider, sdk_config, live_odds_config)
        {
        }

        /// <summary>
        /// Registers the live odds feed provider
        /// NOTE: This differs between feeds!
        /// </summary>
        /// <param name="postfix">The postfix.</param>
        protected override void RegisterLiveOddsFeedProvider(string postfix)
        {
            // This logger is created for typeof(LiveOddsBetpalResolver), so its messages appear
            // under that logger name.
            string component_name = "ILiveOdds" + postfix;
            g_log.Debug("Registering " + component_name);

            ILiveOddsFeedMonitor feed_monitor = m_container.Resolve<ILiveOddsFeedMonitor>("ILiveOddsFeedMonitor" + postfix);
            // Resolved as the concrete LiveOddsEntityFactory although the base registers it as
            // ILiveOddsEntityFactory; Windsor checks this against the registered service type.
            LiveOddsEntityFactory entity_factory = m_container.Resolve<LiveOddsEntityFactory>("LiveOddsEntityFactory" + postfix);
            ILiveOddsTypeProvider type_provider = m_container.Resolve<ILiveOddsTypeProvider>("ILiveOddsTypeProvider" + postfix);
            LiveOddsFeedDispatcher dispatcher = m_container.Resolve<LiveOddsFeedDispatcher>("LiveOddsFeedDispatcher" + postfix);
            ILiveOddsRequestProducer producer = m_container.Resolve<ILiveOddsRequestProducer>("ILiveOddsRequestProducer" + postfix);
            IErrorManager errorManager = m_container.Resolve<IErrorManager>("IErrorManager" + postfix);
            ITimeKeeper time_keeper =m_container.Resolve<ITimeKeeper>("ITimeKeeper" + postfix);
            // No test manager is passed here, unlike the base provider, so a test manager built by
            // the base constructor goes unused by this feed.
            ILiveOdds new_object = new LiveOddsFeedProviderLivePlex(m_container.Resolve<IStartable>(), m_protocol_provider, feed_monitor, entity_factory, type_provider, dispatcher, producer, errorManager, time_keeper, m_sdk_logger);
            m_container.Register(Castle.MicroKernel.Registration.Component.For<ILiveOdds>().Named(component_name).Instance(new_object));
            // ReSharper disable once SuspiciousTypeConversion.Global - allowing an external feed to push messages downstream
            ((LiveOddsFeedProviderLivePlex)new_object).RegisterMessageDispatcher(m_container.Resolve<IMessageDispatcher>());

            // ReSharper disable once SuspiciousTypeConversion.Global - allowing the ALO feed to push messages downstream
            ((IErrorManager)errorManager).RegisterMessageDispatcher(m_container.Resolve<IMessageDispatcher>());
        }
    }
}
