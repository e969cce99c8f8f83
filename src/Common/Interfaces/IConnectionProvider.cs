/*
 * Declares a framed connection to a feed server. Its handlers report results back by filling in
 * the DataReceivedOutcome or AliveCheckData object they are passed, which the provider then reads.
 * Start can take fresh connection data or reuse the stored data. The WaitFor methods block, either
 * indefinitely or up to a given time.
 */
using System;
using System.Threading;

namespace Renlavan.SDK.Common.Interfaces
{
    /// <summary>
    /// A connection to a feed server that frames and delivers its messages
    /// </summary>
    public interface IConnectionProvider
    {
        event ConnectionProviderDelegates.AliveCheckNecessaryDelegate OnAliveCheckNecessary;
        event ConnectionProviderDelegates.CommunicationErrorDelegate OnCommunicationError;
        event ConnectionProviderDelegates.ConnectionDelegate OnConnected;
        event ConnectionProviderDelegates.ConnectionDelegate OnDisconnected;
        event ConnectionProviderDelegates.DataReceivedDelegate OnMessageReceived;
        event ConnectionProviderDelegates.ValidDataCheckNecessaryDelegate OnValidDataCheckNecessary;

        IConnectionData ConnectionData { get; }
        bool IsStarted { get; }
        /// <summary>
        /// A ManualResetEventSlim, so receiving can be gated by setting and resetting it.
        /// </summary>
        ManualResetEventSlim RxEnabled { get; }

        /// <summary>
        /// Marked Obsolete, so any call compiles with a warning.
        /// </summary>
        [Obsolete]
        void Error(string opt_protocol_message, string log_message);
        bool IsReceiveThread();
        bool SendMessage(string message, bool only_try = false);
        void Start(IConnectionData data);
        void Start();
        void Stop(string opt_protocol_message);
        bool WaitForConnection();
        bool WaitForConnection(TimeSpan ttl);
        bool WaitForDisconnection();
        bool WaitForDisconnection(TimeSpan ttl);
    }
}
