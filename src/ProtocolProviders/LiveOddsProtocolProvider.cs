/*
 * Drives a LIVEODDS broker session over an IConnectionProvider, with the shared wire handling
 * inherited from LiveOddsCommonProtocolProvider. LoadingHook registers parsing of incoming
 * messages as LiveOdds DalvemexLiveOdds. When the lower link comes up, LowerConnectedHandler sends
 * a login BookmakerStatus, and ParsedMessageReceivedHandler checks clock skew on replies and calls
 * Connected on loginok. SendMessage rate-limits and timestamps outgoing BookmakerStatus requests,
 * serializes any request to XML and hands it to SendString with the login and dontwait flags.
 */
using System;
using System.Security.Authentication;
using System.Threading;
using log4net;
using log4net.Core;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Exceptions;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.ProtocolProviders.ProtocolUnits;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.ProtocolProviders
{
    /// <summary>
    /// A <see cref="IProtocolProvider"/> that loads data from LIVEODDS broker.
    /// </summary>
	public class LiveOddsProtocolProvider : LiveOddsCommonProtocolProvider
	{
        /// <summary>
        /// Both schema paths are relative and go to the base constructor in server-then-client
        /// order.
        /// </summary>
        public const string CLIENT_SCHEMA_PATH = @".\Schema\bookmakerstatus.xsd";
        public const string SERVER_SCHEMA_PATH = @".\Schema\brliveodds.xsd";

        /// <summary>
        /// Used only for the warning about blocking sends from the receive thread.
        /// </summary>
        private static readonly ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveOddsProtocolProvider));

        /// <summary>
        /// Initializes a new instance of the <see cref="LiveOddsProtocolProvider"/> class.
        /// </summary>
        /// <param name="connection_provider">The connection provider.</param>
        /// <param name="data">The protocol data.</param>
        /// <param name="logger_data">The logger data.</param>
        /// <param name="sdk_Logger">The SDK logger.</param>
        public LiveOddsProtocolProvider(IConnectionProvider connection_provider, IProtocolData data, ILoggerData logger_data, ISdkLogger sdk_Logger )
            : base(connection_provider, data, logger_data, sdk_Logger, SERVER_SCHEMA_PATH, CLIENT_SCHEMA_PATH)
        {
        }

        public override ProtocolProviderType Type
        {
            get { return ProtocolProviderType.LIVEODDS; }
        } 

        /// <summary>
        /// Sends the message.
        /// </summary>
        /// <typeparam name="T">Data type <see cref="IProtocolRequest"/></typeparam>
        /// <param name="reply">The outgoing protocol content.</param>
        /// <param name="ttl">The TTL.</param>
        public override void SendMessage<T>(T reply, TimeSpan ttl)
        {
            string request = null;
            // Null for any other request type, which then skips the limiter and timestamping and
            // is serialized as given.
            Renlavan.SDK.ProtocolProviders.ProtocolUnits.LiveOdds.Outgoing.BookmakerStatus toSend = reply as Renlavan.SDK.ProtocolProviders.ProtocolUnits.LiveOdds.Outgoing.BookmakerStatus;

            var login = false;
            var dontwait = false;
            // Taken before any limiter wait, so the time passed to SendString predates that wait.
            var requestTime = DateTime.UtcNow;

            if (ConnectionProvider.IsReceiveThread())
            {
                // On the receive thread, a negative ttl or one above LONG_RUNNING is logged with
                // the stack trace and flagged dontwait; for example ttl = -1 s sets the flag,
                // while a ttl from zero up to LONG_RUNNING leaves it false.
                if (ttl < TimeSpan.Zero || ttl > AbstractProtocolProvider.LONG_RUNNING)
                {
                    g_log.Warn(string.Format("Blocking SendMessage called from receiver thread {0}", Environment.StackTrace));

                    dontwait = true;
                }
            }

            if (toSend != null)
            {
                if (toSend.type == ProtocolUnits.LiveOdds.Outgoing.BookmakerStatusType.login)
                {
                    // Login requests bypass the request limiter and are flagged so SendString
                    // receives them as a login.
                    login = true;
                }
                else
                {
                    // When WaitToProceed(ttl) returns false nothing is sent; the exception carries
                    // Peek() and the original request.
                    if (ProtocolData != null && ProtocolData.RequestLimiter != null && !ProtocolData.RequestLimiter.WaitToProceed(ttl))
                    {
                        throw new RateLimitingException(ProtocolData.RequestLimiter.Peek(), reply);
                    }
                }

                // Client time is added only when configured, not already set by the caller, and
                // the type is neither error nor current, so a caller-set timestamp is never
                // overwritten.
                if (ProtocolData != null && ProtocolData.SendClientTimeInRequest 
                    && !toSend.timestampSpecified 
                    && toSend.type != ProtocolUnits.LiveOdds.Outgoing.BookmakerStatusType.error
                    && toSend.type != ProtocolUnits.LiveOdds.Outgoing.BookmakerStatusType.current)
                {
                    toSend.timestamp = CommonUtils.ToTimestamp(DateTime.UtcNow);
                    // XmlSerializer writes the timestamp attribute only when this flag is true.
                    toSend.timestampSpecified = true;
                }

                request = XmlUtils.ToXml(toSend);
            }
            else
            {
                request = XmlUtils.ToXml(reply);
            }
            SendString(ttl, dontwait, requestTime, login, request);
        }
        #region Internal Processing

        protected override void LoadingHook(IConnectionProvider connection_provider)
        {
            base.LoadingHook(connection_provider);
            // Subscribes after base loading, so incoming messages are parsed as the LiveOdds
            // DalvemexLiveOdds type.
            connection_provider.OnMessageReceived += MessageReceivedHandler<ProtocolUnits.LiveOdds.Incoming.DalvemexLiveOdds>;
        }

        protected override void LowerConnectedHandler(DateTime? time)
        {
            // timestampSpecified stays false on a new object, so this zero timestamp is not
            // serialized, and because the login goes through SendLogin rather than SendMessage no
            // client time is added either.
            var request = new Renlavan.SDK.ProtocolProviders.ProtocolUnits.LiveOdds.Outgoing.BookmakerStatus();
            request.timestamp = 0;
            request.type = ProtocolUnits.LiveOdds.Outgoing.BookmakerStatusType.login;
            if (ProtocolData.SendClientVersionInLogin)
            {
                // The version is computed by CommonUtils.GetVersion from the runtime type, so a
                // subclass reports its own type's version.
                request.clientversion = CommonUtils.GetVersion(GetType());
            }

            request.bookmakerid = ProtocolData.BookmakerId;
            // The key exists as a plain string only while the login is being sent.
            request.key = StringUtils.SecureStringToString(ProtocolData.BookmakerKey);
            // Resets the skew tracked by the base to zero before each login.
            m_max_skew = TimeSpan.Zero;
            SendLogin(request);
            // The id is cleared once SendLogin returns.
            request.bookmakerid = 0;
            request.key = null; // for safety
            StringUtils.ClearString(request.key);
        }

        protected override void ParsedMessageReceivedHandler(IMessageIdentifier identifier, IProtocolResponse proto)
        {
            try
            {
                var msg = proto as ProtocolUnits.LiveOdds.Incoming.DalvemexLiveOdds;
                var timestamp = msg.timestamp;
                // Runs before the reply type is examined, so error replies are skew-checked too; a
                // TimeSkewException leaves the handler.
                CheckTimeSkew(timestamp);

                var replyType = msg.replytype;
                var hasReplyType = msg.replytypeSpecified;
                // Error replies stop here and their status is never looked at.
                if (hasReplyType && replyType == ProtocolUnits.LiveOdds.Incoming.DalvemexLiveOddsReplytype.error)
                {
                    return;
                }

                var status = msg.status;

                switch (status)
                {
                    case ProtocolUnits.LiveOdds.Incoming.DalvemexLiveOddsStatus.loginok:
                        // The server timestamp, read as UTC, becomes the connection time.
                        Connected(timestamp.FromTimestamp(DateTimeKind.Utc));
                        break;
                    case ProtocolUnits.LiveOdds.Incoming.DalvemexLiveOddsStatus.loginfailed:
                        // InvalidCredentialException derives from AuthenticationException, so the
                        // catch below rethrows it to the caller.
                        throw new InvalidCredentialException("Login failed");
                    // Any other status needs no action.
                    default: // case "alive": 
                        //all ok
                        break;
                }
            }
            catch (TimeSkewException)
            {
                // Skew and authentication failures reach the caller. Every other exception is only
                // logged, including the one raised when proto is not a LiveOdds DalvemexLiveOdds
                // and msg is null.
                throw;
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Other failures are logged as an alert tagged with the managed thread id and do
                // not leave this handler.
                SdkLogger.LogAlert(Level.Error, string.Format("[LIVEODDS{0}] Exception caught in ParsedMessageReceivedHandler", Thread.CurrentThread.ManagedThreadId), ex);
            }
        }
        #endregion
    }
}
