using System;

namespace Renlavan.SDK.Common.Exceptions
{
    /// <summary>
    /// An exception thrown when some producer which should be started is disconnected
    /// </summary>
    [Serializable]
    public class NotStartedException : InitException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotStartedException"/> class.
        /// </summary>
        public NotStartedException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotStartedException"/> class.
        /// </summary>
        /// <param name="message"></param>
        public NotStartedException(string message) : base(message)
        {
        }
    }
}
