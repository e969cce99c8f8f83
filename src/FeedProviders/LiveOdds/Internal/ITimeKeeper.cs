using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// Estimates the feed server's current time from the server times it is told
    /// </summary>
    public interface ITimeKeeper
    {
        /// <summary>
        /// Gets the estimated current server time (UTC), or null when no recent server time is known
        /// </summary>
        DateTime? ServerTime { get; }

        /// <summary>
        /// Records a server time just received
        /// </summary>
        /// <param name="server_time">The server time</param>
        void NewTime(DateTime server_time);
    }
}
