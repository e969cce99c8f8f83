using System;
using Renlavan.SDK.Common.Interfaces;

namespace Renlavan.SDK.Common.Exceptions
{
    /// <summary>
    /// An exception thrown when API is executed too frequently
    /// </summary>
    [Serializable]
    public class RateLimitingException : SdkBaseException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RateLimitingException"/> class.
        /// </summary>
        public RateLimitingException() : this(TimeSpan.Zero, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RateLimitingException"/> class.
        /// </summary>
        /// <param name="wait_until">The time span to wait until the request can be sent again.</param>
        /// <param name="request">Full request.</param>
        public RateLimitingException(TimeSpan wait_until, IProtocolRequest request)
        {
            // The parameterless constructor passes TimeSpan.Zero, meaning no known wait; callers
            // should not treat zero as permission to retry immediately without checking.
            WaitUntil = wait_until;
            // May be null when created through the parameterless constructor, so readers of
            // Command must handle a missing request.
            Command = request;
        }

        /// <summary>
        /// Gets the time to wait for next request.
        /// </summary>
        /// <value>The time to wait for next request.</value>
        public TimeSpan WaitUntil { get; internal set; }
        /// <summary>
        /// Gets the command which was attempted to execute.
        /// </summary>
        /// <value>The command which was attempted to execute.</value>
        public IProtocolRequest Command { get; internal set; }
    }
}
