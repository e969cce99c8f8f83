using System;
using Renlavan.SDK.Common.Interfaces;

namespace Renlavan.SDK.Common.Exceptions
{
    /// <summary>
    /// An exception thrown when logging in API is executed too frequently
    /// </summary>
    [Serializable]
    public class LoginRateLimitingException : RateLimitingException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LoginRateLimitingException"/> class.
        /// </summary>
        /// <param name="wait_until">The time span to wait until the request can be sent again.</param>
        /// <param name="request">Full request.</param>
        public LoginRateLimitingException(TimeSpan wait_until, IProtocolRequest request) : base(wait_until, request)
        {
        }
    }
}
