/*
 * Binds the common live odds provider to the Vfc schemas and message classes. On a lower
 * connection it sends a login built from ProtocolData and then wipes the key. Incoming strings
 * pass through the base validate-and-deserialize handler, which LoadingHook subscribes, into
 * ParsedMessageReceivedHandler. That handler enforces time skew and maps the login statuses to
 * Connected or an authentication exception. SendMessage rate limits and timestamps status
 * requests, serializes them, and passes the XML to SendString.
 */
namespace Renlavan.SDK.ProtocolProviders
{
    #region Using Directives

    using System;
    using System.Security.Authentication;
    using Renlavan.SDK.Common;
    using Renlavan.SDK.Common.Exceptions;
    using Renlavan.SDK.Common.Interfaces;
    using Renlavan.SDK.Common.Utils;
    using Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vfc;
    using Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vfc.Incoming;
    using Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vfc.Outgoing;
    using Renlavan.SDK.Services.SdkLogger;
    using DalvemexLiveOdds = Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vfc.Incoming.DalvemexLiveOdds;
    using BookmakerStatus = Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vfc.Outgoing.BookmakerStatus;
    using BookmakerStatusType = Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vfc.Outgoing.BookmakerStatusType;

    #endregion

    public class LiveOddsProtocolProviderVfc : LiveOddsCommonProtocolProvider
    {
        #region Constants

        /// <summary>
        /// Relative schema paths resolve against the working directory, and an embedded resource of
        /// the same name is used when the file is missing.
        /// </summary>
        public const string CLIENT_SCHEMA_PATH = ".\\Schema\\bookmakerstatus_vfc.xsd";

        public const string SERVER_SCHEMA_PATH = ".\\Schema\\brliveodds_vfc.xsd";

        #endregion

        #region Static Fields

        private static readonly log4net.ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveOddsProtocolProviderVfc));

        #endregion

        #region Constructors and Destructors

        public LiveOddsProtocolProviderVfc(IConnectionProvider connection_provider, IProtocolData data, ILoggerData logger_data, ISdkLogger sdk_Logger)
            : base(connection_provider, data, logger_data, sdk_Logger, SERVER_SCHEMA_PATH, CLIENT_SCHEMA_PATH)
        {
        }

        #endregion

        #region Public Properties

        public override ProtocolProviderType Type
        {
            get { return ProtocolProviderType.LIVEODDS_VFC; }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Non-BookmakerStatus requests skip limiting and timestamping and are serialized directly.
        /// Login requests are flagged so that SendString may send them before the connected block
        /// is set and clears their text afterwards.
        /// </summary>
        public override void SendMessage<T>(T reply, TimeSpan ttl)
        {
            string to_send = null;

            var req = reply as BookmakerStatus;
            bool is_login = false;
            bool is_blocking = false;
            DateTime start = DateTime.UtcNow;

            if (ConnectionProvider.IsReceiveThread())
            {
                // blocking send from reciver thread -> nonsense in most cases, try to prevent deadlock
                if (ttl < TimeSpan.Zero || ttl > LONG_RUNNING)
                {
                    g_log.Warn(String.Format("Blocking SendMessage called from receiver thread {0}", Environment.StackTrace));
                    is_blocking = true;
                }
            }

            if (req != null)
            {
                if (req.type != BookmakerStatusType.login)
                {
                    if (ProtocolData != null && ProtocolData.RequestLimiter != null)
                    {
                        // The request limiter may wait up to ttl; if it still cannot proceed,
                        // RateLimitingException reports the limiter's Peek value with the request.
                        if (!ProtocolData.RequestLimiter.WaitToProceed(ttl, 1))
                            throw new RateLimitingException(ProtocolData.RequestLimiter.Peek(), reply);
                    }
                }
                else
                    is_login = true;

                // A timestamp is added only when the setting is on, none is specified and the type
                // is not reset. For example, a non-reset request with timestampSpecified false
                // gets the current UTC time.
                if (ProtocolData != null && ProtocolData.SendClientTimeInRequest && !req.timestampSpecified && req.type != BookmakerStatusType.reset)
                {
                    req.timestamp = CommonUtils.ToTimestamp(DateTime.UtcNow, false);
                    req.timestampSpecified = true;
                }

                to_send = XmlUtils.ToXml(req);
            }
            else
                to_send = XmlUtils.ToXml(reply);

            SendString(ttl, is_blocking, start, is_login, to_send);
        }

        #endregion

        #region Methods

        protected override void LoadingHook(IConnectionProvider connection_provider)
        {
            base.LoadingHook(connection_provider);
            connection_provider.OnMessageReceived += MessageReceivedHandler<DalvemexLiveOdds>;
        }

        protected override void LowerConnectedHandler(DateTime? time)
        {
            // The login goes out with timestamp zero. m_max_skew is cleared so skew tracking
            // covers only the new connection.
            var login = new BookmakerStatus { timestamp = 0L, type = BookmakerStatusType.login };
            if (ProtocolData.SendClientVersionInLogin)
                login.clientversion = CommonUtils.GetVersion(GetType());
            // This variant's login field takes an int, so the bookmaker id is cast explicitly.
            login.bookmakerid = (int)ProtocolData.BookmakerId;
            login.key = StringUtils.SecureStringToString(ProtocolData.BookmakerKey);

            m_max_skew = TimeSpan.Zero;

            SendLogin(login);

            // After sending, the id and plain-text key are wiped from the request object;
            // SendString has already cleared the serialized string.
            login.bookmakerid = 0;
            StringUtils.ClearString(login.key);
            login.key = null;
        }

        protected override void ParsedMessageReceivedHandler(IMessageIdentifier identifier, IProtocolResponse proto)
        {
            try
            {
                var msg = (DalvemexLiveOdds)proto;
                var timestamp = msg.timestamp;
                // Skew is checked before anything else, so error replies and heartbeats are also
                // subject to TimeSkewException.
                CheckTimeSkew(timestamp);

                if (msg.replytypeSpecified && msg.replytype == DalvemexLiveOddsReplytype.error)
                    return;

                switch (msg.status)
                {
                    case DalvemexLiveOddsStatus.loginok:
                        Connected(CommonUtils.FromTimestamp(timestamp, DateTimeKind.Utc));
                        break;
                    case DalvemexLiveOddsStatus.loginfailed:
                        // InvalidCredentialException is an AuthenticationException, so it is
                        // rethrown below and then again by the base message handler.
                        throw new InvalidCredentialException("Login failed");
                    case DalvemexLiveOddsStatus.alive:
                        break;
                }
            }
            catch (TimeSkewException)
            {
                throw;
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                SdkLogger.LogAlert(log4net.Core.Level.Error,
                    String.Format("[LIVEODDS{0}] Exception caught in ParsedMessageReceivedHandler",
                        System.Threading.Thread.CurrentThread.ManagedThreadId), ex);
            }
        }

        #endregion
    }
}
