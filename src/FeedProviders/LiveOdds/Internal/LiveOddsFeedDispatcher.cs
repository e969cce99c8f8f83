/*
 * Turns parsed live-odds feed entities, user-request replies, parse errors and connection changes
 * into client events, and times and logs each client handler call. Feed entities go through
 * DispatchEntity, which picks a typed Dispatch overload, raises the matching event synchronously
 * on the caller's thread, then reports the outcome through AfterMessageDispatched. Replies, parse
 * errors, disconnects, artificial bet stops and connection-stability signals are raised on
 * Task.Factory tasks instead, so those handlers run on pool threads with no ordering between
 * calls. The constructor wires the connect and disconnect handlers to the feed monitor; the two
 * share the volatile disconnected flag. Handler timing uses a per-thread Stopwatch that
 * EnsureStopwatch must create on each thread before use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using log4net.Core;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.FeedProviders.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds;
using Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Common;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// Implements IFeedRecoveryDispatcher. The events and most dispatch methods are virtual so a
    /// subclass can replace or wrap them, while the private Dispatch overloads and the connect
    /// handlers are fixed.
    /// </summary>
    public class LiveOddsFeedDispatcher : IFeedRecoveryDispatcher
    {
        /// <summary>
        /// Static log4net logger shared by all instances. It holds internal warnings and errors,
        /// apart from the client-interaction log in m_sdk_logger.
        /// </summary>
        protected static readonly log4net.ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveOddsFeedDispatcher));

        /// <summary>
        /// Builds the synthetic BetStop entities raised by DispatchArtificialBetStop; each one is
        /// built inside its own task.
        /// </summary>
        readonly IFakeBetStopFactory m_fake_betstop_factory;
        /// <summary>
        /// Set on disconnect and cleared on the next connect. It is volatile because the monitor's
        /// callbacks may arrive on different threads, and it only decides whether a reconnect is
        /// logged.
        /// </summary>
        volatile bool m_disconnected;
        readonly ProtocolProviderType m_provider_type;
        /// <summary>
        /// Receives the server time passed with each connect notification that carries one.
        /// </summary>
        readonly ITimeKeeper m_server_timekeeper;
        protected readonly ISdkLogger m_sdk_logger;
        /// <summary>
        /// ThreadStatic gives each thread its own Stopwatch, so concurrent handlers on different
        /// threads never restart each other's timer. The field starts null on every thread, which
        /// is why EnsureStopwatch is called before each use.
        /// </summary>
        [ThreadStatic]
        protected static Stopwatch g_stop_watch;
        /// <summary>
        /// Validates the collaborators and subscribes to the monitor's connect and disconnect
        /// events. The monitor is used only for this subscription and is not stored; provider_type
        /// is an enum and needs no null check.
        /// </summary>
        public LiveOddsFeedDispatcher(ILiveOddsFeedMonitor feed_monitor,
                                      ProtocolProviderType provider_type,
                                      ISdkLogger sdk_logger,
                                      IFakeBetStopFactory fake_betstop_factory,
                                      ITimeKeeper server_timekeeper)
        {
            if (feed_monitor == null) throw new ArgumentNullException("feed_monitor");
            if (sdk_logger == null) throw new ArgumentNullException("sdk_logger");
            if (fake_betstop_factory == null) throw new ArgumentNullException("fake_betstop_factory");
            if (server_timekeeper == null) throw new ArgumentNullException("server_timekeeper");
            // Init members
            m_provider_type = provider_type;
            m_sdk_logger = sdk_logger;
            m_fake_betstop_factory = fake_betstop_factory;
            m_server_timekeeper = server_timekeeper;

            // Subscribing last means the handlers can only fire once every field they read has
            // been assigned.
            feed_monitor.OnConnected += ConnectedHandler;
            feed_monitor.OnDisconnected += DisconnectedHandler;
        }

        /// <summary>
        /// Marks the feed disconnected. If anyone is subscribed, it raises OnFeedError with cause
        /// DISCONNECTED on a pool task, so client code never runs on the monitor's thread.
        /// </summary>
        public void DisconnectedHandler(DateTime? time)
        {
            g_log.InfoFormat("{0} feed disconnected", ProviderType);
            m_disconnected = true;
            if (OnFeedError != null)
            {
                // Nothing inside this task catches exceptions, so a throwing OnFeedError
                // subscriber faults the task and is logged only by the OnlyOnFaulted continuation.
                Task.Factory.StartNew(() =>
                    {
                        // Checked again because subscribers may unsubscribe between scheduling and
                        // running the task.
                        if (OnFeedError != null)
                        {
                            OnFeedError(this, new FeedErrorEventArgs
                                {
                                    LocalTimestamp = DateTime.UtcNow,
                                    Cause = ErrorCause.DISCONNECTED,
                                    Severity = ErrorSeverity.ERROR,
                                    ErrorMessage = String.Format("OnDisconnected")
                                });
                        }
                    }).ContinueWith(task => m_sdk_logger.LogClientInteraction(Level.Error, String.Format("Odds[{0}].OnFeedError", ProviderType), task.Exception), TaskContinuationOptions.OnlyOnFaulted);
            }
        }

        public void ConnectedHandler(DateTime? time)
        {
            // A connect without a timestamp leaves the time keeper unchanged.
            if (time.HasValue)
            {
                m_server_timekeeper.NewTime(time.Value);
            }

            // Only a connect that follows a disconnect is logged as a reconnect. The first connect
            // after construction logs nothing because the flag starts false.
            if (m_disconnected)
            {
                g_log.InfoFormat("{0} feed reconnected", ProviderType);
                m_disconnected = false;
            }
        }

        /// <summary>
        /// Synchronously raises the client event for one feed entity and returns whether dispatch
        /// succeeded. A missing subscriber, an Alive without headers or an OddsChange without odds
        /// still counts as SUCCESSFUL. FAILED comes only from a null entity, a non-OddsEntityBase
        /// entity, an unknown subtype, or an exception thrown by a handler or its log line.
        /// </summary>
        public virtual DispatchStatus DispatchEntity(EntityBase entity)
        {
            // Null and non-OddsEntityBase inputs return FAILED without raising
            // AfterMessageDispatched, since that event takes an OddsEntityBase.
            if (entity == null)
            {
                g_log.Warn("Cannot dispatch null LiveOdds entity");
                return DispatchStatus.FAILED;
            }

            var entityBase = entity as OddsEntityBase;
            if (entityBase == null)
            {
                g_log.Warn("Cannot dispatch non OddsEntityBase entity");
                return DispatchStatus.FAILED;
            }
            try
            {
                // The is-tests run in order and the first match wins. If one listed type derives
                // from another, the derived type must be tested before its base.
                if (entity is Alive)
                {
                    Dispatch((Alive)entity);
                }
                else if (entity is BetStop)
                {
                    Dispatch((BetStop)entity);
                }
                else if (entity is BetStart)
                {
                    Dispatch((BetStart)entity);
                }
                else if (entity is BetCancelUndo)
                {
                    Dispatch((BetCancelUndo)entity);
                }
                else if (entity is BetCancel)
                {
                    Dispatch((BetCancel)entity);
                }
                else if (entity is BetClear)
                {
                    Dispatch((BetClear)entity);
                }
                else if (entity is BetClearRollback)
                {
                    Dispatch((BetClearRollback)entity);
                }
                else if (entity is MetaInfo)
                {
                    Dispatch((MetaInfo)entity);
                }
                else if (entity is OddsChange)
                {
                    Dispatch((OddsChange)entity);
                }
                else if (entity is ScoreCardSummary)
                {
                    Dispatch((ScoreCardSummary)entity);
                }
                else if (entity is RaceResult)
                {
                    Dispatch((RaceResult)entity);
                }
                else
                {
                    // An OddsEntityBase subtype with no branch is reported as an alert rather than
                    // thrown, and interceptors still see it as FAILED.
                    m_sdk_logger.LogAlert(Level.Error, "Unknown LiveOdds entity: " + entity.GetType(), null);
                    NotifyAfterMessageDispatched(entityBase, DispatchStatus.FAILED);
                    return DispatchStatus.FAILED;
                }
            }
            catch (Exception ex)
            {
                // Client handler exceptions land here because the typed Dispatch overloads call
                // handlers directly. Both the client-interaction log and the class log record the
                // exception, and interceptors see FAILED.
                m_sdk_logger.LogClientInteraction(Level.Error, "Unhandled LiveOdds client exception for event (" + entity.GetType() + ")", TimeSpan.MinValue, ex);
                g_log.Error("Unhandled LiveOdds client exception for event (" + entity.GetType() + ")", ex);
                NotifyAfterMessageDispatched(entityBase, DispatchStatus.FAILED);
                return DispatchStatus.FAILED;
            }

            // Reached only when a branch matched and returned without throwing. This call sits
            // outside the try, so the interceptor runs on this thread before the status is
            // returned, and an exception it throws reaches the caller.
            NotifyAfterMessageDispatched(entityBase, DispatchStatus.SUCCESSFUL);
            return DispatchStatus.SUCCESSFUL;
        }

        /// <summary>
        /// Delivers the reply list of a user request to OnEventStatus for CURRENT or to
        /// OnEventMessages for ERROR, tagged with key. A null reply_type returns before request is
        /// touched; any other enum value reads the list and schedules nothing. Each reply runs on
        /// its own task whose try/catch logs handler failures, so the caller never sees them.
        /// </summary>
        public virtual void DispatchUserRequest(UserRequest request, OddsReplyType? reply_type, long key)
        {
            if (reply_type == null)
            {
                return;
            }
            // The list is read on the caller's thread and captured by the task, so the task uses
            // this reference even if request.List is later reassigned.
            var data = request.List;

            // Creates only the caller thread's stopwatch. The task below runs on another thread
            // and so calls EnsureStopwatch again.
            EnsureStopwatch();
            g_log.Info("Dispatching user request " + key);
            switch (reply_type)
            {
                case OddsReplyType.CURRENT:
                    Task.Factory.StartNew(() =>
                        {
                            EnsureStopwatch();
                            try
                            {
                                if (OnEventStatus != null)
                                {
                                    // Only the handler call is timed. The elapsed time goes with
                                    // the Info line, which includes the key and the reply count.
                                    g_stop_watch.Restart();
                                    OnEventStatus(this, new EventDataReceivedEventArgs(key, data));
                                    g_stop_watch.Stop();
                                    if (m_sdk_logger.IsInfoEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                                    {
                                        m_sdk_logger.LogClientInteraction(Level.Info, String.Format("Odds[{0}].OnEventStatus : {1} replies count : {2}", ProviderType, key, data.Count), g_stop_watch.Elapsed);
                                    }
                                }
                                else
                                {
                                    // With no subscriber, the reply is dropped after a warning and
                                    // nothing retries it.
                                    m_sdk_logger.LogClientInteraction(Level.Warn, String.Format("Client not subscribed to Odds[{0}].OnEventStatus", ProviderType));
                                }
                            }
                            catch (Exception exc)
                            {
                                m_sdk_logger.LogClientInteraction(Level.Error, String.Format("Odds[{0}].OnEventStatus", ProviderType), exc);
                            }
                        });
                    break;
                case OddsReplyType.ERROR:
                    Task.Factory.StartNew(() =>
                        {
                            // Same flow as the CURRENT branch, but ERROR replies go to
                            // OnEventMessages.
                            EnsureStopwatch();
                            try
                            {
                                if (OnEventMessages != null)
                                {
                                    g_stop_watch.Restart();
                                    OnEventMessages(this, new EventDataReceivedEventArgs(key, data));
                                    g_stop_watch.Stop();
                                    if (m_sdk_logger.IsInfoEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                                    {
                                        m_sdk_logger.LogClientInteraction(Level.Info, String.Format("Odds[{0}].OnEventMessages : {1} replies count : {2}", ProviderType, key, data.Count), g_stop_watch.Elapsed);
                                    }
                                }
                                else
                                {
                                    m_sdk_logger.LogClientInteraction(Level.Warn, String.Format("Client not subscribed to Odds[{0}].OnEventMessages", ProviderType));
                                }
                            }
                            catch (Exception exc)
                            {
                                m_sdk_logger.LogClientInteraction(Level.Error, String.Format("Odds[{0}].OnEventMessages", ProviderType), exc);
                            }
                        });
                    break;
            }
        }

        /// <summary>
        /// Raises AfterMessageDispatched synchronously on the dispatching thread. An exception from
        /// an interceptor is not caught in this method.
        /// </summary>
        protected void NotifyAfterMessageDispatched(OddsEntityBase entity, DispatchStatus status)
        {
            if (AfterMessageDispatched != null)
            {
                AfterMessageDispatched(entity, status);
            }
        }

        /// <summary>
        /// Reports a message that could not be parsed as an OnFeedError with cause PARSE, on a pool
        /// task like the disconnect notice. The raw message text is embedded in ErrorMessage.
        /// </summary>
        public void DispatchParseError(IMessageIdentifier identifier, String message)
        {
            if (OnFeedError != null)
            {
                Task.Factory.StartNew(() =>
                    {
                        if (OnFeedError != null)
                        {
                            // A subscriber exception here is logged by the OnlyOnFaulted
                            // continuation, not caught inline.
                            OnFeedError(
                                this,
                                new FeedErrorEventArgs
                                {
                                    LocalTimestamp = DateTime.UtcNow,
                                    Cause = ErrorCause.PARSE,
                                    Severity = ErrorSeverity.ERROR,
                                    ErrorMessage = String.Format("Could not parse msg: {0}", message)
                                });
                        }
                    }).ContinueWith(task => m_sdk_logger.LogClientInteraction(Level.Error, String.Format("Odds[{0}].OnFeedError", ProviderType), task.Exception), TaskContinuationOptions.OnlyOnFaulted);
            }
        }

        /// <summary>
        /// Raises one artificial bet stop per event id. A null sequence throws and an empty one
        /// returns. The ids are enumerated twice, once by Count() and once by the loop, so a lazily
        /// generated sequence is produced twice.
        /// </summary>
        public virtual void DispatchArtificialBetStops(Int64? virtual_game_id, IEnumerable<Int64> event_ids)
        {
            if (event_ids == null)
            {
                throw new ArgumentNullException("event_ids");
            }
            if (event_ids.Count() == 0)
            {
                return;
            }

            // Each id gets its own task in DispatchArtificialBetStop. The client may therefore
            // receive the stops in any order and on different threads, and this method returns
            // before any of them is delivered.
            foreach (long eventId in event_ids)
            {
                DispatchArtificialBetStop(virtual_game_id, eventId);
            }
        }

        /// <summary>
        /// Builds a fake BetStop for event_id through the factory and raises OnBetStop with it on a
        /// pool task. The handler is timed and logged at Debug with the full stop, or at Info with
        /// just the id. If no one is subscribed at schedule time, nothing is built and only a
        /// warning is logged.
        /// </summary>
        public virtual void DispatchArtificialBetStop(Int64? virtual_game_id, Int64 event_id)
        {
            if (OnBetStop != null)
            {
                Task.Factory.StartNew(() =>
                    {
                        EnsureStopwatch();
                        // The factory call sits outside the try, so a factory exception faults the
                        // task and is logged by the continuation, not by the catch below.
                        Common.BetStop betStop = m_fake_betstop_factory.BuildFakeBetStop(event_id);
                        try
                        {
                            // The stopwatch starts before the second subscriber check. If all
                            // subscribers left in the meantime, the logged time covers only that
                            // check.
                            g_stop_watch.Restart();
                            if (OnBetStop != null)
                            {
                                OnBetStop(this, new BetStopEventArgs { BetStop = betStop });
                            }
                            g_stop_watch.Stop();
                            // Debug takes precedence over Info, so at most one timing line is
                            // written per stop.
                            if (m_sdk_logger.IsDebugEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                            {
                                m_sdk_logger.LogClientInteraction(Level.Debug, String.Format("Odds[{0}].OnBetStop {1} (Artificial) {2}", ProviderType, event_id, betStop), g_stop_watch.Elapsed);
                            }
                            else if (m_sdk_logger.IsInfoEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                            {
                                m_sdk_logger.LogClientInteraction(Level.Info, String.Format("Odds[{0}].OnBetStop {1} (Artificial)", ProviderType, event_id), g_stop_watch.Elapsed);
                            }
                        }
                        catch (Exception e)
                        {
                            m_sdk_logger.LogClientInteraction(Level.Error, String.Format("Odds[{0}].OnBetStop", ProviderType), e);
                        }
                    }).ContinueWith(task => m_sdk_logger.LogClientInteraction(Level.Error, String.Format("Odds[{0}].OnBetStop", ProviderType), task.Exception), TaskContinuationOptions.OnlyOnFaulted);
            }
            else
            {
                m_sdk_logger.LogClientInteraction(Level.Warn, String.Format("Client not subscribed to Odds[{0}].OnBetStop", ProviderType));
            }
        }

        /// <summary>
        /// Raises OnConnectionStable on a pool task. Unlike entity dispatch, the timing line is
        /// written at Info without first asking whether Info is enabled.
        /// </summary>
        public virtual void DispatchConnectionStable(Int64? virtual_game_id)
        {
            if (OnConnectionStable != null)
            {
                Task.Factory.StartNew(() =>
                    {
                        EnsureStopwatch();
                        try
                        {
                            g_stop_watch.Restart();
                            if (OnConnectionStable != null)
                            {
                                OnConnectionStable(this, new EventArgs());
                            }
                            g_stop_watch.Stop();
                            m_sdk_logger.LogClientInteraction(Level.Info, String.Format("Odds[{0}].OnConnectionStable", ProviderType), g_stop_watch.Elapsed);
                        }
                        catch (Exception e)
                        {
                            m_sdk_logger.LogClientInteraction(Level.Error, String.Format("Odds[{0}].OnConnectionStable", ProviderType), e);
                        }
                    }).ContinueWith(task => m_sdk_logger.LogClientInteraction(Level.Error, String.Format("Odds[{0}].OnConnectionStable", ProviderType), task.Exception), TaskContinuationOptions.OnlyOnFaulted);
            }
            else
            {
                m_sdk_logger.LogClientInteraction(Level.Warn, String.Format("Client not subscribed to Odds[{0}].OnConnectionStable", ProviderType));
            }
        }

        /// <summary>
        /// Mirrors DispatchConnectionStable for OnConnectionUnstable, with the same task, timing
        /// and logging pattern.
        /// </summary>
        public virtual void DispatchConnectionUnstable(Int64? virtual_game_id)
        {
            if (OnConnectionUnstable != null)
            {
                Task.Factory.StartNew(() =>
                    {
                        EnsureStopwatch();
                        try
                        {
                            g_stop_watch.Restart();
                            if (OnConnectionUnstable != null)
                            {
                                OnConnectionUnstable(this, new EventArgs());
                            }
                            g_stop_watch.Stop();
                            m_sdk_logger.LogClientInteraction(Level.Info, String.Format("Odds[{0}].OnConnectionUnstable", ProviderType), g_stop_watch.Elapsed);
                        }
                        catch (Exception e)
                        {
                            m_sdk_logger.LogClientInteraction(Level.Error, String.Format("Odds[{0}].OnConnectionUnstable", ProviderType), e);
                        }
                    }).ContinueWith(task => m_sdk_logger.LogClientInteraction(Level.Error, String.Format("Odds[{0}].OnConnectionUnstable", ProviderType), task.Exception), TaskContinuationOptions.OnlyOnFaulted);
            }
            else
            {
                m_sdk_logger.LogClientInteraction(Level.Warn, String.Format("Client not subscribed to Odds[{0}].OnConnectionUnstable", ProviderType));
            }
        }

        /// <summary>
        /// Lazily creates the current thread's Stopwatch. A ThreadStatic field holds nothing on a
        /// thread until that thread assigns it, so every thread that times a handler needs this
        /// call; each pool thread running the tasks above gets its own.
        /// </summary>
        protected static void EnsureStopwatch()
        {
            if (g_stop_watch == null)
            {
                g_stop_watch = new Stopwatch();
            }
        }

        /// <summary>
        /// Raises OnAlive only when the entity carries event headers. A null header list is
        /// discarded with a warning, but DispatchEntity still reports SUCCESSFUL. Debug logging
        /// joins every header with semicolons, so its cost grows with the header count.
        /// </summary>
        private void Dispatch(Alive e)
        {
            EnsureStopwatch();
            if (OnAlive != null)
            {
                // Only null is rejected here; an empty header list is still delivered and logged
                // with count #0.
                if (e.EventHeaders != null)
                {
                    g_stop_watch.Restart();
                    OnAlive(this, new AliveEventArgs { Alive = e });
                    g_stop_watch.Stop();
                    if (m_sdk_logger.IsDebugEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                    {
                        m_sdk_logger.LogClientInteraction(Level.Debug, String.Format("Odds[{0}].OnAlive #{1}, [{2}]", ProviderType, e.EventHeaders.Count, string.Join(";", e.EventHeaders)), g_stop_watch.Elapsed);
                    }
                    else if (m_sdk_logger.IsInfoEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                    {
                        m_sdk_logger.LogClientInteraction(Level.Info, String.Format("Odds[{0}].OnAlive #{1}", ProviderType, e.EventHeaders.Count), g_stop_watch.Elapsed);
                    }
                }
                else
                {
                    // The discard goes to the client log at Debug but to the class log at Warn.
                    m_sdk_logger.LogClientInteraction(Level.Debug, "Discarding Alive client event notify: empty match headers");
                    g_log.Warn("Discarding Alive client event notify: empty match headers");
                }
            }
            else
            {
                m_sdk_logger.LogClientInteraction(Level.Warn, String.Format("Client not subscribed to Odds[{0}].OnAlive", ProviderType));
            }
        }

        /// <summary>
        /// Times the OnBetStop handler alone, then writes one log line: Debug with the full header,
        /// otherwise Info with just the id. The log line reads EventHeader.Id after the handler has
        /// run, so a null header throws into DispatchEntity's catch. The entity then reports FAILED
        /// even though the client already received it.
        /// </summary>
        private void Dispatch(BetStop e)
        {
            EnsureStopwatch();
            if (OnBetStop != null)
            {
                g_stop_watch.Restart();
                OnBetStop(this, new BetStopEventArgs { BetStop = e });
                g_stop_watch.Stop();
                if (m_sdk_logger.IsDebugEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                {
                    // A null Msgnr is written as [null]. For example, event 42 with no Msgnr logs
                    // "BetStop 42 Msgnr : [null]" after the Odds[...] prefix.
                    m_sdk_logger.LogClientInteraction(Level.Debug, String.Format("Odds[{0}].BetStop {1} Msgnr : {2},{3}", ProviderType, e.EventHeader.Id, !e.Msgnr.HasValue ? "[null]" : e.Msgnr.ToString(), e.EventHeader), g_stop_watch.Elapsed);
                }
                else if (m_sdk_logger.IsInfoEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                {
                    m_sdk_logger.LogClientInteraction(Level.Info, String.Format("Odds[{0}].BetStop {1} Msgnr : {2}", ProviderType, e.EventHeader.Id, !e.Msgnr.HasValue ? "[null]" : e.Msgnr.ToString()), g_stop_watch.Elapsed);
                }
            }
            else
            {
                m_sdk_logger.LogClientInteraction(Level.Warn, String.Format("Client not subscribed to Odds[{0}].OnBetStop", ProviderType));
            }
        }

        /// <summary>
        /// Same pattern as BetStop, for OnBetStart. Msgnr is formatted directly, so a null value
        /// prints as an empty string rather than [null].
        /// </summary>
        private void Dispatch(BetStart e)
        {
            EnsureStopwatch();
            if (OnBetStart != null)
            {
                g_stop_watch.Restart();
                OnBetStart(this, new BetStartEventArgs { BetStart = e });
                g_stop_watch.Stop();
                if (m_sdk_logger.IsDebugEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                {
                    m_sdk_logger.LogClientInteraction(Level.Debug, String.Format("Odds[{0}].BetStart {1} Msgnr : {2}, {3}", ProviderType, e.EventHeader.Id, e.Msgnr, e), g_stop_watch.Elapsed);
                }
                else if (m_sdk_logger.IsInfoEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                {
                    m_sdk_logger.LogClientInteraction(Level.Info, String.Format("Odds[{0}].BetStart {1} Msgnr : {2}", ProviderType, e.EventHeader.Id, e.Msgnr), g_stop_watch.Elapsed);
                }
            }
            else
            {
                m_sdk_logger.LogClientInteraction(Level.Warn, String.Format("Client not subscribed to Odds[{0}].BetStart", ProviderType));
            }
        }

        /// <summary>
        /// Same pattern, for OnBetCancel. The Info line adds the odds count, or 0 when Odds is
        /// null; event 42 with Msgnr 7 and three odds logs "BetCancel 42 Msgnr : 7, Odds count #3".
        /// The Debug line formats Msgnr directly, so a null Msgnr appears there as an empty string.
        /// </summary>
        private void Dispatch(BetCancel e)
        {
            EnsureStopwatch();
            if (OnBetCancel != null)
            {
                g_stop_watch.Restart();
                OnBetCancel(this, new BetCancelEventArgs { BetCancel = e });
                g_stop_watch.Stop();
                if (m_sdk_logger.IsDebugEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                {
                    m_sdk_logger.LogClientInteraction(Level.Debug, String.Format("Odds[{0}].BetCancel {1} Msgnr : {2}, {3}", ProviderType, e.EventHeader.Id, e.Msgnr, e), g_stop_watch.Elapsed);
                }
                else if (m_sdk_logger.IsInfoEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                {
                    m_sdk_logger.LogClientInteraction(Level.Info, String.Format("Odds[{0}].BetCancel {1} Msgnr : {2}, Odds count #{3}", ProviderType, e.EventHeader.Id, !e.Msgnr.HasValue ? "[null]" : e.Msgnr.ToString(), e.Odds != null ? e.Odds.Count : 0), g_stop_watch.Elapsed);
                }
            }
            else
            {
                m_sdk_logger.LogClientInteraction(Level.Warn, String.Format("Client not subscribed to Odds[{0}].OnBetCancel", ProviderType));
            }
        }

        /// <summary>
        /// Same pattern, for OnBetCancelUndo. A missing Msgnr shows as [null] at both log levels,
        /// and the Info line adds the odds count.
        /// </summary>
        private void Dispatch(BetCancelUndo e)
        {
            EnsureStopwatch();
            if (OnBetCancelUndo != null)
            {
                g_stop_watch.Restart();
                OnBetCancelUndo(this, new BetCancelUndoEventArgs { BetCancelUndo = e });
                g_stop_watch.Stop();
                if (m_sdk_logger.IsDebugEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                {
                    m_sdk_logger.LogClientInteraction(Level.Debug, String.Format("Odds[{0}].BetCancelUndo {1} Msgnr : {2}, {3}", ProviderType, e.EventHeader.Id, !e.Msgnr.HasValue ? "[null]" : e.Msgnr.ToString(), e), g_stop_watch.Elapsed);
                }
                else if (m_sdk_logger.IsInfoEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                {
                    m_sdk_logger.LogClientInteraction(Level.Info, String.Format("Odds[{0}].BetCancelUndo {1} Msgnr : {2}, Odds count #{3}", ProviderType, e.EventHeader.Id, !e.Msgnr.HasValue ? "[null]" : e.Msgnr.ToString(), e.Odds != null ? e.Odds.Count : 0), g_stop_watch.Elapsed);
                }
            }
            else
            {
                m_sdk_logger.LogClientInteraction(Level.Warn, String.Format("Client not subscribed to Odds[{0}].OnBetCancelUndo", ProviderType));
            }
        }

        /// <summary>
        /// Same pattern, for OnBetClear. The Info line counts the odds and treats a null list as 0.
        /// </summary>
        private void Dispatch(BetClear e)
        {
            EnsureStopwatch();
            if (OnBetClear != null)
            {
                g_stop_watch.Restart();
                OnBetClear(this, new BetClearEventArgs { BetClear = e });
                g_stop_watch.Stop();
                if (m_sdk_logger.IsDebugEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                {
                    m_sdk_logger.LogClientInteraction(Level.Debug, String.Format("Odds[{0}].OnBetClear {1} Msgnr : {2}, {3}", ProviderType, e.EventHeader.Id, !e.Msgnr.HasValue ? "[null]" : e.Msgnr.ToString(), e), g_stop_watch.Elapsed);
                }
                else if (m_sdk_logger.IsInfoEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                {
                    m_sdk_logger.LogClientInteraction(Level.Info, String.Format("Odds[{0}].OnBetClear {1} Msgnr : {2}, Odds count #{3}", ProviderType, e.EventHeader.Id, !e.Msgnr.HasValue ? "[null]" : e.Msgnr.ToString(), e.Odds != null ? e.Odds.Count : 0), g_stop_watch.Elapsed);
                }
            }
            else
            {
                m_sdk_logger.LogClientInteraction(Level.Warn, String.Format("Client not subscribed to Odds[{0}].OnBetClear", ProviderType));
            }
        }

        /// <summary>
        /// Same pattern, for OnBetClearRollback, logged the same way as BetClear.
        /// </summary>
        private void Dispatch(BetClearRollback e)
        {
            EnsureStopwatch();
            if (OnBetClearRollback != null)
            {
                g_stop_watch.Restart();
                OnBetClearRollback(this, new BetClearRollbackEventArgs { BetClearRollback = e });
                g_stop_watch.Stop();
                if (m_sdk_logger.IsDebugEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                {
                    m_sdk_logger.LogClientInteraction(Level.Debug, String.Format("Odds[{0}].OnBetClearRollback {1} Msgnr : {2}, {3}", ProviderType, e.EventHeader.Id, !e.Msgnr.HasValue ? "[null]" : e.Msgnr.ToString(), e), g_stop_watch.Elapsed);
                }
                else if (m_sdk_logger.IsInfoEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                {
                    m_sdk_logger.LogClientInteraction(Level.Info, String.Format("Odds[{0}].OnBetClearRollback {1} Msgnr : {2}, Odds count #{3}", ProviderType, e.EventHeader.Id, !e.Msgnr.HasValue ? "[null]" : e.Msgnr.ToString(), e.Odds != null ? e.Odds.Count : 0), g_stop_watch.Elapsed);
                }
            }
            else
            {
                m_sdk_logger.LogClientInteraction(Level.Warn, String.Format("Client not subscribed to Odds[{0}].OnBetClearRollback", ProviderType));
            }
        }

        /// <summary>
        /// Raises OnMetaInfo. The Debug line embeds the whole entity's text, while the Info line
        /// carries only the provider, since no event id is logged for meta info.
        /// </summary>
        private void Dispatch(MetaInfo e)
        {
            EnsureStopwatch();
            if (OnMetaInfo != null)
            {
                g_stop_watch.Restart();
                OnMetaInfo(this, new MetaInfoEventArgs { MetaInfo = e });
                g_stop_watch.Stop();
                if (m_sdk_logger.IsDebugEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                {
                    m_sdk_logger.LogClientInteraction(Level.Debug, String.Format("Odds[{0}].OnMetaInfo [{1}]", ProviderType, e), g_stop_watch.Elapsed);
                }
                else if (m_sdk_logger.IsInfoEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                {
                    m_sdk_logger.LogClientInteraction(Level.Info, String.Format("Odds[{0}].OnMetaInfo", ProviderType), g_stop_watch.Elapsed);
                }
            }
            else
            {
                m_sdk_logger.LogClientInteraction(Level.Warn, String.Format("Client not subscribed to Odds[{0}].OnMetaInfo", ProviderType));
            }
        }

        /// <summary>
        /// Raises OnOddsChange only when Odds is non-null. A null list is discarded with a warning,
        /// yet DispatchEntity still reports SUCCESSFUL. An empty but non-null list is delivered.
        /// </summary>
        private void Dispatch(OddsChange e)
        {
            EnsureStopwatch();
            if (OnOddsChange != null)
            {
                if (e.Odds != null)
                {
                    g_stop_watch.Restart();
                    OnOddsChange(this, new OddsChangeEventArgs { OddsChange = e });
                    g_stop_watch.Stop();
                    if (m_sdk_logger.IsDebugEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                    {
                        m_sdk_logger.LogClientInteraction(Level.Debug, String.Format("Odds[{0}].OddsChange {1} Msgnr : {2}, {3}", ProviderType, e.EventHeader.Id, !e.Msgnr.HasValue ? "[null]" : e.Msgnr.ToString(), e), g_stop_watch.Elapsed);
                    }
                    else if (m_sdk_logger.IsInfoEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                    {
                        m_sdk_logger.LogClientInteraction(Level.Info, String.Format("Odds[{0}].OddsChange {1} Msgnr : {2}, Odds count #{3}", ProviderType, e.EventHeader.Id, !e.Msgnr.HasValue ? "[null]" : e.Msgnr.ToString(), e.Odds != null ? e.Odds.Count : 0), g_stop_watch.Elapsed);
                    }
                }
                else
                {
                    m_sdk_logger.LogClientInteraction(Level.Debug, "Discarding OddsChange client event notify: empty odds list");
                    // As with Alive, the discard is Debug in the client log and Warn in the class
                    // log.
                    g_log.Warn("Discarding OddsChange client event notify: empty odds list");
                }
            }
            else
            {
                m_sdk_logger.LogClientInteraction(Level.Warn, String.Format("Client not subscribed to Odds[{0}].OnOddsChange", ProviderType));
            }
        }

        /// <summary>
        /// Raises OnScoreCard for a ScoreCardSummary. It logs under the OnScoreCardSummary name
        /// with the event id and Msgnr, or [null] when Msgnr is missing.
        /// </summary>
        private void Dispatch(ScoreCardSummary e)
        {
            EnsureStopwatch();
            if (OnScoreCard != null)
            {
                g_stop_watch.Restart();
                OnScoreCard(this, new ScoreCardSummaryEventArgs { ScoreCardSummary = e });
                g_stop_watch.Stop();
                if (m_sdk_logger.IsDebugEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                {
                    m_sdk_logger.LogClientInteraction(Level.Debug, String.Format("Odds[{0}].OnScoreCardSummary {1} Msgnr : {2}, {3}", ProviderType, e.EventHeader.Id, !e.Msgnr.HasValue ? "[null]" : e.Msgnr.ToString(), e), g_stop_watch.Elapsed);
                }
                else if (m_sdk_logger.IsInfoEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                {
                    m_sdk_logger.LogClientInteraction(Level.Info, String.Format("Odds[{0}].OnScoreCardSummary {1} Msgnr : {2}", ProviderType, e.EventHeader.Id, !e.Msgnr.HasValue ? "[null]" : e.Msgnr.ToString()), g_stop_watch.Elapsed);
                }
            }
            else
            {
                m_sdk_logger.LogClientInteraction(Level.Warn, String.Format("Client not subscribed to Odds[{0}].OnScoreCardSummary", ProviderType));
            }
        }

        /// <summary>
        /// Raises OnRaceResult. Its log lines carry the event id but no Msgnr.
        /// </summary>
        private void Dispatch(RaceResult e)
        {
            EnsureStopwatch();
            if (OnRaceResult != null)
            {
                g_stop_watch.Restart();
                OnRaceResult(this, new RaceResultEventArgs { RaceResult = e });
                g_stop_watch.Stop();
                if (m_sdk_logger.IsDebugEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                {
                    m_sdk_logger.LogClientInteraction(Level.Debug, String.Format("Odds[{0}].OnRaceResult {1}  {2}", ProviderType, e.EventHeader.Id, e), g_stop_watch.Elapsed);
                }
                else if (m_sdk_logger.IsInfoEnabled(SdkLogAppenderType.CLIENT_INTERACTION))
                {
                    m_sdk_logger.LogClientInteraction(Level.Info, String.Format("Odds[{0}].OnRaceResult {1}", ProviderType, e.EventHeader.Id), g_stop_watch.Elapsed);
                }
            }
            else
            {
                m_sdk_logger.LogClientInteraction(Level.Warn, String.Format("Client not subscribed to Odds[{0}].OnRaceResult", ProviderType));
            }
        }

        #region Events

        /// <summary>
        /// Raised from pool tasks for disconnects and parse errors, never from DispatchEntity.
        /// </summary>
        public virtual event EventHandler<FeedErrorEventArgs> OnFeedError;

        public virtual event EventHandler<MetaInfoEventArgs> OnMetaInfo;

        public virtual event EventHandler<AliveEventArgs> OnAlive;

        public virtual event EventHandler<BetStartEventArgs> OnBetStart;

        public virtual event EventHandler<BetCancelEventArgs> OnBetCancel;

        public virtual event EventHandler<BetCancelUndoEventArgs> OnBetCancelUndo;

        /// <summary>
        /// OnEventStatus and OnEventMessages share EventDataReceivedEventArgs. Which one fires
        /// depends only on the reply type passed to DispatchUserRequest.
        /// </summary>
        public virtual event EventHandler<EventDataReceivedEventArgs> OnEventStatus;

        public virtual event EventHandler<EventDataReceivedEventArgs> OnEventMessages;

        /// <summary>
        /// Raised synchronously for BetStop entities from the feed and from pool tasks for
        /// artificial ones, so its handlers can run on several threads at once.
        /// </summary>
        public virtual event EventHandler<BetStopEventArgs> OnBetStop;

        public virtual event EventHandler OnConnectionStable;

        public virtual event EventHandler OnConnectionUnstable;

        public virtual event EventHandler<BetClearEventArgs> OnBetClear;

        public virtual event EventHandler<BetClearRollbackEventArgs> OnBetClearRollback;

        public virtual event EventHandler<OddsChangeEventArgs> OnOddsChange;

        public virtual event EventHandler<ScoreCardSummaryEventArgs> OnScoreCard;

        public virtual event EventHandler<RaceResultEventArgs> OnRaceResult;

        /// <summary>
        /// Not virtual, unlike the client events. It receives each entity that DispatchEntity
        /// classifies, together with the final status, on the dispatching thread.
        /// </summary>
        public event LiveOddsFeedStatusDelegates.MessageDispatchedInterceptorDelegate AfterMessageDispatched;

        #endregion

        #region Properties

        /// <summary>
        /// Used as the Odds[...] prefix in every client log line. It is virtual, so an override
        /// changes how this dispatcher labels its logs.
        /// </summary>
        public virtual ProtocolProviderType ProviderType
        {
            get { return m_provider_type; }
        }

        #endregion
    }
}
