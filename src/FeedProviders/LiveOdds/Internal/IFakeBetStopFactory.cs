using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// Builds the artificial bet stops the SDK sends when it cannot trust an event's state
    /// </summary>
    public interface IFakeBetStopFactory
    {
        /// <summary>
        /// Builds an artificial bet stop for an event
        /// </summary>
        /// <param name="match_id">The event's id</param>
        /// <returns>The bet stop, marked as artificial</returns>
        BetStop BuildFakeBetStop(long match_id);
    }
}
