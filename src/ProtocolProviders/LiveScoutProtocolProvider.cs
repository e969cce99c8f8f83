using System;
using System.IO;
using System.Reflection;
using System.Security.Authentication;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Exceptions;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.Services.SdkLogger;
using Renlavan.SDK.ProtocolProviders.LiveScout.Client;
using ClientData = Renlavan.SDK.ProtocolProviders.LiveScout.Client.ClientData;
using ServerData = Renlavan.SDK.ProtocolProviders.LiveScout.Server.ServerData;
using SchemaStrictnessLevel = Renlavan.SDK.Services.SdkConfiguration.SchemaValidationStrictness;

namespace Renlavan.SDK.ProtocolProviders
{
    /// <summary>
    /// Implements Scout's provider
    /// </summary>
    public class LiveScoutProtocolProvider : AbstractProtocolProvider, IProtocolProvider
    {
        /// <summary>
        /// Scout client schema path
        /// </summary>
        public const string CLIENT_SCHEMA_PATH = ".\\Schema\\scout_client_xml.xsd";

        /// <summary>
        /// Scout server schema path
        /// </summary>
        public const string SERVER_SCHEMA_PATH = ".\\Schema\\scout_server_xml.xsd";

        private static readonly log4net.ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveScoutProtocolProvider));

        #region Members

        /// <summary>
        /// The SDK logger implementation
        /// </summary>
        public ISdkLogger SdkLogger { get; private set; }

        /// <summary>
        /// Maximum time skew seen
        /// </summary>
        protected TimeSpan m_max_skew = TimeSpan.Zero;

        #endregion

        #region Constructor

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="connection_provider">the connection provider</param>
        /// <param name="data">the protocol data</param>
        /// <param name="sdk_logger">the logger</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="InvalidOperationException"></exception>
        public LiveScoutProtocolProvider(IConnectionProvider connection_provider, IProtocolData data, ISdkLogger sdk_logger)
        {
            // All checks run before any handler is attached, so a failed construction leaves the
            // connection provider unsubscribed.
            if(connection_provider == null)
            {
                throw new ArgumentNullException("connection_provider");
            }

            if(connection_provider.IsStarted)
            {
                throw new InvalidOperationException("connection_provider must not be already running");
            }

            if(data == null)
            {
                throw new ArgumentNullException("data");
            }

            // Any non-null password is accepted, but the user name must be non-empty.
            if(string.IsNullOrEmpty(data.ScoutUsername))
            {
                throw new ArgumentNullException("data.ScoutUsername");
            }

            if(data.ScoutPassword == null)
            {
                throw new ArgumentNullException("data.ScoutPassword");
            }

            if(sdk_logger == null)
            {
                throw new ArgumentNullException("sdk_logger");
            }
            SdkLogger = sdk_logger;

            ConnectionProvider = connection_provider;
            ProtocolData = data;

            // Stays unset until the server accepts the login; SendMessage refuses non-login
            // requests until then.
            m_until_connected_block = new ManualResetEventSlim(false); // Start off set to non-signalled
            m_until_disconnected_block = new ManualResetEventSlim(true); // Start off set to signalled to get correct logs at the beginning

            // Schemas load before the handlers are attached, so validation is ready when the first
            // message arrives; a missing file falls back to the embedded resource.
            ServerSchemas = LoadServerSchema(SERVER_SCHEMA_PATH, SdkLogger);
            ClientSchemas = LoadClientSchema(CLIENT_SCHEMA_PATH, SdkLogger);

            connection_provider.OnConnected += LowerConnectedHandler;
            connection_provider.OnDisconnected += LowerDisconnectedHandler;
            connection_provider.OnAliveCheckNecessary += AliveCheckHandler;

            OnConnected += MyConnectedHandler;
            OnDisconnected += MyDisconnectedHandler;
            // Each received message is validated and parsed here and then passed on through
            // OnParsedMessageReceived.
            connection_provider.OnMessageReceived += MessageReceivedHandler;

            connection_provider.OnValidDataCheckNecessary += ValidDataCheckNecessary;

            OnParsedMessageReceived += ParsedMessageReceivedHandler;
        }

        #endregion

        #region Events

        /// <summary>
        /// The delegate triggered when connection is established
        /// </summary>
        public virtual event ConnectionProviderDelegates.ConnectionDelegate OnConnected;

        /// <summary>
        /// The delegate triggered when connection is closed
        /// </summary>
        public virtual event ConnectionProviderDelegates.ConnectionDelegate OnDisconnected;

        /// <summary>
        /// The delegate triggered when an unparseable or not allowed message is received
        /// </summary>
        public virtual event ConnectionProviderDelegates.SimpleDataReceivedDelegate OnInvalidMessageReceived;

        /// <summary>
        /// The delegate triggered when message is received and parsed
        /// </summary>
        public virtual event ProtocolProviderDelegates.ParsedDataReceivedDelegate OnParsedMessageReceived;

        #endregion

        #region Properties

        /// <summary>
        /// Gets a provider specific message to be sent when logout is initiated
        /// </summary>
        public virtual string LogoutMessage
        {
            get
            {
                return "<logout/>";
            }
        }

        /// <summary>
        /// Provider type
        /// </summary>
        public virtual ProtocolProviderType Type
        {
            get
            {
                return ProtocolProviderType.LIVESCOUT;
            }
        }

        /// <summary>
        /// Client schemas used for e.g. sendmessage validation
        /// </summary>
        protected override XmlSchemaSet ClientSchemas { get; set; }

        /// <summary>
        /// Server schemas used for e.g. received messages validation
        /// </summary>
        protected override XmlSchemaSet ServerSchemas { get; set; }

        #endregion

        #region Public methods


        /// <summary>
        /// Loads the client <see cref="XmlSchemaSet"/> from an external file or the embedded resource
        /// </summary>
        /// <param name="name">The name (path) of the client schema</param>
        /// <param name="sdk_logger">The logger where the messages should be logged</param>
        /// <returns>
        /// The <see cref="XmlSchemaSet"/> object representing the schema used for validation
        /// </returns>
        public static XmlSchemaSet LoadClientSchema(string name, ISdkLogger sdk_logger)
        {
            XmlSchemaSet cli_schemas = new XmlSchemaSet();
            // A file on disk takes precedence over the embedded resource of the same name.
            if(File.Exists(name))
            {
                cli_schemas.Add(string.Empty, new XmlTextReader(name));
            }
            else
            {
                if(sdk_logger != null)
                {
                    sdk_logger.LogAlert(log4net.Core.Level.Info, string.Format("Client schema file {0} does not exist, using embedded one", name), null);
                }

                Stream str = CommonUtils.OpenResourceStream(Assembly.GetExecutingAssembly(), typeof(LiveScoutProtocolProvider), name);
                cli_schemas.Add(string.Empty, new XmlTextReader(str));
            }
            return cli_schemas;
        }

        /// <summary>
        /// Loads the server <see cref="XmlSchemaSet"/> from an external file or the embedded resource
        /// </summary>
        /// <param name="name">The name (path) of the server schema</param>
        /// <param name="sdk_logger">The logger where the messages should be logged</param>
        /// <returns>
        /// The <see cref="XmlSchemaSet"/> object representing the schema used for validation
        /// </returns>
        public static XmlSchemaSet LoadServerSchema(string name, ISdkLogger sdk_logger)
        {
            XmlSchemaSet srv_schemas = new XmlSchemaSet();
            if(File.Exists(name))
            {
                srv_schemas.Add(string.Empty, new XmlTextReader(name));
            }
            else
            {
                if(sdk_logger != null)
                {
                    sdk_logger.LogAlert(log4net.Core.Level.Info, string.Format("Server schema file {0} does not exist, using embedded one", name), null);
                }
                Stream str = CommonUtils.OpenResourceStream(Assembly.GetExecutingAssembly(), typeof(LiveScoutProtocolProvider), name);
                srv_schemas.Add(string.Empty, new XmlTextReader(str));
            }
            return srv_schemas;
        }


        /// <summary>
        /// Sends the message
        /// </summary>
        /// <typeparam name="T"><see cref="IProtocolRequest"/> inherited type</typeparam>
        /// <param name="reply">message to be sent</param>
        public virtual void SendMessage<T>(T reply) where T : IProtocolRequest
        {
            // A ttl of -1 ms means no deadline: the loop in the ttl overload retries until the
            // message is sent.
            SendMessage(reply, TimeSpan.FromMilliseconds(-1));
        }

        /// <summary>
        /// Sends the message with specified ttl
        /// </summary>
        /// <typeparam name="T"><see cref="IProtocolRequest"/> inherited type</typeparam>
        /// <param name="reply">message to be sent</param>
        /// <param name="ttl">How long to attempt to send</param>
        /// <exception cref="RateLimitingException"></exception>
        public virtual void SendMessage<T>(T reply, TimeSpan ttl) where T : IProtocolRequest
        {
            bool is_blocking = false;
            DateTime first = DateTime.UtcNow;

            bool is_login = false;

            // A negative or long ttl on the receive thread would block the thread that delivers
            // the reply, so such a call is flagged and run on a different thread.
            if(ConnectionProvider.IsReceiveThread())
            {
                if(ttl < TimeSpan.Zero || ttl > LONG_RUNNING)
                {
                    g_log.Warn(string.Format("Blocking SendMessage called from receiver thread {0}", System.Environment.StackTrace));
                    is_blocking = true;
                }
            }

            string send = reply.ToXml();

            // Login requests bypass the request limiter; they are limited separately by
            // LoginLimiter in LowerConnectedHandler.
            if(!reply.GetMessageType().Contains("login"))
            {
                if(ProtocolData != null)
                {
                    if(ProtocolData.RequestLimiter != null)
                    {
                        // Takes one token, waiting up to ttl; a negative ttl is passed straight to
                        // the limiter.
                        if(!ProtocolData.RequestLimiter.WaitToProceed(ttl, 1))
                        {
                            throw new RateLimitingException(ProtocolData.RequestLimiter.Peek(), reply);
                        }
                    }
                }
            }
            else
            {
                is_login = true;
            }

            // Just a wrapper to test/ensure that the current thread is not the receive thread
            // for preventing deadlock from main thread when sending a blocking request (ack)
            CommonUtils.EnsureDifferentThread(!is_blocking, () =>
            {
                // A ttl of zero or less never expires here; a zero ttl instead leaves on the first
                // failure below.
                while(ttl <= TimeSpan.Zero || DateTime.UtcNow <= (first + ttl))
                {
                    // Only login may be sent before the connected event is signalled; everything
                    // else waits for a completed login.
                    if((!m_until_connected_block.Wait(0) && !is_login) || !ConnectionProvider.SendMessage(send, true))
                    {
                        // A zero ttl means a single attempt: the serialized password is wiped and
                        // the caller gets DisconnectedStateException unless the send is blocking.
                        if(ttl == TimeSpan.Zero)
                        {
                            if(is_login)
                            {
                                StringUtils.ClearStringByRef(ref send);
                            }

                            if(!is_blocking)
                            {
                                throw new DisconnectedStateException();
                            }
                        }

                        Thread.Sleep(WAIT_TIME);
                    }
                    else
                    {
                        // The serialized login text holds the plain password, so it is cleared on
                        // every exit path.
                        if(is_login)
                        {
                            StringUtils.ClearStringByRef(ref send);
                        }

                        return;
                    }
                }

                if(is_login)
                {
                    StringUtils.ClearStringByRef(ref send);
                }

                if(!is_blocking)
                {
                    throw new DisconnectedStateException();
                }
            });
        }
        #endregion

        #region Handlers

        /// <summary>
        /// Handles the lower provider's connected event
        /// </summary>
        /// <param name="time">The time of connection</param>
        protected virtual void LowerConnectedHandler(DateTime? time)
        {
            login msg = new login();
            msg.credential = new credential();
            msg.credential.loginname = new loginname();
            msg.credential.loginname.value = ProtocolData.ScoutUsername;
            msg.credential.password = new password();
            msg.credential.password.value = ProtocolData.ScoutPassword.SecureStringToString();
            if(ProtocolData.SendClientVersionInLogin == true)
            {
                msg.credential.clientversion = new clientversion();
                msg.credential.clientversion.value = CommonUtils.GetVersion(GetType());
            }
            // Each new connection starts measuring clock skew from zero.
            m_max_skew = TimeSpan.Zero;

            if(ProtocolData.LoginLimiter != null)
            {
                // A zero wait means the login is refused at once when the limit is reached rather
                // than delaying the connected callback.
                if(!ProtocolData.LoginLimiter.WaitToProceed(TimeSpan.Zero, 1))
                {
                    throw new LoginRateLimitingException(ProtocolData.LoginLimiter.Peek(), msg);
                }
            }

            try
            {
                // A zero ttl gives one send attempt; if the link is already down the next
                // connection repeats the login.
                SendMessage(msg, TimeSpan.Zero);
            }
            catch(DisconnectedStateException)
            {
                // just catch, message will be sent when new connection is established, if message is relevant
            }

            // sensitive info
            StringUtils.ClearString(msg.credential.password.value);
            // Credential references are dropped after sending so the plain password does not
            // outlive this call.
            msg.credential.loginname.value = null;
            msg.credential.password.value = null;
            msg = null;
        }

        /// <summary>
        /// Provides defered handling of lower provider's disconnected event
        /// </summary>
        /// <param name="time">The time of disconnected event</param>
        protected virtual void LowerDisconnectedHandler(DateTime? time)
        {
            // OnDisconnected is raised only if a login had completed, so a connection that never
            // logged in reports no disconnect.
            if(OnDisconnected != null && m_until_connected_block.Wait(0))
            {
                OnDisconnected(null);
            }
            // Resetting blocks further non-login sends until the next successful login.
            m_until_connected_block.Reset();
            m_until_disconnected_block.Set();
        }

        /// <summary>
        /// Handles received message from server
        /// </summary>
        /// <param name="identifier">The identifier of received message</param>
        /// <param name="msg">The received message</param>
        /// <param name="outcome"><see cref="ConnectionProviderDelegates.DataReceivedOutcome"/> indicating the preliminary condition of message</param>
        protected virtual void MessageReceivedHandler(IMessageIdentifier identifier, string msg, ConnectionProviderDelegates.DataReceivedOutcome outcome)
        {
            try
            {
                // check for xsd validation (if it is switched on)
                if(ProtocolData.SchemaStrictness >= SchemaStrictnessLevel.Reserved1)
                {
                    bool ret = XmlUtils.Validate(ServerSchemas, msg, ProtocolData.SchemaStrictness >= SchemaStrictnessLevel.Reserved3);
                    if(!ret)
                    {
                        SdkLogger.LogInvalidMessage(log4net.Core.Level.Info, msg);
                        g_log.WarnFormat("[LIVESCOUT{0}] Malformed xml by validation {1}", Thread.CurrentThread.ManagedThreadId, msg);

                        // From Reserved2 up a message failing validation is rejected; below that
                        // it is logged and parsed anyway.
                        if(ProtocolData.SchemaStrictness >= SchemaStrictnessLevel.Reserved2)
                        {
                            // A partial message containing "<Message>" is marked INCOMPLETE so the
                            // connection provider can wait for more data instead of discarding it.
                            if(msg.Contains("<Message>"))
                            {
                                outcome.Outcome = ConnectionProviderDelegates.Outcome.INCOMPLETE;
                                return;
                            }

                            outcome.Outcome = ConnectionProviderDelegates.Outcome.ERROR;
                            OnInvalidMessageReceived?.Invoke(identifier, msg);
                            return;
                        }
                    }
                }

                var parsed = LiveScoutUtils.DeserializeServerData(msg);

                if(ProtocolData.SchemaStrictness >= SchemaStrictnessLevel.Reserved3)
                {
                    // ensure that there are no <any> attributes received, as we do not parse them and
                    // we do not expect unknown attributes to appear in the commands from server
                    if(parsed.CheckForAnyAttr())
                    {
                        outcome.Outcome = ConnectionProviderDelegates.Outcome.ERROR;
                        OnInvalidMessageReceived?.Invoke(identifier, msg);
                        return;
                    }
                }

                OnParsedMessageReceived?.Invoke(identifier, parsed);
            }
            catch(AuthenticationException)
            {
                // Authentication and time-skew failures are rethrown so they reach the connection
                // provider instead of being reported as an invalid message.
                throw;
            }
            catch(TimeSkewException)
            {
                throw;
            }
            catch(Exception exc)
            {
                // Only deserialization and XML errors can mean a truncated message; all other
                // exceptions are treated as errors.
                if(exc is InvalidOperationException || exc is XmlException)
                {
                    if(msg.Contains("<Message>"))
                    {
                        outcome.Outcome = ConnectionProviderDelegates.Outcome.INCOMPLETE;
                        return;
                    }
                }

                outcome.Outcome = ConnectionProviderDelegates.Outcome.ERROR;
                SdkLogger.LogInvalidMessage(log4net.Core.Level.Info, msg);
                g_log.Warn(string.Format("[LIVESCOUT{0}] Exception caught when parsing xml {1}", Thread.CurrentThread.ManagedThreadId, msg), exc);
                OnInvalidMessageReceived?.Invoke(identifier, msg);
            }
        }

        /// <summary>
        /// Handles referenced protocol object parsed from received data
        /// </summary>
        /// <param name="identifier">The identifier of received message</param>
        /// <param name="proto">The received protocol object</param>
        protected virtual void ParsedMessageReceivedHandler(IMessageIdentifier identifier, IProtocolResponse proto)
        {
            try
            {
                if(proto is LiveScout.Server.login)
                {
                    LiveScout.Server.login msg = (LiveScout.Server.login)proto;

                    // Throwing here leaves the connected event unset, so non-login sends keep
                    // waiting until the disconnect is handled.
                    if(msg.result == LiveScout.Server.loginResult.invalid)
                    {
                        // We will eventually get disconnected and handled there
                        throw new InvalidCredentialException("login failed");
                    }

                    // Raising OnConnected before the server time request lets that request pass
                    // the connected check in SendMessage.
                    if(OnConnected != null)
                    {
                        OnConnected(null);
                    }

                    g_log.InfoFormat("[LIVESCOUT{0}] Logged in as bookmaker id {1}", Thread.CurrentThread.ManagedThreadId, msg.user.bookmakerid);

                    // A BookmakerId of 0 means the client did not specify one, so no mismatch is
                    // reported.
                    if(ProtocolData.BookmakerId != 0 && msg.user.bookmakerid != ProtocolData.BookmakerId)
                    {
                        SdkLogger.LogAlert(log4net.Core.Level.Warn, string.Format("[LIVESCOUT{0}] Client specified bookmaker id {1} but the connection indicates that it should be {2}", Thread.CurrentThread.ManagedThreadId, ProtocolData.BookmakerId, msg.user.bookmakerid), null);
                    }

                    // request server time after login
                    servertime srvtime = new servertime();
                    try
                    {
                        SendMessage(srvtime, TimeSpan.Zero);
                    }
                    catch(DisconnectedStateException)
                    {
                        // just catch, message will be sent when new connection is established, if message is relevant
                    }
                }
                else if(proto is LiveScout.Server.ct)
                {
                    // ignore
                }
                else if(proto is LiveScout.Server.servertime)
                {
                    LiveScout.Server.servertime msg = (LiveScout.Server.servertime)proto;

                    DateTime utc_now = DateTime.UtcNow;
                    // Positive skew means the server clock is ahead; e.g. server 12:00:05 against
                    // local 12:00:00 gives +5 s and an absolute skew of 5 s.
                    TimeSpan skew = CommonUtils.FromTimestamp(msg.value, DateTimeKind.Utc) - utc_now;
                    TimeSpan abs_skew = skew.Duration();

                    // A MaxTimeSkew of zero or less disables the check and the skew is only
                    // recorded.
                    if(ProtocolData.MaxTimeSkew > TimeSpan.Zero && abs_skew > ProtocolData.MaxTimeSkew)
                    {
                        SdkLogger.LogAlert(log4net.Core.Level.Error, string.Format("[LIVESCOUT{0}] Time skew detected {1} > {2}", Thread.CurrentThread.ManagedThreadId, abs_skew, ProtocolData.MaxTimeSkew), null);
                        throw new TimeSkewException();
                    }

                    // Keeps the largest absolute skew seen since the last login.
                    if(abs_skew > m_max_skew)
                    {
                        m_max_skew = abs_skew;
                    }
                }
                else if(proto is LiveScout.Server.dbfail)
                {
                    LiveScout.Server.dbfail msg = (LiveScout.Server.dbfail)proto;

                    SdkLogger.LogAlert(log4net.Core.Level.Error, string.Format("[LIVESCOUT{0}] Server DB failure while processing {1}", Thread.CurrentThread.ManagedThreadId, msg.request), null);
                }
            }
            catch(TimeSkewException)
            {
                // Will not be logged
                throw;
            }
            catch(AuthenticationException)
            {
                // Will not be logged
                throw;
            }
            catch(Exception exc)
            {
                // A null message is logged only through log4net, not through the SDK logger.
                if(proto != null)
                {
                    SdkLogger.LogInvalidMessage(log4net.Core.Level.Info, proto.ToString());
                    SdkLogger.LogAlert(log4net.Core.Level.Error, "Exception caught in ParsedMessageReceivedHandler", exc);
                }

                g_log.Error(string.Format("[LIVESCOUT{0}] Exception caught in ParsedMessageReceivedHandler", Thread.CurrentThread.ManagedThreadId), exc);
            }
        }

        /// <summary>
        /// Handles requests to check link aliveness
        /// </summary>
        /// <param name="data">The <see cref="AliveCheckData"/> object holding information about the alive check</param>
        private void AliveCheckHandler(AliveCheckData data)
        {
            // Runs only when no other handler has already supplied the keep-alive message.
            if(!data.Handled)
            {
                var msg = new ct(); // only generate CT messages
                data.MessageToSend = msg.ToXml();
                data.Handled = true;
            }
        }

        #endregion

        #region IProtocolProvider proxy

        bool IProtocolProvider.IsStarted
        {
            get
            {
                return IsStarted;
            }
        }

        void IProtocolProvider.SendMessageRaw(string msg, TimeSpan ttl)
        {
            SendMessageRaw(msg, ttl);
        }

        #endregion
    }
}
