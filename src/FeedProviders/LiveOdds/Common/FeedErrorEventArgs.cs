using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// What caused a feed error
    /// </summary>
    public enum ErrorCause
    {
        /// <summary>
        /// The connection to the server was lost
        /// </summary>
        DISCONNECTED,

        /// <summary>
        /// A message could not be parsed
        /// </summary>
        PARSE
    }

    /// <summary>
    /// How severe a feed error is
    /// </summary>
    public enum ErrorSeverity
    {
        /// <summary>
        /// An error
        /// </summary>
        ERROR
    }

    /// <summary>
    /// Arguments of the event raised when the feed has an error
    /// </summary>
    [Serializable]
    public class FeedErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the local time of the error (UTC)
        /// </summary>
        public DateTime LocalTimestamp { get; internal set; }

        /// <summary>
        /// Gets what caused the error
        /// </summary>
        public ErrorCause Cause { get; internal set; }

        /// <summary>
        /// Gets how severe the error is
        /// </summary>
        public ErrorSeverity Severity { get; internal set; }

        /// <summary>
        /// Gets the description of the error
        /// </summary>
        public string ErrorMessage { get; internal set; }
    }
}
