using System;

namespace Renlavan.SDK.Common.Exceptions
{
    /// <summary>
    /// An exception which is thrown when some operation is executed while in disconnected state
    /// </summary>
    [Serializable]
    public class DisconnectedStateException : SdkBaseException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DisconnectedStateException"/> class.
        /// </summary>
        public DisconnectedStateException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DisconnectedStateException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public DisconnectedStateException(string message) : base(message)
        {
        }
    }
}
