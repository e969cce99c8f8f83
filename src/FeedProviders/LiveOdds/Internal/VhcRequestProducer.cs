using System;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Common.Utils;
using Renlavan.SDK.ProtocolProviders;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;
using VdrRequest = Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vdr.Outgoing.BookmakerStatus;
using VhcRequest = Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vhc.Outgoing.BookmakerStatus;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// Implementation of <see cref="ILiveOddsRequestProducer"/> for the VHC feed. Its requests have the layout
    /// of the VDR feed's, so they are prepared by <see cref="VdrRequestProducer"/> and read again as VHC
    /// requests on their way to the protocol provider.
    /// </summary>
    public class VhcRequestProducer : VdrRequestProducer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VhcRequestProducer" /> class.
        /// </summary>
        /// <param name="sdk_logger">The SDK logger.</param>
        /// <param name="proto_provider">The VHC protocol provider.</param>
        /// <param name="local_config">The local configuration.</param>
        public VhcRequestProducer(ISdkLogger sdk_logger, IProtocolProvider proto_provider, SdkConfigurationLiveOdds local_config)
            : base(sdk_logger, new VhcRequestSender(proto_provider), local_config)
        {
        }

        /// <summary>
        /// The VHC protocol provider as the VDR request producer sees it: VDR requests are handed on as VHC
        /// requests (so that the provider rate-limits and stamps them), all else is passed through
        /// </summary>
        private sealed class VhcRequestSender : IProtocolProvider
        {
            private readonly IProtocolProvider m_provider;

            public VhcRequestSender(IProtocolProvider provider)
            {
                m_provider = provider;
            }

            public event ConnectionProviderDelegates.ConnectionDelegate OnConnected
            {
                add { m_provider.OnConnected += value; }
                remove { m_provider.OnConnected -= value; }
            }

            public event ConnectionProviderDelegates.ConnectionDelegate OnDisconnected
            {
                add { m_provider.OnDisconnected += value; }
                remove { m_provider.OnDisconnected -= value; }
            }

            public event ConnectionProviderDelegates.SimpleDataReceivedDelegate OnInvalidMessageReceived
            {
                add { m_provider.OnInvalidMessageReceived += value; }
                remove { m_provider.OnInvalidMessageReceived -= value; }
            }

            public event ProtocolProviderDelegates.ParsedDataReceivedDelegate OnParsedMessageReceived
            {
                add { m_provider.OnParsedMessageReceived += value; }
                remove { m_provider.OnParsedMessageReceived -= value; }
            }

            public ProtocolProviderType Type => m_provider.Type;
            public string LogoutMessage => m_provider.LogoutMessage;
            public bool IsStarted => m_provider.IsStarted;
            public IProtocolData ProtocolData => m_provider.ProtocolData;
            public ISdkLogger SdkLogger => m_provider.SdkLogger;

            public void Start() => m_provider.Start();
            public void Stop() => m_provider.Stop();
            public void SendMessageRaw(string msg, TimeSpan ttl) => m_provider.SendMessageRaw(msg, ttl);
            public void SendMessage<T>(T msg) where T : IProtocolRequest => SendMessage(msg, TimeSpan.FromMilliseconds(-1));

            public void SendMessage<T>(T msg, TimeSpan ttl) where T : IProtocolRequest
            {
                var vdr_request = msg as VdrRequest;
                if (vdr_request != null)
                {
                    m_provider.SendMessage(vdr_request.ReadAs<VhcRequest>(), ttl);
                }
                else
                {
                    m_provider.SendMessage(msg, ttl);
                }
            }
        }
    }
}
