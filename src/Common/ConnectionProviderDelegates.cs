using System;
using Renlavan.SDK.Common.Interfaces;

namespace Renlavan.SDK.Common
{
    /// <summary>
    /// Delegates of the connection provider events
    /// </summary>
    public static class ConnectionProviderDelegates
    {
        /// <summary>
        /// What became of a received message
        /// </summary>
        public enum Outcome
        {
            CONSUMED,
            INCOMPLETE,
            ERROR
        }

        /// <summary>
        /// Filled by the handler of a received message
        /// </summary>
        public class DataReceivedOutcome
        {
            /// <summary>
            /// Gets or sets what became of the message
            /// </summary>
            public Outcome Outcome { get; set; }
        }

        public delegate void AliveCheckNecessaryDelegate(AliveCheckData data);

        public delegate void CommunicationErrorDelegate(Exception exception, bool is_fatal);

        public delegate void ConnectionDelegate(DateTime? time);

        public delegate void DataReceivedDelegate(IMessageIdentifier identifier, string message, DataReceivedOutcome outcome);

        public delegate void ValidDataCheckNecessaryDelegate(string first_line, DataReceivedOutcome outcome);

        public delegate void SimpleDataReceivedDelegate(IMessageIdentifier identifier, string message);
    }

    /// <summary>
    /// Filled by the handler of an alive check: the message to send to the server, if any
    /// </summary>
    public class AliveCheckData
    {
        /// <summary>
        /// Gets or sets whether <see cref="MessageToSend"/> is to be sent
        /// </summary>
        public bool Handled { get; set; }

        /// <summary>
        /// Gets or sets the alive message
        /// </summary>
        public string MessageToSend { get; set; }
    }
}
