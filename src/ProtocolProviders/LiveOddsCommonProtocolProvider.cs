/*
 * Shared base for the live odds providers that sit on a connection provider. It loads the server
 * and client schemas, then validates and deserializes each incoming string into the subclass's
 * message type and passes the result to the abstract ParsedMessageReceivedHandler. Outgoing
 * strings go through SendString, which retries until the message is sent or the ttl runs out. Send
 * and receive paths share the connected and disconnected blocks and m_max_skew. Subclasses supply
 * the message types, the login sent in LowerConnectedHandler, and SendMessage.
 */
namespace Renlavan.SDK.ProtocolProviders
{
    #region Using Directives

    using System;
    using System.IO;
    using System.Reflection;
    using System.Security.Authentication;
    using System.Threading;
    using System.Xml;
    using System.Xml.Schema;
    using Renlavan.SDK.Common;
    using Renlavan.SDK.Common.Exceptions;
    using Renlavan.SDK.Common.Interfaces;
    using Renlavan.SDK.Common.Utils;
    using Renlavan.SDK.Services.SdkLogger;
    using SdkSchemaStrictness = Renlavan.SDK.Services.SdkConfiguration.SchemaValidationStrictness;

    #endregion

    public abstract class LiveOddsCommonProtocolProvider : AbstractProtocolProvider, IProtocolProvider
    {
        #region Static Fields

        private static readonly log4net.ILog g_log = CommonLoggerManager.GetLogger(typeof(LiveOddsCommonProtocolProvider));

        #endregion

        #region Fields

        /// <summary>
        /// Schema names used by LoadingHook. Each is tried first as a file path, relative names
        /// resolving against the working directory, and otherwise as an embedded resource name.
        /// </summary>
        public readonly string m_client_schema_path;

        public readonly string m_server_schema_path;

        /// <summary>
        /// Largest absolute gap between a message timestamp and local UTC seen by CheckTimeSkew.
        /// The derived LowerConnectedHandler resets it to zero before each login.
        /// </summary>
        protected TimeSpan m_max_skew;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Rejects null arguments and a provider that is already running, so every handler below is
        /// attached before the connection provider starts.
        /// </summary>
        public LiveOddsCommonProtocolProvider(IConnectionProvider connection_provider, IProtocolData data, ILoggerData logger_data,
            ISdkLogger sdk_logger, string server_schema_path, string client_schema_path)
        {
            if (connection_provider == null)
                throw new ArgumentNullException("connection_provider");
            if (connection_provider.IsStarted)
                throw new InvalidOperationException("connection_provider must not be already running");
            if (data == null)
                throw new ArgumentNullException("data");
            if (logger_data == null)
                throw new ArgumentNullException("logger_data");
            if (data.BookmakerKey == null)
                throw new ArgumentNullException("data.BookmakerKey");
            if (sdk_logger == null)
                throw new ArgumentNullException("sdk_logger");
            if (server_schema_path == null)
                throw new ArgumentNullException("server_schema_path");
            if (client_schema_path == null)
                throw new ArgumentNullException("client_schema_path");

            // These must be assigned before LoadingHook runs. It is a virtual call made from this
            // constructor, so an override runs before the derived constructor body, and the base
            // hook reads the schema paths and SdkLogger.
            m_server_schema_path = server_schema_path;
            m_client_schema_path = client_schema_path;
            SdkLogger = sdk_logger;

            ConnectionProvider = connection_provider;
            ProtocolData = data;
            LoggerData = logger_data;

            LoadingHook(connection_provider);

            connection_provider.OnConnected += LowerConnectedHandler;
            connection_provider.OnDisconnected += LowerDisconnectedHandler;

            OnConnected += MyConnectedHandler;
            OnDisconnected += MyDisconnectedHandler;
            OnParsedMessageReceived += ParsedMessageReceivedHandler;
        }

        #endregion

        #region Public Events

        public virtual event ConnectionProviderDelegates.ConnectionDelegate OnConnected;

        public virtual event ConnectionProviderDelegates.ConnectionDelegate OnDisconnected;

        public virtual event ConnectionProviderDelegates.SimpleDataReceivedDelegate OnInvalidMessageReceived;

        public virtual event ProtocolProviderDelegates.ParsedDataReceivedDelegate OnParsedMessageReceived;

        #endregion

        #region Public Properties

        public ISdkLogger SdkLogger { get; private set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Builds a schema set with no target namespace from the file when it exists. Otherwise it
        /// reads an embedded resource with the same name. A null sdk_logger only suppresses the
        /// Info notice about that fallback.
        /// </summary>
        public static XmlSchemaSet LoadClientSchema(string name, ISdkLogger sdk_logger)
        {
            var schema = new XmlSchemaSet();
            if (File.Exists(name))
                schema.Add(string.Empty, new XmlTextReader(name));
            else
            {
                if (sdk_logger != null)
                {
                    sdk_logger.LogAlert(log4net.Core.Level.Info,
                        string.Format("Client schema file {0} does not exist, using embedded one", name));
                }

                var x = CommonUtils.OpenResourceStream(Assembly.GetExecutingAssembly(), typeof(LiveOddsProtocolProvider), name);
                schema.Add(string.Empty, new XmlTextReader(x));
            }
            return schema;
        }

        /// <summary>
        /// Same as LoadClientSchema, except that the schema is registered under the feed's target
        /// namespace. The namespace must match the incoming DalvemexLiveOdds documents, or
        /// validation will not apply it.
        /// </summary>
        public static XmlSchemaSet LoadServerSchema(string name, ISdkLogger sdk_logger)
        {
            var schema = new XmlSchemaSet();
            if (File.Exists(name))
                schema.Add("http://www.dalvemex.com/DalvemexLiveOdds", new XmlTextReader(name));
            else
            {
                if (sdk_logger != null)
                {
                    sdk_logger.LogAlert(log4net.Core.Level.Info,
                        string.Format("Server schema file {0} does not exist, using embedded one", name));
                }

                var x = CommonUtils.OpenResourceStream(Assembly.GetExecutingAssembly(), typeof(LiveOddsProtocolProvider), name);
                schema.Add("http://www.dalvemex.com/DalvemexLiveOdds", new XmlTextReader(x));
            }
            return schema;
        }

        /// <summary>
        /// The delegate is copied to a local so that an unsubscribe between the null check and the
        /// call cannot leave a null to invoke. The other raisers use the same pattern.
        /// </summary>
        public virtual void Connected(DateTime? time)
        {
            var handler = OnConnected;
            if (handler != null)
                handler(time);
        }

        public virtual void Disconnected(DateTime? time)
        {
            var handler = OnDisconnected;
            if (handler != null)
                handler(time);
        }

        /// <summary>
        /// A ttl of minus one millisecond is negative, so SendString retries with no time limit. On
        /// the receive thread the derived SendMessage also treats that ttl as a blocking send.
        /// </summary>
        public virtual void SendMessage<T>(T msg) where T : IProtocolRequest
        {
            SendMessage(msg, TimeSpan.FromMilliseconds(-1));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Compares the message time with the local clock in both directions. Example: MaxTimeSkew
        /// is 30 s and a message is stamped 45 s ahead, so absdiff is 45 s; this logs an error and
        /// throws TimeSkewException. A limit of zero or less disables the throw, but m_max_skew
        /// still records the largest gap.
        /// </summary>
        protected void CheckTimeSkew(long timestamp)
        {
            var time = CommonUtils.FromTimestamp(timestamp, DateTimeKind.Utc);
            var diff = time - DateTime.UtcNow;
            var absdiff = diff.Duration();

            if (ProtocolData.MaxTimeSkew > TimeSpan.Zero && absdiff > ProtocolData.MaxTimeSkew)
            {
                SdkLogger.LogAlert(log4net.Core.Level.Error,
                    String.Format("[LIVEODDS{0}] Time skew detected {1} > {2}", Thread.CurrentThread.ManagedThreadId, absdiff,
                        ProtocolData.MaxTimeSkew));
                throw new TimeSkewException();
            }

            if (absdiff > m_max_skew)
                m_max_skew = absdiff;
        }

        /// <summary>
        /// Subscribers are notified first. With RestartOnParseError set, the exception then reaches
        /// the caller after the event has already been delivered.
        /// </summary>
        protected virtual void InvalidMessageReceived(IMessageIdentifier identifier, string message)
        {
            var handler = OnInvalidMessageReceived;
            if (handler != null)
                handler(identifier, message);

            if (ProtocolData.RestartOnParseError)
                throw new InvalidDataReceivedException("Parse error, force restart on parse error enabled");
        }

        /// <summary>
        /// A string counts as incomplete when it has the root opening tag but no closing tag.
        /// Strings mentioning loginok or loginfailed are excluded, so such a truncated reply
        /// returns false and is handled as an error.
        /// </summary>
        protected virtual bool IsIncompleteMsg(string msg)
        {
            if (msg.Contains("<DalvemexLiveOdds") && !msg.Contains("</DalvemexLiveOdds>"))
            {
                if (!msg.Contains("loginok") && !msg.Contains("loginfailed"))
                {
                    g_log.Warn(String.Format("[LIVEODDS{0}] Incomplete message received", Thread.CurrentThread.ManagedThreadId));
                    return true;
                }
            }
            return false;
        }

        protected virtual void LoadingHook(IConnectionProvider connection_provider)
        {
            ServerSchemas = LoadServerSchema(m_server_schema_path, SdkLogger);
            ClientSchemas = LoadClientSchema(m_client_schema_path, SdkLogger);

            connection_provider.OnValidDataCheckNecessary += ValidDataCheckNecessary;
        }

        /// <summary>
        /// Raises OnDisconnected with a null time only if the connected block is set at that
        /// moment. The block is reset afterwards, so a second lower disconnect with no reconnect in
        /// between raises nothing.
        /// </summary>
        protected virtual void LowerDisconnectedHandler(DateTime? time)
        {
            if (OnDisconnected != null && m_until_connected_block.Wait(0))
                OnDisconnected(null);

            m_until_connected_block.Reset();
            m_until_disconnected_block.Set();
        }

        /// <summary>
        /// Failures are reported through outcome.Outcome as ERROR or INCOMPLETE rather than thrown.
        /// The exceptions that do escape are the ones rethrown below and any restart exception from
        /// InvalidMessageReceived.
        /// </summary>
        protected virtual void MessageReceivedHandler<T>(IMessageIdentifier identifier, string msg,
            ConnectionProviderDelegates.DataReceivedOutcome outcome) where T : IProtocolResponse
        {
            try
            {
                // Every gate compares strictness with >=, so the enum's order decides which checks
                // each level includes. Validate returns false when the message fails the server
                // schema.
                if (ProtocolData.SchemaStrictness >= SdkSchemaStrictness.JustValidate)
                {
                    var verr = XmlUtils.Validate(ServerSchemas, msg, ProtocolData.SchemaStrictness >= SdkSchemaStrictness.AbortOnVerificationFail);

                    if (!verr)
                    {
                        SdkLogger.LogInvalidMessage(log4net.Core.Level.Info, msg);
                        g_log.WarnFormat("[LIVEODDS{0}] Malformed xml by validation {1}", Thread.CurrentThread.ManagedThreadId, msg);

                        // Below FailFast, a validation failure is only logged and the message is
                        // still deserialized and delivered.
                        if (ProtocolData.SchemaStrictness >= SdkSchemaStrictness.FailFast)
                        {
                            if (IsIncompleteMsg(msg))  // bookmaker login is still intertwined here for some reason
                                outcome.Outcome = ConnectionProviderDelegates.Outcome.INCOMPLETE;
                            else
                            {
                                outcome.Outcome = ConnectionProviderDelegates.Outcome.ERROR;
                                InvalidMessageReceived(identifier, msg);
                            }
                            return;
                        }
                    }
                }

                T deserialized = XmlUtils.Deserialize<T>(msg);

                // At CrossCheck or above, an object for which CheckForAnyAttr returns true is
                // rejected rather than delivered.
                if (ProtocolData.SchemaStrictness >= SdkSchemaStrictness.CrossCheck && CommonUtils.CheckForAnyAttr(deserialized))
                {
                    outcome.Outcome = ConnectionProviderDelegates.Outcome.ERROR;
                    InvalidMessageReceived(identifier, msg);
                    return;
                }

                ParsedMessageReceived(identifier, deserialized);
            }
            catch (AuthenticationException)
            {
                // Authentication and skew failures raised by the parsed-message handlers pass
                // through to this handler's caller instead of becoming an ERROR outcome.
                throw;
            }
            catch (TimeSkewException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // A deserialization failure on text that looks truncated yields INCOMPLETE, with
                // nothing logged or raised. Every other failure is logged and reported as invalid.
                if (ex is InvalidOperationException || ex is XmlException)
                {
                    if (IsIncompleteMsg(msg))
                    {
                        outcome.Outcome = ConnectionProviderDelegates.Outcome.INCOMPLETE;
                        return;
                    }
                }

                outcome.Outcome = ConnectionProviderDelegates.Outcome.ERROR;

                SdkLogger.LogInvalidMessage(log4net.Core.Level.Info, msg);
                g_log.Warn(String.Format("[LIVEODDS{0}] Exception caught when parsing xml {1}", Thread.CurrentThread.ManagedThreadId, msg), ex);
                InvalidMessageReceived(identifier, msg);
            }
        }

        protected virtual void ParsedMessageReceived(IMessageIdentifier identifier, IProtocolResponse response)
        {
            var handler = OnParsedMessageReceived;
            if (handler != null)
                handler(identifier, response);
        }

        /// <summary>
        /// The login limiter is checked with zero wait, so a login over the limit throws at once.
        /// The send itself uses a zero ttl, which means exactly one attempt.
        /// </summary>
        protected void SendLogin(IProtocolRequest req)
        {
            if (ProtocolData.LoginLimiter != null)
            {
                if (!ProtocolData.LoginLimiter.WaitToProceed(TimeSpan.Zero, 1))
                    throw new LoginRateLimitingException(ProtocolData.LoginLimiter.Peek(), req);
            }

            // If that single attempt fails because the connection is down or rate limited, the
            // exception is swallowed and the caller gets no error.
            try
            {
                SendMessage(req, TimeSpan.Zero);
            }
            catch (DisconnectedStateException)
            {
            }
            catch (RateLimitingException)
            {
            }
        }

        /// <summary>
        /// Retries every WAIT_TIME until the message is sent or the ttl, counted from first, has
        /// passed. Only logins may go out before the connected block is set. Example: with a 2 s
        /// ttl and no connection it keeps trying for about 2 s, then throws
        /// DisconnectedStateException if non-blocking or returns silently if blocking. A login
        /// string is cleared on each exit.
        /// </summary>
        protected void SendString(TimeSpan ttl, bool is_blocking, DateTime first, bool is_login, string send)
        {
            CommonUtils.EnsureDifferentThread(!is_blocking, () =>
            {
                // A ttl of zero or less allows unlimited retries by time alone. Zero ttl still
                // exits after one attempt below, throwing when the call is non-blocking.
                while (ttl <= TimeSpan.Zero || (DateTime.UtcNow <= first + ttl))
                {
                    if ((m_until_connected_block.Wait(0) || is_login) && ConnectionProvider.SendMessage(send, true))
                    {
                        if (is_login)
                            StringUtils.ClearStringByRef(ref send);
                        return;
                    }

                    if (ttl == TimeSpan.Zero)
                    {
                        if (is_login)
                            StringUtils.ClearStringByRef(ref send);

                        if (!is_blocking)
                            throw new DisconnectedStateException();
                        return;
                    }

                    Thread.Sleep(WAIT_TIME);
                }

                if (is_login)
                    StringUtils.ClearStringByRef(ref send);

                if (!is_blocking)
                    throw new DisconnectedStateException();
            });
        }

        #endregion

        public abstract ProtocolProviderType Type { get; }

        public abstract void SendMessage<T>(T msg, TimeSpan ttl) where T : IProtocolRequest;
        protected abstract void LowerConnectedHandler(DateTime? time);
        protected abstract void ParsedMessageReceivedHandler(IMessageIdentifier identifier, IProtocolResponse proto);
        protected override XmlSchemaSet ClientSchemas { get; set; }
        protected override XmlSchemaSet ServerSchemas { get; set; }
        bool IProtocolProvider.IsStarted { get { return IsStarted; } }
        public string LogoutMessage { get { return String.Empty; } }
        void IProtocolProvider.SendMessageRaw(string msg, TimeSpan ttl) { SendMessageRaw(msg, ttl); }
    }
}
