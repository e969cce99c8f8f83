using System;
using System.Diagnostics;
using log4net;
using log4net.Core;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.FeedProviders.Lcoo.Internal
{
    /// <summary>
    /// Raises the Lcoo feed's client events
    /// </summary>
    public interface ILcooFeedDispatcher : IFeedDispatcher
    {
        /// <summary>
        /// Occurs for each match entity dispatched
        /// </summary>
        event EventHandler<MatchEventOdds> OnMatchEvent;

        /// <summary>
        /// Occurs for each outright entity dispatched
        /// </summary>
        event EventHandler<OutrightEventOdds> OnOutrightEvent;

        /// <summary>
        /// Occurs for each three-ball entity dispatched
        /// </summary>
        event EventHandler<ThreeBallEventArgs> OnThreeBallEvent;

        /// <summary>
        /// Occurs when a message is unreadable or invalid
        /// </summary>
        event EventHandler<FeedErrorEventArgs> OnFeedError;

        /// <summary>
        /// Tells the client that a message was skipped (on the calling thread)
        /// </summary>
        /// <param name="message">Why it was skipped</param>
        void DispatchFeedError(string message);
    }

    /// <summary>
    /// An <see cref="ILcooFeedDispatcher"/>: hands each entity to the client's handler on the calling thread;
    /// an exception of the handler is logged and fails the dispatch
    /// </summary>
    public class LcooFeedDispatcher : ILcooFeedDispatcher
    {
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(LcooFeedDispatcher));

        private readonly ISdkLogger m_sdk_logger;
        private readonly ProtocolProviderType m_provider_type;

        /// <summary>
        /// Initializes a new instance of the <see cref="LcooFeedDispatcher"/> class
        /// </summary>
        /// <param name="sdk_logger">The feed's logger</param>
        /// <param name="provider_type">The feed this dispatcher serves</param>
        public LcooFeedDispatcher(ISdkLogger sdk_logger, ProtocolProviderType provider_type)
        {
            if (sdk_logger == null)
                throw new ArgumentNullException("sdk_logger");
            m_sdk_logger = sdk_logger;
            m_provider_type = provider_type;
        }

        /// <summary>
        /// Occurs for each match entity dispatched
        /// </summary>
        public event EventHandler<MatchEventOdds> OnMatchEvent;

        /// <summary>
        /// Occurs for each outright entity dispatched
        /// </summary>
        public event EventHandler<OutrightEventOdds> OnOutrightEvent;

        /// <summary>
        /// Occurs for each three-ball entity dispatched
        /// </summary>
        public event EventHandler<ThreeBallEventArgs> OnThreeBallEvent;

        /// <summary>
        /// Occurs when a message is unreadable or invalid
        /// </summary>
        public event EventHandler<FeedErrorEventArgs> OnFeedError;

        /// <summary>
        /// Gets the feed this dispatcher serves
        /// </summary>
        public ProtocolProviderType ProviderType
        {
            get { return m_provider_type; }
        }

        /// <summary>
        /// Hands a match, outright or three-ball entity to the client
        /// </summary>
        /// <param name="entity">The entity</param>
        /// <returns>FAILED for another entity or when the client's handler throws</returns>
        public DispatchStatus DispatchEntity(EntityBase entity)
        {
            try
            {
                if (entity is MatchEntity)
                {
                    Raise(OnMatchEvent, new MatchEventOdds { MatchEntity = (MatchEntity)entity }, "OnMatchEvent");
                }
                else if (entity is OutrightEntity)
                {
                    Raise(OnOutrightEvent, new OutrightEventOdds { OutrightEntity = (OutrightEntity)entity }, "OnOutrightEvent");
                }
                else if (entity is ThreeBallEntity)
                {
                    Raise(OnThreeBallEvent, new ThreeBallEventArgs { ThreeBallEntity = (ThreeBallEntity)entity }, "OnThreeBallEvent");
                }
                else
                {
                    g_log.Warn("Cannot dispatch entity " + (entity == null ? "null" : entity.GetType().ToString()));
                    return DispatchStatus.FAILED;
                }
            }
            catch (Exception ex)
            {
                m_sdk_logger.LogClientInteraction(Level.Error, "Unhandled Lcoo client exception for event (" + entity.GetType() + ")", ex);
                return DispatchStatus.FAILED;
            }
            return DispatchStatus.SUCCESSFUL;
        }

        /// <summary>
        /// Tells the client that a message was skipped (on the calling thread)
        /// </summary>
        /// <param name="message">Why it was skipped</param>
        public void DispatchFeedError(string message)
        {
            try
            {
                Raise(OnFeedError, new FeedErrorEventArgs { LocalTimestamp = DateTime.UtcNow, Cause = ErrorCause.PARSE, Severity = ErrorSeverity.ERROR, ErrorMessage = message }, "OnFeedError");
            }
            catch (Exception ex)
            {
                m_sdk_logger.LogClientInteraction(Level.Error, "Lcoo.OnFeedError", ex);
            }
        }

        private void Raise<T>(EventHandler<T> handler, T args, string name) where T : EventArgs
        {
            if (handler == null)
            {
                m_sdk_logger.LogClientInteraction(Level.Warn, "Client not subscribed to Lcoo." + name);
                return;
            }
            var watch = Stopwatch.StartNew();
            handler(this, args);
            m_sdk_logger.LogClientInteraction(Level.Info, "Lcoo." + name, watch.Elapsed);
        }
    }
}
