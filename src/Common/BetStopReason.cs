using System;

namespace Renlavan.SDK.Common
{
    /// <summary>
    /// Why betting on an event was stopped
    /// </summary>
    [Serializable]
    public class BetStopReason
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BetStopReason"/> class
        /// </summary>
        /// <param name="reason">The reason as text</param>
        /// <param name="id">The id of the reason</param>
        public BetStopReason(string reason, int id)
        {
            Reason = reason;
            Id = id;
        }

        /// <summary>
        /// Gets the reason as text
        /// </summary>
        public string Reason { get; private set; }

        /// <summary>
        /// Gets the id of the reason
        /// </summary>
        public int Id { get; private set; }
    }
}
