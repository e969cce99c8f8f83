using Renlavan.SDK.FeedProviders.LiveOdds.Outrights;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// Builds the artificial bet stops of a feed with outrights, for matches and for outrights
    /// </summary>
    public interface IFakeBetStopFactoryWithOutrights : IFakeBetStopFactory
    {
        /// <summary>
        /// Builds an artificial bet stop for an outright
        /// </summary>
        /// <param name="outright_id">The outright's id</param>
        /// <returns>The bet stop, marked as artificial</returns>
        OutrightBetStop BuildFakeOutrightBetStop(long outright_id);
    }
}
