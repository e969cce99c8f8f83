using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using log4net.Core;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Internal.Interfaces;
using Renlavan.SDK.FeedProviders.LiveOdds.Outrights;
using Renlavan.SDK.Services.SdkLogger;
using Task = System.Threading.Tasks.Task;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// Class responsible for dispatching live odds entities with outrights
    /// </summary>
    public class LiveOddsWithOutrightsDispatcher : LiveOddsFeedDispatcher, ILiveOddsWithOutrightsDispatcher,IFeedWithOutrightsRecoveryDispatcher
    {
        /// <summary>
        /// The <see cref="IFakeBetStop"/> object used to create artificial betstop
        /// </summary>
        private readonly IFakeBetStopFactoryWithOutrights m_outright_fake_bet_stop_factory;

        /// <summary>
        /// Occurs when an <code>AliveWithOutrights</code> is received
        /// </summary>
        public virtual event EventHandler<AliveWithOutrightsEventArgs> OnAliveWithOutrights;

        /// <summary>
        /// Occurs when an <code>OutrightBetCancel</code> is received
        /// </summary>
        public virtual event EventHandler<OutrightBetCancelEventArgs> OnOutrightBetCancel;

        /// <summary>
        /// Occurs when an <code>OutrightBetClear</code> is received
        /// </summary>
        public virtual event EventHandler<OutrightBetClearEventArgs> OnOutrightBetClear;

        /// <summary>
        /// Occurs when an <code>OutrightBetStart</code> is received
        /// </summary>
        public virtual event EventHandler<OutrightBetStartEventArgs> OnOutrightBetStart;

        /// <summary>
        /// Occurs when an <code>OutrightBetStop</code> is received
        /// </summary>
        public virtual event EventHandler<OutrightBetStopEventArgs> OnOutrightBetStop;

        /// <summary>
        /// Occurs when an <code>OutrightOddsChange</code> is received
        /// </summary>
        public virtual event EventHandler<OutrightOddsChangeEventArgs> OnOutrightOddsChange;

        /// <summary>
        /// Occurs when outright status is received as a result of user request
        /// </summary>
        public virtual event EventHandler<EventDataReceivedEventArgs> OnOutrightStatus;

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveOddsWithOutrightsDispatcher" /> class
        /// </summary>
        /// <param name="feed_monitor">Liveodds feed monitor</param>
        /// <param name="provider_type">The <see cref="ProtocolProviderType"/> entry for the <see cref="LiveOddsFeedDispatcher"/></param>
        /// <param name="sdk_logger">A logger implementing the<see cref="ISdkLogger"/> interface</param>
        /// <param name="fake_betstop_factory">The <see cref="IFakeBetStop"/> object used to create artificial betstop</param>
        /// <param name="server_timekeeper">Server time keeper to handle connection to retriever</param>
        public LiveOddsWithOutrightsDispatcher(ILiveOddsFeedMonitor feed_monitor, ProtocolProviderType provider_type, ISdkLogger sdk_logger, IFakeBetStopFactoryWithOutrights fake_betstop_factory, ITimeKeeper server_timekeeper)
            : base(feed_monitor, provider_type, sdk_logger, fake_betstop_factory, server_timekeeper)
        {
            // The base class receives the same factory; a second typed reference is kept because
            // only this interface can build outright bet stops.
            m_outright_fake_bet_stop_factory = fake_betstop_factory;
        }

        /// <summary>
        /// Raises the event identified by the provided handler and arguments
        /// </summary>
        /// <typeparam name="T">A type inheriting from <see cref="EventArgs"/></typeparam>
        /// <param name="handler">An <see cref="EventHandler{T}"/> to be invoked</param>
        /// <param name="eventArgs">An argument to be passed when the event is raised</param>
        /// <param name="eventName">Name of the event</param>
        /// <returns>True if event was raised, otherwise false</returns>
        /// <exception cref="ArgumentNullException">Provided event is null</exception>"
        private bool raiseEvent<T>(EventHandler<T> handler, T eventArgs, string eventName) where T : EventArgs
        {
            // Null args fail loudly, while a missing handler is only logged and reported as false,
            // so callers can tell a bad message from an unsubscribed client.
            if (eventArgs == null)
            {
                throw new ArgumentNullException("eventArgs");
            }

            // The shared stopwatch must exist before it is restarted below; it is static, so
            // concurrent dispatches overwrite each other's timing.
            EnsureStopwatch();

            if (handler == null)
            {
                // No subscriber is not an error: the warning is logged and the caller skips its
                // own delivery log, since nothing was timed.
                m_sdk_logger.LogClientInteraction(Level.Warn,
                    string.Format("Client not subscribed to Odds[{0}].{1}", ProviderType, eventName), null);
                return false;
            }

            // Only the handler call is timed, so the elapsed value logged afterwards is the
            // client's processing time alone.
            g_stop_watch.Restart();

            // Exceptions from the client handler propagate and leave the stopwatch running;
            // DispatchEntity catches them and reports FAILED.
            handler(this, eventArgs);

            g_stop_watch.Stop();

            return true;
        }

        /// <summary>
        /// Dispatches the specified alive to the client
        /// </summary>
        /// <param name="alive">The <see cref="AliveWithOutrights" /> to be dispatched to the client</param>
        private void Dispatch(AliveWithOutrights alive)
        {
            // An alive is dropped only when both lists are null or empty; either list alone is
            // enough to forward it.
            if (alive.EventHeaders == null || !alive.EventHeaders.Any())
            {
                if (alive.OutrightHeaders == null || !alive.OutrightHeaders.Any())
                {
                    m_sdk_logger.LogClientInteraction(Level.Debug, "Discarding AliveWithOutrights client event notify: empty match and outright headers");
                    g_log.Warn("Discarding AliveWithOutrights client event notify: empty match and outright headers");
                    return;
                }
            }

            // When no client is subscribed, nothing was delivered, so the delivery log is skipped.
            if (!raiseEvent(OnAliveWithOutrights, new AliveWithOutrightsEventArgs(alive), "OnAliveWithOutrights"))
            {
                return;
            }

            // Debug takes precedence over Info, so only one log line is written per delivery; the
            // header lists are joined only when debug is on.
            if (m_sdk_logger.IsDebugEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
            {
                // Either header list may be null here, so counts print empty and the joins fall
                // back to empty sequences.
                m_sdk_logger.LogClientInteraction(Level.Debug,
                    string.Format("Odds[{0}].AliveWithOutrights #{1}, [{2}], #{3}, [{4}]", ProviderType, alive.EventHeaders?.Count, string.Join(";", alive.EventHeaders ?? Enumerable.Empty<EventHeader>()), alive.OutrightHeaders?.Count, string.Join(";", alive.OutrightHeaders ?? Enumerable.Empty<OutrightHeader>())),
                    g_stop_watch.Elapsed);
            }
            else if (m_sdk_logger.IsInfoEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
            {
                m_sdk_logger.LogClientInteraction(Level.Info,
                    string.Format("Odds[{0}].AliveWithOutrights #{1}/{2}", ProviderType, alive.EventHeaders?.Count, alive.OutrightHeaders?.Count),
                    g_stop_watch.Elapsed);
            }
        }

        /// <summary>
        /// Dispatches the specified bet cancel to the client
        /// </summary>
        /// <param name="betCancel">The <see cref="OutrightBetCancel" /> to be dispatched to the client</param>
        /// <exception cref="ArgumentNullException"><code>betCancel</code> is null</exception>
        private void Dispatch(OutrightBetCancel betCancel)
        {
            // The event args are built before the handler check, so a null message throws from its
            // constructor even when no client listens.
            if (!raiseEvent(OnOutrightBetCancel, new OutrightBetCancelEventArgs(betCancel), "OnOutrightBetCancel"))
            {
                return;
            }

            if (m_sdk_logger.IsDebugEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
            {
                // These logs read OutrightHeader.Id without a null check, so a message without a
                // header throws after a successful delivery and DispatchEntity reports it as
                // FAILED.
                m_sdk_logger.LogClientInteraction(Level.Debug,
                    string.Format("Odds[{0}].OutrightBetCancel {1} Msgnr : {2}, {3}", ProviderType, betCancel.OutrightHeader.Id, betCancel.Msgnr, betCancel),
                    g_stop_watch.Elapsed);
            }
            else if (m_sdk_logger.IsInfoEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
            {
                // A null Odds list is logged as count 0.
                m_sdk_logger.LogClientInteraction(Level.Info,
                    string.Format("Odds[{0}].OutrightBetCancel {1} Msgnr : {2}, Odds count #{3}", ProviderType, betCancel.OutrightHeader.Id, betCancel.Msgnr, betCancel.Odds == null ? 0 : betCancel.Odds.Count),
                    g_stop_watch.Elapsed);
            }
        }

        /// <summary>
        /// Dispatches the specified bet clear to the client
        /// </summary>
        /// <param name="betClear">The <see cref="OutrightBetClear" /> to be dispatched to the client</param>
        /// <exception cref="ArgumentNullException"><code>betClear</code> is null</exception>
        private void Dispatch(OutrightBetClear betClear)
        {
            if (!raiseEvent(OnOutrightBetClear, new OutrightBetClearEventArgs(betClear), "OnOutrightBetClear"))
            {
                return;
            }

            if (m_sdk_logger.IsDebugEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
            {
                m_sdk_logger.LogClientInteraction(Level.Debug,
                    string.Format("Odds[{0}].OutrightBetClear {1} Msgnr : {2}, {3}", ProviderType, betClear.OutrightHeader.Id, betClear.Msgnr, betClear),
                    g_stop_watch.Elapsed);
            }
            else if (m_sdk_logger.IsInfoEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
            {
                m_sdk_logger.LogClientInteraction(Level.Info,
                    string.Format("Odds[{0}].OutrightBetClear {1} Msgnr : {2}, Odds count #{3}", ProviderType, betClear.OutrightHeader.Id, betClear.Msgnr, betClear.Odds != null ? betClear.Odds.Count : 0),
                    g_stop_watch.Elapsed);
            }
        }

        /// <summary>
        /// Dispatches the specified bet start to the client
        /// </summary>
        /// <param name="betStart">The <see cref="OutrightBetStart" /> to be dispatched to the client</param>
        /// <exception cref="ArgumentNullException"><code>betStart</code> is null</exception>
        private void Dispatch(OutrightBetStart betStart)
        {
            if (!raiseEvent(OnOutrightBetStart, new OutrightBetStartEventArgs(betStart), "OnOutrightBetStart"))
            {
                return;
            }

            if (m_sdk_logger.IsDebugEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
            {
                m_sdk_logger.LogClientInteraction(Level.Debug,
                    string.Format("Odds[{0}].OutrightBetStart {1} Msgnr : {2}, {3}", ProviderType, betStart.OutrightHeader.Id, betStart.Msgnr, betStart),
                    g_stop_watch.Elapsed);
            }
            else if (m_sdk_logger.IsInfoEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
            {
                m_sdk_logger.LogClientInteraction(Level.Info,
                    string.Format("Odds[{0}].OutrightBetStart {1} Msgnr : {2}", ProviderType, betStart.OutrightHeader.Id, betStart.Msgnr),
                    g_stop_watch.Elapsed);
            }
        }

        /// <summary>
        /// Dispatches the specified bet stop to the client
        /// </summary>
        /// <param name="betStop">The <see cref="OutrightBetStop" /> to be dispatched to the client</param>
        /// <exception cref="ArgumentNullException"><code>betStop</code> is null</exception>
        private void Dispatch(OutrightBetStop betStop)
        {
            if (!raiseEvent(OnOutrightBetStop, new OutrightBetStopEventArgs(betStop), "OnOutrightBetStop"))
            {
                return;
            }

            if (m_sdk_logger.IsDebugEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
            {
                // The debug line appends the header itself rather than the whole message, unlike
                // the other outright logs.
                m_sdk_logger.LogClientInteraction(Level.Debug,
                    string.Format("Odds[{0}].OutrightBetStop {1} Msgnr : {2},{3}", ProviderType, betStop.OutrightHeader.Id, betStop.Msgnr, betStop.OutrightHeader),
                    g_stop_watch.Elapsed);
            }
            else if (m_sdk_logger.IsInfoEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
            {
                m_sdk_logger.LogClientInteraction(Level.Info,
                    string.Format("Odds[{0}].OutrightBetStop {1} Msgnr : {2}", ProviderType, betStop.OutrightHeader.Id, betStop.Msgnr),
                    g_stop_watch.Elapsed);
            }
        }

        /// <summary>
        /// Dispatches the specified odds change to the client
        /// </summary>
        /// <param name="oddsChange">The <see cref="OutrightOddsChange" /> to be dispatched to the client</param>
        /// <exception cref="ArgumentNullException"><code>oddsChange</code> is null</exception>
        private void Dispatch(OutrightOddsChange oddsChange)
        {
            if (!raiseEvent(OnOutrightOddsChange, new OutrightOddsChangeEventArgs(oddsChange), "OnOutrightOddsChange"))
            {
                return;
            }

            if (m_sdk_logger.IsDebugEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
            {
                m_sdk_logger.LogClientInteraction(Level.Debug,
                    string.Format("Odds[{0}].OutrightOddsChange {1} Msgnr : {2}, {3}", ProviderType, oddsChange.OutrightHeader.Id, oddsChange.Msgnr, oddsChange),
                    g_stop_watch.Elapsed);
            }
            else if (m_sdk_logger.IsInfoEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
            {
                m_sdk_logger.LogClientInteraction(Level.Info,
                    string.Format("Odds[{0}].OutrightOddsChange {1} Msgnr : {2}, Odds count #{3}", ProviderType, oddsChange.OutrightHeader.Id, oddsChange.Msgnr, oddsChange.Odds != null ? oddsChange.Odds.Count : 0),
                    g_stop_watch.Elapsed);
            }
        }
        /// <summary>
        /// Dispatches the specified outright status request answer to the client
        /// </summary>
        /// <param name="request">The <see cref="UserRequest"/> with requested resource data</param>
        /// <param name="requestNr">User request number</param>
        private void DispatchOutrightStatusUserRequest(UserRequest request, long requestNr)
        {
            // The reply carries the request number so the client can match it to its own request.
            if (!raiseEvent(OnOutrightStatus, new EventDataReceivedEventArgs(requestNr, request.List), "OnOutrightStatus"))
            {
                return;
            }

            // The gate checks Info but writes at Debug level.
            if (m_sdk_logger.IsInfoEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
            {
                m_sdk_logger.LogClientInteraction(Level.Debug,
                    string.Format("Odds[{0}].OnOutrightStatus: RequestNr:{1}, MessageCount:{2}", ProviderType, requestNr, request.List.Count),
                    g_stop_watch.Elapsed);
            }
        }

        /// <summary>
        /// Dispatches the specified entity on the client
        /// </summary>
        /// <param name="entity">An object to be dispatched</param>
        private bool DispatchInternal(OddsEntityBase entity)
        {
            // Each type is tried in turn and the first match wins; an outright type deriving from
            // another listed type would be caught by the earlier branch.
            var alive = entity as AliveWithOutrights;
            if (alive != null)
            {
                Dispatch(alive);
                return true;
            }

            var odds_bet_cancel = entity as OutrightBetCancel;
            if (odds_bet_cancel != null)
            {
                Dispatch(odds_bet_cancel);
                return true;
            }

            var odds_bet_clear = entity as OutrightBetClear;
            if (odds_bet_clear != null)
            {
                Dispatch(odds_bet_clear);
                return true;
            }

            var odds_bet_stop = entity as OutrightBetStop;
            if (odds_bet_stop != null)
            {
                Dispatch(odds_bet_stop);
                return true;
            }

            var odds_bet_start = entity as OutrightBetStart;
            if (odds_bet_start != null)
            {
                Dispatch(odds_bet_start);
                return true;
            }

            var odds_change = entity as OutrightOddsChange;
            if (odds_change != null)
            {
                Dispatch(odds_change);
                return true;
            }

            // False means the entity is not an outright type and DispatchEntity hands it to the
            // base dispatcher.
            return false;
        }

        /// <summary>
        /// Dispatches artificial BetStop message for a specific virtual game
        /// </summary>
        /// <param name="virtual_game_id">The virtual game id</param>
        /// <param name="outright_id">The outright id</param>
        public void DispatchOutrightArtificialBetStop(long? virtual_game_id, long outright_id)
        {
            // Each stop is delivered on a pool task, so the caller never blocks on client handlers
            // and stops for different outrights may arrive in any order. The virtual game id is
            // not passed on.
            Task.Factory.StartNew(() => DispatchEntity(m_outright_fake_bet_stop_factory.BuildFakeOutrightBetStop(outright_id)));
        }

        /// <summary>
        /// Dispatches artificial BetStop messages for specific virtual game
        /// </summary>
        /// <param name="virtual_game_id">The virtual game id</param>
        /// <param name="outright_ids">Outright id list</param>
        public void DispatchOutrightArtificialBetStops(long? virtual_game_id, IEnumerable<long> outright_ids)
        {
            // One task is started per id; an empty sequence dispatches nothing.
            foreach (var outright_id in outright_ids)
            {
                DispatchOutrightArtificialBetStop(virtual_game_id, outright_id);
            }
        }

        /// <summary>
        /// Dispatches the specified <see cref="EntityBase"/> to the client
        /// </summary>
        /// <param name="entity">The <see cref="EntityBase"/> to be dispatched to the client</param>
        public override DispatchStatus DispatchEntity(EntityBase entity)
        {
            // Null and non-odds entities are rejected with FAILED without notifying listeners.
            if (entity == null)
            {
                g_log.Warn("Cannot dispatch null LiveOdds entity");
                return DispatchStatus.FAILED;
            }

            var live_odds_entity = entity as OddsEntityBase;

            if (live_odds_entity == null)
            {
                g_log.Warn("Cannot dispatch non OddsEntityBase entity");
                return DispatchStatus.FAILED;
            }

            try
            {
                // An exception from a client handler is turned into FAILED here, so one faulty
                // handler does not break the feed loop.
                bool valid_dispatch = DispatchInternal(live_odds_entity);
                if (valid_dispatch)
                {
                    // Listeners are notified only for entities this class handled;
                    // base.DispatchEntity is expected to notify for the rest.
                    NotifyAfterMessageDispatched(live_odds_entity, DispatchStatus.SUCCESSFUL);
                    return DispatchStatus.SUCCESSFUL;
                }
            }
            catch (Exception ex)
            {
                // TimeSpan.MinValue marks that no valid handler duration is available.
                m_sdk_logger.LogClientInteraction(Level.Error, string.Format("Unhandled LiveOdds client exception for event ({0})", entity.GetType()), TimeSpan.MinValue, ex);
                g_log.Error(string.Format("Unhandled LiveOdds client exception for event ({0})", entity.GetType()), ex);
                NotifyAfterMessageDispatched(live_odds_entity, DispatchStatus.FAILED);
                return DispatchStatus.FAILED;
            }

            // Reached only when DispatchInternal returned false, so plain live odds entities go
            // through the base path.
            return base.DispatchEntity(entity);
        }

        /// <summary>
        /// Dispatches request answer to the client
        /// </summary>
        /// <param name="request">The <see cref="UserRequest"/> with requested resource data</param>
        /// <param name="reply_type">User responded message type</param>
        /// <param name="key">User key for his request</param>
        public override void DispatchUserRequest(UserRequest request, OddsReplyType? reply_type, long key)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }
            if (!reply_type.HasValue)
            {
                throw new ArgumentNullException("reply_type");
            }

            // An empty list gives no type to route on, so the request is dropped with an error.
            if (!request.List.Any())
            {
                g_log.ErrorFormat("DispatchUserRequest with a request containing no entities invoked. The request will not be dispatched. ReplyType:{0}, RequestNr:{1}", reply_type, key);
                return;
            }
            // Only the first entity is inspected; the whole list is assumed to be of that entity's
            // kind.
            var entity = request.List.First();
            var single_header_entity = entity as SingleHeaderEvent;
            var single_outright_entity = entity as SingleOutrightEvent;
            if (single_header_entity != null)
            {
                base.DispatchUserRequest(request, reply_type, key);
            }
            else if (single_outright_entity != null)
            {
                // Outright status replies go out on a pool task so the caller is not blocked by
                // the client handler.
                Task.Factory.StartNew(() => DispatchOutrightStatusUserRequest(request, key));
            }
            else
            {
                g_log.ErrorFormat("DispatchUserRequest with entities of unknown type invoke. The request will not be dispatched. ReplyType:{0}, RequestNr:{1}", reply_type, key);
            }
        }
    }
}
