using System;
using System.Threading;
using System.Xml.Schema;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Exceptions;
using Renlavan.SDK.Common.Interfaces;

namespace Renlavan.SDK.ProtocolProviders
{
    /// <summary>
    /// The base of the protocol providers: holds the connection provider and the connected and
    /// disconnected states that the protocol (after its login) reports
    /// </summary>
    public abstract class AbstractProtocolProvider
    {
        /// <summary>
        /// A send that may wait longer than this is not waited for on the receive thread
        /// </summary>
        public static TimeSpan LONG_RUNNING = TimeSpan.FromSeconds(5);

        /// <summary>
        /// The pause between two tries to send while not connected
        /// </summary>
        public static TimeSpan WAIT_TIME = TimeSpan.FromMilliseconds(100);

        /// <summary>
        /// Set while the protocol is connected (logged in)
        /// </summary>
        protected ManualResetEventSlim m_until_connected_block = new ManualResetEventSlim(false);

        /// <summary>
        /// Set while the protocol is disconnected
        /// </summary>
        protected ManualResetEventSlim m_until_disconnected_block = new ManualResetEventSlim(true);

        /// <summary>
        /// Gets the connection provider the protocol runs over
        /// </summary>
        public IConnectionProvider ConnectionProvider { get; protected set; }

        /// <summary>
        /// Gets the protocol settings
        /// </summary>
        public IProtocolData ProtocolData { get; protected set; }

        /// <summary>
        /// Gets the log settings
        /// </summary>
        public ILoggerData LoggerData { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether the connection is started
        /// </summary>
        public bool IsStarted
        {
            get { return ConnectionProvider.IsStarted; }
        }

        /// <summary>
        /// Gets or sets the schemas of the messages the client sends
        /// </summary>
        protected abstract XmlSchemaSet ClientSchemas { get; set; }

        /// <summary>
        /// Gets or sets the schemas of the messages the server sends
        /// </summary>
        protected abstract XmlSchemaSet ServerSchemas { get; set; }

        /// <summary>
        /// Starts the connection (the protocol logs in when it connects)
        /// </summary>
        public virtual void Start()
        {
            ConnectionProvider.Start();
        }

        /// <summary>
        /// Stops the connection, sending the protocol's logout message first
        /// </summary>
        public virtual void Stop()
        {
            ConnectionProvider.Stop(((IProtocolProvider)this).LogoutMessage);
        }

        /// <summary>
        /// Sends a message as it is, waiting at most <paramref name="ttl"/> for the connection (negative: without end)
        /// </summary>
        /// <exception cref="DisconnectedStateException">Not connected within <paramref name="ttl"/></exception>
        public virtual void SendMessageRaw(string msg, TimeSpan ttl)
        {
            if (!m_until_connected_block.Wait(Common.Utils.CommonUtils.SafeWaitTime(ttl)) || !ConnectionProvider.SendMessage(msg, true))
            {
                throw new DisconnectedStateException();
            }
        }

        /// <summary>
        /// Checks the first line of a received message: a feed message starts with an XML element
        /// </summary>
        protected virtual void ValidDataCheckNecessary(string first_line, ConnectionProviderDelegates.DataReceivedOutcome outcome)
        {
            if (!first_line.TrimStart().StartsWith("<"))
            {
                outcome.Outcome = ConnectionProviderDelegates.Outcome.ERROR;
            }
        }

        /// <summary>
        /// Marks the protocol connected
        /// </summary>
        protected virtual void MyConnectedHandler(DateTime? time)
        {
            m_until_disconnected_block.Reset();
            m_until_connected_block.Set();
        }

        /// <summary>
        /// Marks the protocol disconnected
        /// </summary>
        protected virtual void MyDisconnectedHandler(DateTime? time)
        {
            m_until_connected_block.Reset();
            m_until_disconnected_block.Set();
        }
    }
}
