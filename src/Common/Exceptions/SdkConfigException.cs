using System;
using System.Security.Permissions;

namespace Renlavan.SDK.Common.Exceptions
{
    /// <summary>
    /// SdkConfigException is used to represent an exception in sdk configuration.
    /// </summary>
    [Serializable]
    public class SdkConfigException : SdkBaseException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SdkConfigException"/> class.
        /// </summary>
        public SdkConfigException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SdkConfigException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public SdkConfigException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SdkConfigException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="inner_exception">The exception that is the cause of the current exception.</param>
        public SdkConfigException(string message, Exception inner_exception) : base(message, inner_exception)
        {
        }
    }
}
