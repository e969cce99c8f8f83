using System;
using System.Linq;
using log4net.Core;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.FeedProviders.Lcoo.Internal
{
    /// <summary>
    /// The <see cref="ILcoo"/> feed: turns each message the protocol provider reads into match, outright and
    /// three-ball entities and queues them at the message dispatcher, which hands them to the feed dispatcher;
    /// an unreadable or invalid message is reported through <see cref="OnFeedError"/> and skipped
    /// </summary>
    public class LcooFeedProvider : ILcoo
    {
        private readonly ILcooProtocolProvider m_protocol_provider;
        private readonly ILcooFeedDispatcher m_feed_dispatcher;
        private readonly IMessageDispatcher m_message_dispatcher;
        private readonly ILcooEntityFactory m_entity_factory;
        private readonly ISdkLogger m_sdk_logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="LcooFeedProvider"/> class
        /// </summary>
        /// <param name="protocol_provider">Polls and reads the messages</param>
        /// <param name="feed_dispatcher">Raises the client events</param>
        /// <param name="message_dispatcher">Queues the entities for the feed dispatcher</param>
        /// <param name="entity_factory">Builds the entities of a message</param>
        /// <param name="sdk_logger">The feed's logger</param>
        public LcooFeedProvider(ILcooProtocolProvider protocol_provider, ILcooFeedDispatcher feed_dispatcher, IMessageDispatcher message_dispatcher, ILcooEntityFactory entity_factory, ISdkLogger sdk_logger)
        {
            if (protocol_provider == null)
                throw new ArgumentNullException("protocol_provider");
            if (feed_dispatcher == null)
                throw new ArgumentNullException("feed_dispatcher");
            if (message_dispatcher == null)
                throw new ArgumentNullException("message_dispatcher");
            if (entity_factory == null)
                throw new ArgumentNullException("entity_factory");
            if (sdk_logger == null)
                throw new ArgumentNullException("sdk_logger");
            m_protocol_provider = protocol_provider;
            m_feed_dispatcher = feed_dispatcher;
            m_message_dispatcher = message_dispatcher;
            m_entity_factory = entity_factory;
            m_sdk_logger = sdk_logger;
            m_protocol_provider.OnParsedMessageReceived += ParsedMessageReceivedHandler;
            m_protocol_provider.OnInvalidMessageReceived += InvalidMessageReceivedHandler;
        }

        /// <summary>
        /// Occurs for each match of a message (fixture, odds, probabilities, results, goals, cards)
        /// </summary>
        public event EventHandler<MatchEventOdds> OnMatchEvent
        {
            add { m_feed_dispatcher.OnMatchEvent += value; }
            remove { m_feed_dispatcher.OnMatchEvent -= value; }
        }

        /// <summary>
        /// Occurs for each outright of a message
        /// </summary>
        public event EventHandler<OutrightEventOdds> OnOutrightEvent
        {
            add { m_feed_dispatcher.OnOutrightEvent += value; }
            remove { m_feed_dispatcher.OnOutrightEvent -= value; }
        }

        /// <summary>
        /// Occurs for each three-ball event of a message
        /// </summary>
        public event EventHandler<ThreeBallEventArgs> OnThreeBallEvent
        {
            add { m_feed_dispatcher.OnThreeBallEvent += value; }
            remove { m_feed_dispatcher.OnThreeBallEvent -= value; }
        }

        /// <summary>
        /// Occurs when a message is unreadable or invalid (it is skipped)
        /// </summary>
        public event EventHandler<FeedErrorEventArgs> OnFeedError
        {
            add { m_feed_dispatcher.OnFeedError += value; }
            remove { m_feed_dispatcher.OnFeedError -= value; }
        }

        /// <summary>
        /// Starts polling the feed's queue
        /// </summary>
        public void Start()
        {
            m_sdk_logger.LogClientInteraction(Level.Info, "Lcoo.Start");
            m_protocol_provider.Start();
        }

        /// <summary>
        /// Stops polling the feed's queue
        /// </summary>
        public void Stop()
        {
            m_sdk_logger.LogClientInteraction(Level.Info, "Lcoo.Stop");
            m_protocol_provider.Stop();
        }

        /// <summary>
        /// Empties the feed's queue on the server: the messages not yet fetched are dropped
        /// </summary>
        public void ClearQueue()
        {
            m_sdk_logger.LogClientInteraction(Level.Info, "Lcoo.ClearQueue");
            m_protocol_provider.ClearQueue();
        }

        private void ParsedMessageReceivedHandler(DalvemexBetData message)
        {
            LcooBetDataEntity bet_data;
            try
            {
                bet_data = m_entity_factory.BuildLcooEntity(message);
            }
            catch (Exception ex)
            {
                m_sdk_logger.LogInvalidMessage(Level.Info, "Invalid Lcoo message: " + ex.Message);
                m_feed_dispatcher.DispatchFeedError("Invalid Lcoo message: " + ex.Message);
                return;
            }
            foreach (var entity in bet_data.MatchEntities.Cast<LcooEntityBase>().Concat(bet_data.OutrightEntities).Concat(bet_data.ThreeBallEntities))
            {
                m_message_dispatcher.EnqueueEntity(ProtocolProviderType.LCOO, entity);
            }
        }

        private void InvalidMessageReceivedHandler(string data, Exception ex)
        {
            m_feed_dispatcher.DispatchFeedError(ex.Message);
        }
    }
}
