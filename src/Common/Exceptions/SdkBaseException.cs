using System;

namespace Renlavan.SDK.Common.Exceptions
{
    /// <summary>
    /// Base for all SDK exceptions. Contains unique identification of an exception
    /// </summary>
    [Serializable]
    public class SdkBaseException : ApplicationException
    {
        /// <summary>
        /// Gets the unique identification of an exception
        /// </summary>
        /// <value>The unique identification of an exception.</value>
        public Guid Identifier { get; protected set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SdkBaseException"/> class.
        /// </summary>
        public SdkBaseException() : base()
        {
            // Every constructor assigns its own identifier, so each instance gets a distinct value
            // even when message and inner exception match.
            Identifier = Guid.NewGuid();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SdkBaseException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public SdkBaseException(string message) : base(message)
        {
            // Same rule as the parameterless constructor: a new GUID per instance, never inherited
            // from the message.
            Identifier = Guid.NewGuid();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SdkBaseException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="inner_exception">The exception that is the cause of the current exception.</param>
        public SdkBaseException(string message, Exception inner_exception) : base(message, inner_exception)
        {
            // The inner exception keeps its own identifier if it is also an SDK exception; this
            // one is still fresh.
            Identifier = Guid.NewGuid();
        }
    }
}
