using System;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Exceptions;
using Renlavan.SDK.ConnectionProviders;
using Renlavan.SDK.DataProviders;
using Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming;

namespace Renlavan.SDK.ProtocolProviders
{
    /// <summary>
    /// The Lcoo protocol: polls the feed's queue and reads each message
    /// </summary>
    public interface ILcooProtocolProvider : IStartable
    {
        /// <summary>
        /// Raised with each message read
        /// </summary>
        event Action<DalvemexBetData> OnParsedMessageReceived;

        /// <summary>
        /// Raised with each message that could not be read, and why
        /// </summary>
        event Action<string, Exception> OnInvalidMessageReceived;

        /// <summary>
        /// Empties the feed's queue on the server
        /// </summary>
        void ClearQueue();
    }

    /// <summary>
    /// An <see cref="ILcooProtocolProvider"/> on an <see cref="IIntervalFetcher"/> and an <see cref="ILcooDataParser"/>
    /// </summary>
    public class LcooProtocolProvider : ILcooProtocolProvider
    {
        private readonly IIntervalFetcher m_interval_fetcher;
        private readonly ILcooDataParser m_parser;

        /// <summary>
        /// Initializes a new instance of the <see cref="LcooProtocolProvider"/> class
        /// </summary>
        /// <param name="interval_fetcher">Polls the feed's queue</param>
        /// <param name="parser">Reads the messages</param>
        public LcooProtocolProvider(IIntervalFetcher interval_fetcher, ILcooDataParser parser)
        {
            if (interval_fetcher == null)
                throw new ArgumentNullException("interval_fetcher");
            if (parser == null)
                throw new ArgumentNullException("parser");
            m_interval_fetcher = interval_fetcher;
            m_parser = parser;
            m_interval_fetcher.OnDataFetched += DataFetchedHandler;
        }

        /// <summary>
        /// Raised with each message read
        /// </summary>
        public event Action<DalvemexBetData> OnParsedMessageReceived;

        /// <summary>
        /// Raised with each message that could not be read, and why
        /// </summary>
        public event Action<string, Exception> OnInvalidMessageReceived;

        /// <summary>
        /// Starts polling
        /// </summary>
        public void Start()
        {
            m_interval_fetcher.Start();
        }

        /// <summary>
        /// Stops polling
        /// </summary>
        public void Stop()
        {
            m_interval_fetcher.Stop();
        }

        /// <summary>
        /// Empties the feed's queue on the server
        /// </summary>
        public void ClearQueue()
        {
            m_interval_fetcher.ClearQueue();
        }

        private void DataFetchedHandler(string data)
        {
            DalvemexBetData message;
            try
            {
                message = m_parser.Parse(data);
            }
            catch (InvalidDataReceivedException ex)
            {
                OnInvalidMessageReceived?.Invoke(data, ex);
                return;
            }
            OnParsedMessageReceived?.Invoke(message);
        }
    }
}
