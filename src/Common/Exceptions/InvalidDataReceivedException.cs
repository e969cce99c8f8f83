using System;

namespace Renlavan.SDK.Common.Exceptions
{
    /// <summary>
    /// InvalidDataReceivedException is used to represent an exception when we receive invalid data from the API.
    /// </summary>
    [Serializable]
    public class InvalidDataReceivedException : SdkBaseException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidDataReceivedException"/> class.
        /// </summary>
        public InvalidDataReceivedException() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidDataReceivedException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public InvalidDataReceivedException(string message) : base(message)
        {
        }
    }
}
