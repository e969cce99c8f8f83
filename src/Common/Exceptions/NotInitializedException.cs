using System;

namespace Renlavan.SDK.Common.Exceptions
{
    /// <summary>
    /// NotInitializedException is used to represent a state in which sdk is not initialized.
    /// </summary>
    [Serializable]
    public class NotInitializedException : InitException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotInitializedException"/> class.
        /// </summary>
        public NotInitializedException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotInitializedException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public NotInitializedException(string message) : base(message)
        {
        }
    }
}
