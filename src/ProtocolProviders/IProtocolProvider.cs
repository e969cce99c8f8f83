using System;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Services.SdkLogger;

namespace Renlavan.SDK.ProtocolProviders
{
    /// <summary>
    /// Delegates of the protocol provider events
    /// </summary>
    public static class ProtocolProviderDelegates
    {
        public delegate void ParsedDataReceivedDelegate(IMessageIdentifier identifier, IProtocolResponse response);
    }

    /// <summary>
    /// Speaks a feed's protocol over a connection provider: logs in, parses the server's messages and sends requests
    /// </summary>
    public interface IProtocolProvider
    {
        event ConnectionProviderDelegates.ConnectionDelegate OnConnected;
        event ConnectionProviderDelegates.ConnectionDelegate OnDisconnected;
        event ConnectionProviderDelegates.SimpleDataReceivedDelegate OnInvalidMessageReceived;
        event ProtocolProviderDelegates.ParsedDataReceivedDelegate OnParsedMessageReceived;

        ProtocolProviderType Type { get; }
        string LogoutMessage { get; }
        bool IsStarted { get; }
        IProtocolData ProtocolData { get; }
        ISdkLogger SdkLogger { get; }

        void Start();
        void Stop();
        void SendMessageRaw(string msg, TimeSpan ttl);
        void SendMessage<T>(T msg) where T : IProtocolRequest;
        void SendMessage<T>(T msg, TimeSpan ttl) where T : IProtocolRequest;
    }
}
