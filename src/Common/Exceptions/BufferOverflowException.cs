using System;

namespace Renlavan.SDK.Common.Exceptions
{
    /// <summary>
    /// Exception indicating than buffer received from the API is larger then expected
    /// </summary>
    [Serializable]
    public class BufferOverflowException : InvalidDataReceivedException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BufferOverflowException"/> class.
        /// </summary>
        public BufferOverflowException() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BufferOverflowException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public BufferOverflowException(string message) : base(message)
        {
        }
    }
}
