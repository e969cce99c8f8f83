using System;

namespace Renlavan.SDK.Common.Exceptions
{
    /// <summary>
    /// An exception thrown when SDK is not initialized Renlavan.SDK.Common.Internal.ExecutionLog.Start has to be called before any other calls.
    /// </summary>
    [Serializable]
    public class InitException : SdkBaseException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InitException"/> class.
        /// </summary>
        public InitException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InitException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public InitException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InitException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="inner_exception">The exception that is the cause of the current exception.</param>
        public InitException(string message, Exception inner_exception) : base(message, inner_exception)
        {
        }
    }
}
