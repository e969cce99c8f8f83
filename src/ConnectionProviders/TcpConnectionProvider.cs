/*
 * Keeps a newline-delimited text connection to a server over plain TCP or SSL, and reconnects
 * after failures with randomized waits. A background thread named IOLoop-<type> runs IOLoop, which
 * keeps calling HandleConnection. HandleConnection opens a stream through the establisher
 * delegate, reads bytes into a buffer and splits them at newline bytes. Each line goes to
 * LineReceivedHandler, which gathers lines into a message until an empty line and then raises
 * OnMessageReceived. SendMessage and the timer-driven alive check write outgoing messages with a
 * trailing newline, and two ManualResetEventSlim gates, switched by the connected and disconnected
 * handlers, let callers wait for either state. Connection data must be supplied by a constructor
 * or Start before the loop runs; Stop or Error end it through Abort.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using log4net.Core;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Exceptions;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.ConnectionProviders
{
    /// <summary>
    /// Represents the connection provider over TCP/SSL. Supports request response and callbacks (event) communication
    /// </summary>
    public class TcpConnectionProvider : IConnectionProvider
    {
        /// <summary>
        /// Holds the logger
        /// </summary>
        private static readonly log4net.ILog g_log = CommonLoggerManager.GetLogger(typeof(TcpConnectionProvider));

        #region Public Constants

        /// <summary>
        /// The IO thread name
        /// </summary>
        public const string IOLOOP = "IOLoop";
        /// <summary>
        /// The minimum buffer size accepted
        /// </summary>
        public const int MIN_BUFFER_SIZE = 16;

        #endregion

        /// <summary>
        /// Shared by all instances; it supplies the random fraction GetReconnectWait uses to spread
        /// reconnect delays between a minimum and a maximum.
        /// </summary>
        protected static Random g_random = new Random();
        /// <summary>
        /// How long Abort waits for the IO worker to finish after interrupting it, before it aborts
        /// the thread.
        /// </summary>
        protected static TimeSpan THREAD_WAIT_TIMEOUT = TimeSpan.FromSeconds(2.0d);

        /// <summary>
        /// Establishes the connection to the server
        /// </summary>
        public delegate StreamWrapper EstablishConnectionDelegate(bool use_ssl, string hostname, int port);

        /// <summary>
        /// Signature of OnLineReceived: the builder collects lines of the current message across
        /// calls, and message is one received line with trailing CR/LF removed.
        /// </summary>
        public delegate void LineReceivedDelegate(StringBuilder message_builder, string message);

        #region Protected Fields

        /// <summary>
        /// Static, so it is shared by all providers and rebuilt by every Init call; holds the byte
        /// values IsByteSequenceOk rejects.
        /// </summary>
        protected internal static HashSet<int> INVALID_BYTES;

        /// <summary>
        /// Once StartInternal or MyConnectedHandler starts it, it raises PingerElapsedHandler every
        /// ClientAliveMsgTimeout; disconnect, Stop and Error stop it.
        /// </summary>
        protected System.Timers.Timer m_pinger;

        /// <summary>
        /// Gate for receiving: while it is reset, HandleConnection blocks before its next read
        /// until the gate is set again.
        /// </summary>
        protected ManualResetEventSlim m_rx_enabled;

        /// <summary>
        /// Volatile because caller threads write it through Start, Stop and Abort while the IO
        /// thread reads it; clearing it ends both the HandleConnection read loop and the IOLoop
        /// reconnect loop.
        /// </summary>
        protected volatile bool m_started;

        /// <summary>
        /// HandleConnection assigns it under m_stream_lock on each connect, and
        /// MyDisconnectedHandler closes and nulls it under the same lock.
        /// </summary>
        protected StreamWrapper m_stream_wrapper;

        /// <summary>
        /// Allows callers to wait until the provider is connected 
        /// </summary>
        protected ManualResetEventSlim m_until_connected_block;

        /// <summary>
        /// Allows callers to wait until the provider is disconnected
        /// </summary>
        protected ManualResetEventSlim m_until_disconnected_block;

        /// <summary>
        /// The IO worker thread
        /// </summary>
        protected Thread m_worker;

        #endregion

        #region Private Fields

        /// <summary>
        /// Serializes Start, Stop and Error so that starting and stopping the worker and the pinger
        /// do not interleave.
        /// </summary>
        private readonly object m_ext_lock = new object();
        /// <summary>
        /// HandleConnection calls this to open each connection; the public constructors bind it to
        /// EstablishConnection, and the internal ones take a substitute.
        /// </summary>
        private EstablishConnectionDelegate m_establisher;

        /// <summary>
        /// Object used by the Lock statement for connection locking
        /// </summary>
        private readonly object m_stream_lock = new object();

        /// <summary>
        /// Object used by the Lock statement for stream data sending locking
        /// </summary>
        private readonly object m_stream_sequence_lock = new object();

        /// <summary>
        /// Appended to the IO thread name, so each provider type gets its own IOLoop-prefixed
        /// thread.
        /// </summary>
        private ProtocolProviderType m_provider_type;

        private ISdkLogger m_sdk_logger;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="TcpConnectionProvider"/> class.
        /// </summary>
        /// <param name="provider_type">The provider type.</param>
        /// <param name="sdk_logger">The SDK logger</param>
        /// <exception cref="ArgumentNullException">sdk_logger</exception>
        public TcpConnectionProvider(ProtocolProviderType provider_type, ISdkLogger sdk_logger)
        {
            if (sdk_logger == null)
            {
                throw new ArgumentNullException("sdk_logger");
            }

            m_sdk_logger = sdk_logger;
            // No connection exists yet, so the connected gate starts reset and the disconnected
            // gate set.
            m_until_connected_block = new ManualResetEventSlim(false);
            m_until_disconnected_block = new ManualResetEventSlim(true);

            m_provider_type = provider_type;
            m_establisher = new EstablishConnectionDelegate(EstablishConnection);

            // Init runs last; it also clears ConnectionData, so any data must be assigned after
            // this call.
            this.Init();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TcpConnectionProvider"/> class.
        /// </summary>
        /// <param name="provider_type">The provider type.</param>
        /// <param name="sdk_logger">The SDK logger</param>
        /// <param name="data">Connection data</param>
        /// <exception cref="ArgumentNullException">sdk_logger</exception>
        public TcpConnectionProvider(ProtocolProviderType provider_type, ISdkLogger sdk_logger, IConnectionData data)
            : this(provider_type, sdk_logger)
        {
            // Runs after the chained constructor has called Init, which nulls ConnectionData; the
            // assignment below therefore survives.
            ValidateConnectionData(data);

            this.ConnectionData = data;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TcpConnectionProvider"/> class.
        /// </summary>
        /// <param name="establisher">Establisher of the connection</param>
        /// <param name="provider_type">The protocol type</param>
        /// <param name="sdk_logger">The SDK logger</param>
        /// <param name="data">Connection data</param>
        internal TcpConnectionProvider(EstablishConnectionDelegate establisher, ProtocolProviderType provider_type, ISdkLogger sdk_logger, IConnectionData data)
        {
            // Same initial gate states as the public constructor, with the given establisher in
            // place of EstablishConnection.
            m_until_connected_block = new ManualResetEventSlim(false);
            m_until_disconnected_block = new ManualResetEventSlim(true);

            m_sdk_logger = sdk_logger;

            m_provider_type = provider_type;
            m_establisher = establisher;

            // Data is validated before Init and assigned after it, because Init resets
            // ConnectionData to null.
            this.ValidateConnectionData(data);
            this.Init();

            this.ConnectionData = data;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TcpConnectionProvider"/> class.
        /// </summary>
        /// <param name="establisher">Establisher of the connection</param>
        /// <param name="provider_type">The protocol type</param>
        /// <param name="sdk_logger">The SDK logger</param>
        internal TcpConnectionProvider(EstablishConnectionDelegate establisher, ProtocolProviderType provider_type, ISdkLogger sdk_logger)
        {
            // Without data, a later Start(data) must supply the connection data before the loop
            // can run.
            m_until_connected_block = new ManualResetEventSlim(false);
            m_until_disconnected_block = new ManualResetEventSlim(true);

            m_sdk_logger = sdk_logger;

            m_provider_type = provider_type;
            m_establisher = establisher;

            this.Init();
        }

        #region IConnectionProvider Members

        /// <summary>
        /// Called when the connection provider checks whether an alive message should be sent. The callback is called when needed, not periodically (on the caller's discretion)
        /// </summary>
        public virtual event ConnectionProviderDelegates.AliveCheckNecessaryDelegate OnAliveCheckNecessary;

        /// <summary>
        /// Called on communication error
        /// </summary>
        public virtual event ConnectionProviderDelegates.CommunicationErrorDelegate OnCommunicationError;

        /// <summary>
        /// Called when connected to server
        /// </summary>
        public virtual event ConnectionProviderDelegates.ConnectionDelegate OnConnected;

        /// <summary>
        /// Called when disconnected from server
        /// </summary>
        public virtual event ConnectionProviderDelegates.ConnectionDelegate OnDisconnected;

        /// <summary>
        /// Called when a message is received
        /// </summary>
        public virtual event ConnectionProviderDelegates.DataReceivedDelegate OnMessageReceived;

        /// <summary>
        /// Called when a message is received and a validity check is necessary
        /// </summary>
        public virtual event ConnectionProviderDelegates.ValidDataCheckNecessaryDelegate OnValidDataCheckNecessary;

        /// <summary>
        /// HandleConnection raises this for each complete line; Init subscribes
        /// LineReceivedHandler, which assembles lines into messages.
        /// </summary>
        internal virtual event LineReceivedDelegate OnLineReceived;

        /// <summary>
        /// Gets the connection data.
        /// </summary>
        /// <value>
        /// The connectionData
        /// </value>
        public IConnectionData ConnectionData { get; internal set; }
        /// <summary>
        /// Gets a value indicating whether this <see cref="TcpConnectionProvider"/> is started.
        /// </summary>
        /// <value>
        ///   <c>true</c> if started; otherwise, <c>false</c>.
        /// </value>
        public bool IsStarted
        {
            get { return this.m_started; }
        }
        /// <summary>
        /// Gets the RX enabled event.
        /// </summary>
        /// <value>
        /// The RX enabled event.
        /// </value>
        public ManualResetEventSlim RxEnabled
        {
            get
            {
                // Callers can reset this event to pause receiving and set it to resume; see the
                // wait at the top of the HandleConnection loop.
                return m_rx_enabled;
            }
        }
        /// <summary>
        /// Sends an error to the server and simulates connection loss (to occur in the next IOLoop loop)
        /// </summary>
        /// <param name="opt_protocol_message">Specify the method to send to the other end before aborting the connection</param>
        /// <param name="log_message">The log message to use for OnCommunicationError</param>
        [Obsolete]
        public virtual void Error(string opt_protocol_message, string log_message)
        {
            // Held so that Error cannot overlap Start or Stop.
            lock (m_ext_lock)
            {
                if (!string.IsNullOrEmpty(opt_protocol_message))
                {
                    // only_try is true, so a missing connection returns false instead of throwing
                    // DisconnectedStateException.
                    this.SendMessage(opt_protocol_message, true);
                }

                // The pinger is stopped so no alive message goes out while the connection is torn
                // down.
                if (m_pinger.Enabled)
                {
                    m_pinger.Stop();
                }

                // On the IO thread, Abort only clears m_started, so the loop exits at its next
                // check; from any other thread it interrupts and joins the worker.
                this.Abort();

                // Reported as fatal; HandleError also raises OnDisconnected, and
                // MyDisconnectedHandler then closes the stream.
                this.HandleError(new ApplicationException(log_message), true);
            }
        }

        /// <summary>
        /// IO loop
        /// </summary>
        public virtual void IOLoop()
        {
            // Produces a name such as "IOLoop-<provider type>"; IsReceiveThread and Abort
            // recognize the IO thread by the IOLOOP prefix.
            string thread_name = string.Format("{0}-{1}", IOLOOP, this.m_provider_type);
            bool disconnected_no_event_called = false;
            try
            {
                // Setting the name of a thread that already has one throws; the failure is logged
                // and ignored.
                Thread.CurrentThread.Name = thread_name;
            }
            catch (Exception /*ex*/)
            {
                g_log.ErrorFormat("Could not set thread name: {0}", thread_name);
            }
            // Each pass makes one connection attempt; the loop ends only when m_started is cleared
            // by Stop, Error, Abort or one of the fatal catch blocks below.
            while (m_started)
            {
                // Records whether the current pass already raised OnDisconnected, so the extra
                // raise after the loop is skipped when it did.
                disconnected_no_event_called = false;
                try
                {
                    // Returns normally only when the server read-timeout budget runs out or
                    // m_started is cleared; failures arrive as the exceptions caught below.
                    HandleConnection();
                    g_log.Warn("HandleConnection terminated");
                    if (!disconnected_no_event_called && OnDisconnected != null)
                    {
                        disconnected_no_event_called = true;
                        OnDisconnected(null);
                    }
                    // A random wait between MinReconnectWait and MaxReconnectWait comes before the
                    // next attempt, so clients do not reconnect in lockstep.
                    Thread.Sleep(GetReconnectWait());
                }
                catch (IOException io_ex)
                {
                    // HandleError always returns true, which marks that OnDisconnected was raised
                    // for this pass.
                    disconnected_no_event_called |= HandleError(io_ex, false);
                    Thread.Sleep(GetReconnectWait());
                }
                catch (SocketException sock_ex)
                {
                    disconnected_no_event_called |= HandleError(sock_ex, false);
                    Thread.Sleep(GetReconnectWait());
                }
                catch (NullReferenceException nr_ex)
                {
                    disconnected_no_event_called |= HandleError(nr_ex, false);
                    Thread.Sleep(GetReconnectWait());
                }
                catch (ObjectDisposedException obj_ex)   // for some reason, the TCP client throws this exception when trying to connect too often
                {
                    disconnected_no_event_called |= HandleError(obj_ex, false);
                    Thread.Sleep(GetReconnectWait());
                }
                catch (LoginRateLimitingException ex)   // if the other end doesn't allow reconnecting until a specific time
                {
                    disconnected_no_event_called |= HandleError(ex, false);
                    // Example: WaitUntil 30 s, MinReconnectWait 5 s and MaxReconnectWait 60 s give
                    // wait_ts 30 s and a spread of 55 s, so the delay is drawn from 30 s to 85 s.
                    TimeSpan wait_ts = ex.WaitUntil;
                    TimeSpan min_required_wait_ts = ConnectionData.MinReconnectWait;
                    if (min_required_wait_ts > wait_ts)
                    {
                        wait_ts = min_required_wait_ts;
                    }
                    TimeSpan sanitizied_max_ts = ConnectionData.MaxReconnectWait - min_required_wait_ts;
                    m_sdk_logger.LogAlert(Level.Warn, string.Format("Too many logins - waiting for {0} before reconnecting again", wait_ts), null);

                    // The lower bound is the larger of the server's requested wait and the
                    // configured minimum; the upper bound adds the configured spread.
                    Thread.Sleep(GetReconnectWait(wait_ts, wait_ts + sanitizied_max_ts));

                }
                catch (InvalidDataReceivedException ex) // if invalid data is received, wait before reconnecting and keep streaming
                {
                    disconnected_no_event_called |= HandleError(ex, false);
                    // Same bounds rule as the rate-limit case, but starting from
                    // InvalidDataReconnectWait.
                    TimeSpan wait_ts = ConnectionData.InvalidDataReconnectWait;
                    TimeSpan min_required_wait_ts = ConnectionData.MinReconnectWait;
                    if (min_required_wait_ts > wait_ts)
                    {
                        wait_ts = min_required_wait_ts;
                    }
                    TimeSpan sanitizied_max_ts = ConnectionData.MaxReconnectWait - min_required_wait_ts;
                    m_sdk_logger.LogAlert(Level.Warn, string.Format("Invalid data received - waiting for {0} before reconnecting again", wait_ts), null);

                    Thread.Sleep(GetReconnectWait(wait_ts, wait_ts + sanitizied_max_ts));
                }
				catch (InvalidCredentialException ex) // if invalid credentials are provided
                {
                    disconnected_no_event_called |= HandleError(ex, false);
                    // InvalidDataReconnectWait also serves as the base delay when credentials are
                    // rejected.
                    TimeSpan wait_ts = ConnectionData.InvalidDataReconnectWait;
                    TimeSpan min_required_wait_ts = ConnectionData.MinReconnectWait;
                    if (min_required_wait_ts > wait_ts)
                    {
                        wait_ts = min_required_wait_ts;
                    }
                    TimeSpan sanitizied_max_ts = ConnectionData.MaxReconnectWait - min_required_wait_ts;
                    m_sdk_logger.LogAlert(Level.Warn, string.Format("Invalid login - waiting for {0} before reconnecting again", wait_ts), null);

                    Thread.Sleep(GetReconnectWait(wait_ts, wait_ts + sanitizied_max_ts));
                }
                catch (AuthenticationException ex) // when connecting using SSL and the other end uses an old SSL/TLS protocol/cipher, wait before reconnecting and keep streaming
                {
                    // SSPI failures during the SSL handshake are treated as recoverable, all other authentication failures are fatal

                    if (ex.Message.Contains("SSPI"))
                    {
                        // An SSPI handshake failure is retried with the same delay rule as invalid
                        // data, and the exception is passed to the alert log.
                        disconnected_no_event_called |= HandleError(ex, false);
                        TimeSpan wait_ts = ConnectionData.InvalidDataReconnectWait;
                        TimeSpan min_required_wait_ts = ConnectionData.MinReconnectWait;
                        if (min_required_wait_ts > wait_ts)
                        {
                            wait_ts = min_required_wait_ts;
                        }
                        TimeSpan sanitizied_max_ts = ConnectionData.MaxReconnectWait - min_required_wait_ts;
                        m_sdk_logger.LogAlert(Level.Warn, string.Format("SSL problem - waiting for {0} before reconnecting again", wait_ts), ex);

                        Thread.Sleep(GetReconnectWait(wait_ts, wait_ts + sanitizied_max_ts));
                    }
                    else
                    {
                        // Clearing m_started first makes this the last pass of the loop.
                        m_started = false;
                        disconnected_no_event_called |= HandleError(ex, true);
                    }
                }
                catch (ThreadInterruptedException)
                {
                    // the thread was interrupted (e.g. by Abort) - stop the loop
                    m_started = false;
                }
                catch (ThreadAbortException)
                {
                    // Thread abortion is fatal, we have to quit eventually
                    m_started = false;
                }
                catch (Exception ex)
                {
                    // Any exception not matched above counts as fatal: the loop stops and the
                    // error is reported with is_fatal true.
                    m_started = false;
                    disconnected_no_event_called |= HandleError(ex, true);
                }
            }
            try
            {
                // A short blocking pause, so that an interrupt sent by Abort after the loop ended
                // is absorbed here rather than escaping IOLoop.
                Thread.Sleep(10);
            }
            catch (ThreadInterruptedException)
            {
            }
            // OnDisconnected is raised once more only if the final pass did not already raise it,
            // for example after an interrupt or a thread abort.
            if (!disconnected_no_event_called)
            {
                if (this.OnDisconnected != null)
                {
                    this.OnDisconnected(null);
                }
            }
        }
        /// <summary>
        /// Determines whether this thread is the connection provider receiving thread
        /// </summary>
        /// <returns></returns>
        public bool IsReceiveThread()
        {
            // Threads without a name, such as pool threads, never count as the receive thread.
            if (string.IsNullOrEmpty(Thread.CurrentThread.Name))
            {
                return false;
            }
            return Thread.CurrentThread.Name.StartsWith(IOLOOP);
        }

        /// <summary>
        /// Sends an arbitrary message to the server. Message format must comply with the used protocol using the connection provider
        /// </summary>
        /// <param name="message">Message to send</param>
        /// <param name="only_try">Send the message only if possible</param>
        /// <returns>true if successful</returns>
        /// <exception cref="DisconnectedStateException">only_try is false, and the provider is not connected</exception>
        public virtual bool SendMessage(string message, bool only_try = false)
        {
            lock (m_stream_lock)
            {
                // Wait(0) tests the connected gate without blocking; the gate is set only between
                // MyConnectedHandler and MyDisconnectedHandler, which switch it under this same
                // lock.
                if (m_stream_wrapper == null || !m_until_connected_block.Wait(0) || ConnectionData == null)
                {
                    if (only_try)
                    {
                        return false;
                    }
                    else
                    {
                        throw new DisconnectedStateException();
                    }
                }
            }
            byte[] msg = ConnectionData.Encoding.GetBytes(message);
            // Alive messages ("<ct/>" or "<ct />") are logged at Debug so they do not flood the
            // Info-level traffic log.
            Level m_level = IsAliveMsg(message) ? Level.Debug : Level.Info;
            if (m_sdk_logger.IsLevelEnabled(m_level, SdkLogAppenderType.TRAFFIC))
            {
                m_sdk_logger.LogTraffic(m_level, string.Format("<- {0}", message));
            }
            // A separate lock keeps one message's body and its newline terminator together, so
            // they do not interleave with another sender's bytes.
            lock (m_stream_sequence_lock)
            {
                try
                {
                    m_stream_wrapper.Write(msg, 0, msg.Length);
                    // Every message ends with a newline, the same delimiter HandleConnection
                    // splits on when receiving.
                    msg = ConnectionData.Encoding.GetBytes("\n");
                    m_stream_wrapper.Write(msg, 0, msg.Length);
                    m_stream_wrapper.Flush();
                }
                catch (Exception ex)
                {
                    // A write failure is reported as non-fatal and becomes a false return, not an
                    // exception; HandleError also raises OnDisconnected.
                    HandleError(ex, false);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Starts the connection provider using the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <exception cref="System.ArgumentNullException">data</exception>
        public virtual void Start(IConnectionData data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            this.StartInternal(data);
        }

        /// <summary>
        /// Starts with the connection data from a constructor or an earlier Start(data); passing
        /// null to StartInternal keeps that data.
        /// </summary>
        public virtual void Start()
        {
            if (ConnectionData == null)
            {
                throw new ArgumentException("ConnectionData not initialized");
            }
            this.StartInternal(null);
        }

        /// <summary>
        /// Stops the connection handling
        /// </summary>
        /// <param name="opt_protocol_message">Message to send over to the other end that represents LOGOUT. If null or empty, it won't be send</param>
        public virtual void Stop(string opt_protocol_message)
        {
            g_log.Info("Stopping TcpConnectionProvider");
            lock (m_ext_lock)
            {
                // Does nothing when the provider is not started, so a second Stop call has no
                // effect.
                if (m_started)
                {
                    // work may be pending in the IO loop - finish it
                    if (!string.IsNullOrEmpty(opt_protocol_message))
                    {
                        // only_try keeps a logout attempt on a dropped connection from throwing.
                        this.SendMessage(opt_protocol_message, true);
                    }
                    if (m_pinger.Enabled)
                    {
                        m_pinger.Stop();
                    }

                    this.Abort();
                }
            }
        }
        /// <summary>
        /// Waits for connection. Can be set a maximum waiting time.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if the connection has been established; otherwise <c>false</c>
        /// </returns>
        public bool WaitForConnection()
        {
            // -1 ms means the wait has no limit.
            return this.WaitForConnection(TimeSpan.FromMilliseconds(-1));
        }
        /// <summary>
        /// Waits for connection. Can be set a maximum waiting time.
        /// </summary>
        /// <param name="ttl">The time to wait for the connection to be established.</param>
        /// <returns>
        /// 	<c>true</c> if the connection has been established; otherwise <c>false</c>
        /// </returns>
        public bool WaitForConnection(TimeSpan ttl)
        {
            // MyConnectedHandler sets this gate and MyDisconnectedHandler resets it, so the call
            // returns true at once while connected.
            return m_until_connected_block.Wait(CommonUtils.SafeWaitTime(ttl));
        }
        /// <summary>
        /// Waits for no connection. Can be set a maximum waiting time.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if there is no connection; otherwise <c>false</c>
        /// </returns>
        public bool WaitForDisconnection()
        {
            return this.WaitForDisconnection(TimeSpan.FromMilliseconds(-1));
        }
        /// <summary>
        /// Waits for no connection. Can be set a maximum waiting time.
        /// </summary>
        /// <param name="ttl">The time to wait for no connection.</param>
        /// <returns>
        /// 	<c>true</c> if there is no connection; otherwise <c>false</c>
        /// </returns>
        public bool WaitForDisconnection(TimeSpan ttl)
        {
            // The disconnected gate starts set, so before the first connection this returns true
            // at once.
            return m_until_disconnected_block.Wait(CommonUtils.SafeWaitTime(ttl));
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Default establisher: opens the TCP client, optionally wraps it in an SslStream
        /// authenticated against hostname, and applies timeouts; connect failures from TcpClient
        /// propagate to IOLoop's catch blocks.
        /// </summary>
        protected StreamWrapper EstablishConnection(bool use_ssl, string hostname, int port)
        {
            if (string.IsNullOrEmpty(hostname))
            {
                throw new ArgumentNullException("hostname");
            }
            // Valid TCP ports are 0 to 65535.
            if (port < 0 || port > 65535)
            {
                throw new ArgumentOutOfRangeException("port");
            }

            g_log.InfoFormat("Establishing {0}TCP connection with {1} port {2}", use_ssl ? "SSL " : string.Empty, hostname, port);

            StreamWrapper stream_wrapper = new StreamWrapper();
            stream_wrapper.TcpClient = new TcpClient(hostname, port);
            // ServerAliveMsgTimeout bounds blocking calls during setup and the handshake; for
            // example 30 s gives 30000 ms, and TimeSpan.MaxValue gives Timeout.Infinite (-1).
            int alive_timeout_ms = ConnectionData.ServerAliveMsgTimeout == TimeSpan.MaxValue ? Timeout.Infinite : (int)ConnectionData.ServerAliveMsgTimeout.TotalMilliseconds;
            // a socket takes 0, not Timeout.Infinite, for no timeout
            stream_wrapper.TcpClient.SendTimeout = Math.Max(alive_timeout_ms, 0);
            stream_wrapper.TcpClient.ReceiveTimeout = Math.Max(alive_timeout_ms, 0);
            if (use_ssl)
            {
                // leaveInnerStreamOpen is false, so closing the SslStream also closes the network
                // stream; ValidateServerCertificate decides whether to accept the server
                // certificate.
                SslStream ssl_stream = new SslStream(stream_wrapper.TcpClient.GetStream(), false, new RemoteCertificateValidationCallback(this.ValidateServerCertificate), null);
                try
                {
                    // SslStream timeouts accept Timeout.Infinite directly, so the unclamped value
                    // is used here.
                    ssl_stream.ReadTimeout = alive_timeout_ms;
                    ssl_stream.WriteTimeout = alive_timeout_ms;
                    ssl_stream.AuthenticateAsClient(hostname);

                    // Only logs warnings about weak negotiated settings; the connection goes
                    // ahead.
                    this.VerifySslStrength(ssl_stream);

                    stream_wrapper.Stream = ssl_stream;
                }
                catch (AuthenticationException)
                {
                    // OnDisconnected is raised before rethrowing; IOLoop's AuthenticationException
                    // handler then decides whether to retry.
                    if (OnDisconnected != null)
                    {
                        OnDisconnected(null);
                    }
                    throw;
                }
            }
            else
            {
                stream_wrapper.Stream = stream_wrapper.TcpClient.GetStream();
            }

            // After setup, the configured receive and send timeouts replace the handshake timeouts
            // for the life of the connection; HandleConnection's silence accounting relies on the
            // ReadTimeout set here.
            stream_wrapper.ReadTimeout = (int)ConnectionData.ReceiveTimeout.TotalMilliseconds;
            stream_wrapper.WriteTimeout = (int)ConnectionData.SendTimeout.TotalMilliseconds;
            stream_wrapper.TcpClient.SendTimeout = (int)ConnectionData.SendTimeout.TotalMilliseconds;
            stream_wrapper.TcpClient.ReceiveTimeout = (int)ConnectionData.ReceiveTimeout.TotalMilliseconds;
            return stream_wrapper;
        }
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected virtual void Init()
        {
            // Because this clears ConnectionData, constructors that take data assign it only after
            // Init has run.
            ConnectionData = null;

            // 9 = tab, 10 = lf, 11 = vertical tab, 12 = formfeed, 13 = cr, 14-31 = control chars. #30, #31 are not technically forbidden, but let's forbid them anyway for now
            INVALID_BYTES = new HashSet<int>(Enumerable.Range(0, 9).Concat(Enumerable.Range(11, 2)).Concat(Enumerable.Range(14, 18)));

            // Receiving starts enabled.
            m_rx_enabled = new ManualResetEventSlim(true);
            m_until_connected_block.Reset();
            m_until_disconnected_block.Set();
            // The internal handlers are subscribed before any handler a caller can add, so on each
            // event the gates, pinger, stream and line assembly are updated before external
            // handlers run.
            this.OnLineReceived += LineReceivedHandler;
            this.OnConnected += MyConnectedHandler;
            this.OnDisconnected += MyDisconnectedHandler;
            m_started = false;
            m_pinger = new System.Timers.Timer();
            // AutoReset makes the pinger fire repeatedly at Interval rather than once.
            m_pinger.AutoReset = true;
            m_pinger.Elapsed += PingerElapsedHandler;
            //adding extra logging by default
            OnMessageReceived += MessageReceivedHandler;
        }

        /// <summary>
        /// Rejects a chunk if any byte in seq[offset, offset+count) is in INVALID_BYTES, that is
        /// 0-8, 11, 12 or 14-31, so tab, LF and CR pass. Encodings other than ASCII and UTF-8 skip
        /// validation and return true.
        /// </summary>
        protected virtual bool IsByteSequenceOk(byte[] seq, int offset, int count)
        {
            if (ConnectionData.Encoding.Equals(Encoding.ASCII) == false && ConnectionData.Encoding.Equals(Encoding.UTF8) == false)
            {
                g_log.Warn("IsByteSequenceOk() not doing validation due to strange encoding");
                return true;
            }
            for (int i = offset; i < offset + count; ++i)
            {
                byte b = seq[i];
                if (INVALID_BYTES.Contains(b))
                {
                    g_log.ErrorFormat("Invalid byte found in received TCP data sequence: {0}", b);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Starts the internal.
        /// </summary>
        /// <param name="data">The data.</param>
        protected virtual void StartInternal(IConnectionData data)
        {
            g_log.Info("Starting TcpConnectionProvider");
            lock (m_ext_lock)
            {
                // null data keeps the existing ConnectionData; Start() ensures that data is
                // already set.
                if (data != null)
                {
                    this.ValidateConnectionData(data);
                    this.ConnectionData = data;
                }
                // Starting an already started provider changes only the stored data.
                if (this.m_started == false)
                {
                    this.m_started = true;

                    // A new thread is created only when none is running, for example after Abort
                    // cleared m_worker or the old loop exited.
                    if (m_worker == null || m_worker.IsAlive == false)
                    {
                        // An interrupt from Abort that lands in a reconnect wait (inside IOLoop's catch
                        // blocks) ends the thread here instead of escaping from it.
                        this.m_worker = new Thread(() =>
                        {
                            try
                            {
                                this.IOLoop();
                            }
                            catch (ThreadInterruptedException)
                            {
                            }
                        });
                        // A background thread, so it does not keep the process alive at exit.
                        this.m_worker.IsBackground = true;
                        this.m_worker.Start();
                    }

                    // Restarting the pinger applies a changed ClientAliveMsgTimeout; zero or
                    // MaxValue disables alive messages.
                    if (m_pinger.Enabled)
                    {
                        m_pinger.Stop();
                    }

                    if (ConnectionData.ClientAliveMsgTimeout > TimeSpan.Zero && ConnectionData.ClientAliveMsgTimeout != TimeSpan.MaxValue)
                    {
                        m_pinger.Interval = ConnectionData.ClientAliveMsgTimeout.TotalMilliseconds;
                        m_pinger.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Accepts the certificate only when the platform reports no policy errors, CipherSettings
        /// is present, and its SSLThumbPrint is empty or equals the certificate thumbprint ignoring
        /// case; a null CipherSettings rejects even a valid certificate.
        /// </summary>
        protected virtual bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors ssl_policy_errors)
        {
            if (ssl_policy_errors == SslPolicyErrors.None)
            {
                if (ConnectionData.CipherSettings != null && (
                    string.IsNullOrEmpty(ConnectionData.CipherSettings.SSLThumbPrint) ||
                    string.Equals(ConnectionData.CipherSettings.SSLThumbPrint, new X509Certificate2(certificate).Thumbprint, StringComparison.InvariantCultureIgnoreCase)))
                {
                    return true;
                }
                m_sdk_logger.LogAlert(Level.Warn, "Certificate thumbprint validation failed", null);
                // Do not allow this client to communicate with unauthenticated servers.
                return false;
            }
            m_sdk_logger.LogAlert(Level.Warn, string.Format("Certificate error: {0}", ssl_policy_errors), null);
            return false;
        }

        /// <summary>
        /// Warns about no protocol or SSL 2, no cipher or RC2, and no hash or MD5; it never throws.
        /// </summary>
        protected virtual void VerifySslStrength(SslStream ssl_stream)
        {
            if (ssl_stream.SslProtocol == SslProtocols.None || ssl_stream.SslProtocol == SslProtocols.Ssl2)
            {
                g_log.Warn(string.Format("[ConnectionProvider{0}] Insecure SSL protocol version is being used {1}", Thread.CurrentThread.ManagedThreadId, ssl_stream.SslProtocol));
            }
            if (ssl_stream.CipherAlgorithm == CipherAlgorithmType.None || ssl_stream.CipherAlgorithm == CipherAlgorithmType.Rc2)
            {
                g_log.Warn(string.Format("[ConnectionProvider{0}] Insecure SSL/TLS cipher algorithm is being used {1}", Thread.CurrentThread.ManagedThreadId, ssl_stream.CipherAlgorithm));
            }
            if (ssl_stream.HashAlgorithm == HashAlgorithmType.None || ssl_stream.HashAlgorithm == HashAlgorithmType.Md5)
            {
                g_log.Warn(string.Format("[ConnectionProvider{0}] Insecure SSL/TLS hash algorithm is being used {1}", Thread.CurrentThread.ManagedThreadId, ssl_stream.HashAlgorithm));
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Gets the reconnect wait ms.
        /// </summary>
        /// <param name="min_ts">The min_ts.</param>
        /// <param name="max_ts">The max_ts.</param>
        /// <returns></returns>
        private static TimeSpan GetReconnectWait(TimeSpan min_ts, TimeSpan max_ts)
        {
            // Example: min 2 s, max 10 s and a random fraction of 0.25 give 2 + 8 × 0.25 = 4 s;
            // when min exceeds max, max is returned without randomization.
            long min = min_ts.Ticks;
            long max = max_ts.Ticks;
            if (min > max)
            {
                g_log.Error("MinReconnectWait should be lower or equal to MaxReconnectWait");
                return max_ts;
            }
            double rand = min + ((max - min) * g_random.NextDouble());
            TimeSpan result =TimeSpan.FromTicks((long)(Math.Round(rand)));
            g_log.InfoFormat("Reconnecting in {0}", result);
            return result;
        }

        /// <summary>
        /// On the IO thread, Abort only clears m_started, because a thread cannot join itself; the
        /// loops exit at their next check.
        /// </summary>
        private void Abort()
        {
            if (Thread.CurrentThread.Name != null && Thread.CurrentThread.Name.StartsWith(IOLOOP))
            {
                m_started = false;
            }
            else if (m_worker != null)
            {
                m_started = false;
                // Interrupt breaks the worker out of blocking waits such as the reconnect sleeps;
                // it gets THREAD_WAIT_TIMEOUT (2 s) to exit before it is aborted.
                m_worker.Interrupt();
                if (m_worker.Join(THREAD_WAIT_TIMEOUT) == false)
                {
                    m_worker.Abort();
                }
                // Cleared so that StartInternal creates a fresh worker next time.
                m_worker = null;
            }
        }

        private TimeSpan GetReconnectWait()
        {
            return GetReconnectWait(ConnectionData.MinReconnectWait, ConnectionData.MaxReconnectWait);
        }

        /// <summary>
        /// Handles the connection.
        /// </summary>
        private void HandleConnection()
        {
            // Runs one connection: opens the stream, raises OnConnected, then reads and hands each
            // newline-terminated line to OnLineReceived until the silence budget runs out or
            // m_started clears. buff_fill counts unconsumed bytes at the front of buffer,
            // msg_start is where the next read lands, and new_line is the index of a found newline
            // or -1.
            StringBuilder message_builder = new StringBuilder(512);
            byte[] buffer = new byte[ConnectionData.ReceiveBufferSize];
            TimeSpan time_without_receiving = TimeSpan.FromSeconds(0.0);
            lock (m_stream_lock)
            {
                // Done under m_stream_lock so the swap cannot interleave with SendMessage's
                // connected check or with the disconnected handler.
                m_stream_wrapper = m_establisher(ConnectionData.UseSSL, ConnectionData.Hostname, ConnectionData.Port);
            }
            int bytes = -1;
            int msg_start = 0;
            int buff_fill = 0;
            int new_line = -1;

            // MyConnectedHandler runs first and opens the connected gate, which lets SendMessage
            // write.
            if (OnConnected != null)
            {
                OnConnected(null);
            }
            while (m_started)
            {
                if (!m_rx_enabled.Wait(0))
                {
                    m_sdk_logger.LogAlert(Level.Warn, "TCP provider waiting on RX Disabled event", null);
                    // Wait forever - kind of a "soft" failsafe
                    m_rx_enabled.Wait();
                }
                // ReceiveBufferSize can change on live ConnectionData; the buffer is resized only
                // when the unconsumed bytes still fit, otherwise the old size is kept and an error
                // is logged.
                if (ConnectionData.ReceiveBufferSize != buffer.Length)
                {
                    if (buff_fill >= ConnectionData.ReceiveBufferSize)
                    {
                        g_log.Error(string.Format("ReceiveBufferSize changed to {0}, but cannot decrease size {1} (total: {2})", ConnectionData.ReceiveBufferSize,
                            buff_fill, buffer.Length));
                    }
                    else
                    {
                        g_log.Warn(string.Format("ReceiveBufferSize changed to {0} (from {1})", ConnectionData.ReceiveBufferSize, buffer.Length));
                        Array.Resize(ref buffer, ConnectionData.ReceiveBufferSize);
                    }
                }
                // After a line is consumed the leftover bytes sit at the front, so they are
                // searched for a further newline before any new read.
                if (new_line >= 0)
                {
                    // there was more than one newline in our buff
                    // search for the next newline
                    new_line = Array.FindIndex(buffer, 0, buff_fill, x => x == '\n');
                }

                if (new_line < 0)
                {
                    // no newline found so far
                    if (buffer.Length - msg_start <= 0 || buff_fill >= buffer.Length)
                    {
                        // A full buffer without a newline means the line is longer than
                        // ReceiveBufferSize; the exception ends this connection.
                        m_sdk_logger.LogInvalidMessage(Level.Error, string.Format("Receive buffer size {0} was filled-up and theres was no message termination", ConnectionData.ReceiveBufferSize));
                        throw new BufferOverflowException(string.Format("[ConnectionProvider{0}] Buffer was filled-up and theres was no message termination. This might mean the buffer size {1} is not adequate or the endpoint is sending garbage", Thread.CurrentThread.ManagedThreadId, ConnectionData.ReceiveBufferSize));
                    }
                    // Reads only into the free space after the unconsumed bytes.
                    bytes = m_stream_wrapper.Read(buffer, msg_start, buffer.Length - msg_start);

                    // A read returning zero or fewer bytes counts as silence, and each one adds
                    // its read timeout to time_without_receiving.
                    if (bytes <= 0)
                    {
                        if (m_stream_wrapper.ReadTimeout <= 0 || m_stream_wrapper.ReadTimeout == Timeout.Infinite)
                        {
                            g_log.Error(string.Format("[ConnectionProvider{0}] Stream has strange timeout {1}", Thread.CurrentThread.ManagedThreadId, m_stream_wrapper.ReadTimeout));
                            // With no usable ReadTimeout, each empty read counts as a whole
                            // ServerAliveMsgTimeout; MaxValue reaches the limit on the first empty
                            // read.
                            if (ConnectionData.ServerAliveMsgTimeout == TimeSpan.MaxValue)
                            {
                                time_without_receiving = TimeSpan.MaxValue;
                            }
                            else
                            {
                                time_without_receiving = time_without_receiving.Add(ConnectionData.ServerAliveMsgTimeout);
                            }
                        }
                        else
                        {
                            // Example: a ReadTimeout of 5000 ms and a ServerAliveMsgTimeout of 20
                            // s end the connection after four consecutive empty reads.
                            time_without_receiving = time_without_receiving.Add(TimeSpan.FromMilliseconds(m_stream_wrapper.ReadTimeout));
                        }
                        if (time_without_receiving >= ConnectionData.ServerAliveMsgTimeout)
                        {
                            m_sdk_logger.LogAlert(Level.Warn, "TCP server read timeout - reconnecting", null);
                            // Returning lets IOLoop raise OnDisconnected and reconnect after a
                            // random wait.
                            return;
                        }
                    }
                    else
                    {
                        // Any received data resets the silence counter.
                        time_without_receiving = TimeSpan.FromSeconds(0.0);
                    }
                    buff_fill += bytes;

                    // Only the newly read bytes are checked; invalid bytes raise an exception only
                    // when DisallowNonPrintableChars is set.
                    if (this.IsByteSequenceOk(buffer, msg_start, bytes) == false && ConnectionData.DisallowNonPrintableChars)
                    {
                        throw new InvalidDataReceivedException();
                    }
                    // The search covers only the new bytes, since the earlier ones were already
                    // searched.
                    new_line = Array.FindIndex(buffer, msg_start, bytes, x => x == '\n');
                    msg_start += bytes;
                }
                // Example: the buffer receives "ab\ncd" (5 bytes), so new_line is 2 and the line
                // "ab" is delivered; buff_fill becomes 5 − 3 = 2, "cd" moves to index 0, and
                // msg_start becomes 2, so the next read appends after it.
                if (new_line >= 0)
                {
                    // 0x0A+
                    if (OnLineReceived != null)
                    {
                        // Decodes bytes 0 to new_line − 1, so the line excludes the newline;
                        // TrimEnd strips the CR of a CRLF ending.
                        String msg = new string(ConnectionData.Encoding.GetChars(buffer, 0, new_line));
                        OnLineReceived(message_builder, msg.TrimEnd(new char[] { '\r', '\n' }));
                    }
                    buff_fill -= new_line + 1;
                    Array.Copy(buffer, new_line + 1, buffer, 0, buff_fill); // remove from our buff what has been handled
                    msg_start = buff_fill;
                }
            }
        }

        /// <summary>
        /// Logs the error, raises OnCommunicationError, then raises OnDisconnected, whose internal
        /// handler closes the stream and resets the gates; the result is true in every case, so
        /// callers can record that OnDisconnected was raised.
        /// </summary>
        private bool HandleError(Exception e, bool is_fatal)
        {
            m_sdk_logger.LogAlert(is_fatal ? Level.Error : Level.Warn, string.Format("TCP connection error, fatal {0}", is_fatal), e);

            if (OnCommunicationError != null)
            {
                OnCommunicationError(e, is_fatal);
            }
            if (OnDisconnected != null)
            {
                OnDisconnected(null);
            }
            return true;
        }

        /// <summary>
        /// Recognizes the two alive-message spellings, which SendMessage and MessageReceivedHandler
        /// use to pick a log level.
        /// </summary>
        private bool IsAliveMsg(string msg)
        {
            if (msg == null)
            {
                return false;
            }
            return msg.Equals("<ct/>") || msg.Equals("<ct />");
        }

        /// <summary>
        /// Builds messages from lines: non-empty lines are appended to message_builder, and an
        /// empty line ends the message and delivers the collected text through OnMessageReceived.
        /// An empty line with nothing collected is only logged.
        /// </summary>
        private void LineReceivedHandler(StringBuilder message_builder, string msg)
        {
            if (message_builder == null)
            {
                throw new ArgumentNullException("message_builder");
            }
            if (message_builder.Length == 0)
            {
                if (string.IsNullOrEmpty(msg))
                {
                    m_sdk_logger.LogInvalidMessage(Level.Info, "Unexpected empty message received, too many newlines in feed?");
                    return;
                }
                else
                {
                    ConnectionProviderDelegates.DataReceivedOutcome outcome = new ConnectionProviderDelegates.DataReceivedOutcome();
                    // The validity check applies only to the first line of a message, while the
                    // builder is still empty, and only when DoValidityCheck is set and a handler
                    // is attached.
                    if (ConnectionData.DoValidityCheck && OnValidDataCheckNecessary != null)
                    {
                        OnValidDataCheckNecessary(msg, outcome);
                        if (outcome.Outcome == ConnectionProviderDelegates.Outcome.ERROR)
                        {
                            m_sdk_logger.LogInvalidMessage(Level.Error, string.Format("Invalid data received, logging first 512 characters : {0}", msg.Length > 512 ? msg.Remove(512) : msg));
                            // Raised on the IO thread, this ends HandleConnection, and IOLoop
                            // reconnects after a delay based on InvalidDataReconnectWait.
                            throw new InvalidDataReceivedException();
                        }
                    }
                }
            }
            if (string.IsNullOrEmpty(msg))
            {
                ConnectionProviderDelegates.DataReceivedOutcome outcome = new ConnectionProviderDelegates.DataReceivedOutcome();
                // Defaults to CONSUMED; a handler that sets INCOMPLETE keeps the collected text,
                // so the following lines extend the same message.
                outcome.Outcome = ConnectionProviderDelegates.Outcome.CONSUMED;

                if (OnMessageReceived != null)
                {
                    OnMessageReceived(MessageIdentifier.CreateIdentifier(), message_builder.ToString(), outcome);
                }
                if (outcome.Outcome != ConnectionProviderDelegates.Outcome.INCOMPLETE)
                {
                    message_builder.Clear();
                }
            }
            else
            {
                // Example: with TotalBufferSize 1000 and 990 characters collected, a further
                // 20-character line is rejected; a value of zero or less disables the limit.
                if (ConnectionData.TotalBufferSize > 0 && message_builder.Length + msg.Length > ConnectionData.TotalBufferSize)
                {
                    m_sdk_logger.LogInvalidMessage(Level.Error, string.Format("Message exceeds total buffer size {0}, size of message : {1}\n First 512 characters of message: {2}", ConnectionData.TotalBufferSize, message_builder.Length + msg.Length, message_builder.Length > 512 ? message_builder.ToString().Remove(512) : message_builder.ToString()));
                    // kill the connection
                    message_builder.Clear();
                    // The partial message was already dropped, and the exception ends the
                    // connection.
                    throw new BufferOverflowException(string.Format("[ConnectionProvider{0}] Buffer of size {1} was filled-up before the end of the message", Thread.CurrentThread.ManagedThreadId, ConnectionData.TotalBufferSize));
                }
                message_builder.Append(msg);
            }
        }

        /// <summary>
        /// Subscribed in Init so every delivered message is traffic-logged with a "-&gt;" prefix,
        /// matching "&lt;-" for sent messages.
        /// </summary>
        private void MessageReceivedHandler(IMessageIdentifier identifier, string message, ConnectionProviderDelegates.DataReceivedOutcome outcome)
        {
            Level m_level = IsAliveMsg(message) ? Level.Debug : Level.Info;
            if (m_sdk_logger.IsLevelEnabled(m_level, SdkLogAppenderType.TRAFFIC))
            {
                m_sdk_logger.LogTraffic(m_level, string.Format("-> {0}", message));
            }
        }

        /// <summary>
        /// Runs on the IO thread when a connection opens: switches the gates to connected, then
        /// starts the pinger if ClientAliveMsgTimeout is positive and finite.
        /// </summary>
        private void MyConnectedHandler(DateTime? time)
        {
            lock (m_stream_lock)
            {
                m_until_disconnected_block.Reset();
                this.m_until_connected_block.Set();
                if (ConnectionData.ClientAliveMsgTimeout > TimeSpan.Zero && ConnectionData.ClientAliveMsgTimeout != TimeSpan.MaxValue)
                {
                    m_pinger.Interval = ConnectionData.ClientAliveMsgTimeout.TotalMilliseconds;
                    m_pinger.Start();
                }
            }
        }

        /// <summary>
        /// Switches the gates to disconnected, stops the pinger, and closes and drops the stream;
        /// errors while closing are logged rather than thrown, because this runs inside event
        /// raising from IOLoop and HandleError.
        /// </summary>
        private void MyDisconnectedHandler(DateTime? time)
        {
            try
            {
                lock (m_stream_lock)
                {
                    m_until_connected_block.Reset();
                    m_until_disconnected_block.Set();
                    if (m_pinger != null)
                    {
                        m_pinger.Stop();
                    }
                    if (m_stream_wrapper != null)
                    {
                        m_stream_wrapper.Close();
                        m_stream_wrapper = null;
                    }
                }
            }
            catch (Exception ex)
            {
                g_log.Error("Could not close connection", ex);
            }
        }

        /// <summary>
        /// Runs on a timer thread. OnAliveCheckNecessary subscribers set Handled and MessageToSend
        /// to request an alive message; SendMessage throws when disconnected, and that exception is
        /// caught and logged here.
        /// </summary>
        private void PingerElapsedHandler(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                AliveCheckData evt = new AliveCheckData();
                if (OnAliveCheckNecessary != null)
                {
                    OnAliveCheckNecessary(evt);
                }
                if (evt.Handled)
                {
                    SendMessage(evt.MessageToSend);
                }
            }
            catch (Exception ex)
            {
                g_log.Error(string.Format("Unhandled exception caught in TcpConnectionProvider.PingerElapsedHandler"), ex);
            }
        }

        /// <summary>
        /// Example: TotalBufferSize 0 passes and means no total limit, 8 is rejected as below
        /// MIN_BUFFER_SIZE (16), and ReceiveBufferSize 32 with TotalBufferSize 16 is rejected;
        /// ReceiveBufferSize must always be at least 16.
        /// </summary>
        private void ValidateConnectionData(IConnectionData data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            if (data.TotalBufferSize < MIN_BUFFER_SIZE && data.TotalBufferSize > 0)
            {
                throw new ArgumentOutOfRangeException(string.Format("data.TotalBufferSize should have size of at least {0}", MIN_BUFFER_SIZE));
            }
            if (data.ReceiveBufferSize > data.TotalBufferSize && data.TotalBufferSize > 0)
            {
                throw new ArgumentOutOfRangeException("data.TotalBufferSize should be bigger than data.ReceiveBufferSize");
            }
            if (data.ReceiveBufferSize < MIN_BUFFER_SIZE)
            {
                throw new ArgumentOutOfRangeException(string.Format("data.ReceiveBufferSize should have size of at least {0}", MIN_BUFFER_SIZE));
            }
        }

        #endregion
    }
}
