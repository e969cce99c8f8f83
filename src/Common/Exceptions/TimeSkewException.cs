using System;

namespace Renlavan.SDK.Common.Exceptions
{
    /// <summary>
    /// An exception thrown when server detects significant time difference when executing request
    /// </summary>
    [Serializable]
    public class TimeSkewException : SdkBaseException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimeSkewException"/> class.
        /// </summary>
        public TimeSkewException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeSkewException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public TimeSkewException(string message) : base(message)
        {
        }
    }
}
