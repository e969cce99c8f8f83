using System.Collections.Generic;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// The recovery dispatcher of a feed with outrights: it also sends artificial bet stops for outrights
    /// </summary>
    public interface IFeedWithOutrightsRecoveryDispatcher : IFeedRecoveryDispatcher
    {
        /// <summary>
        /// Sends the client an artificial bet stop for an outright
        /// </summary>
        /// <param name="virtual_game_id">The virtual game, if any</param>
        /// <param name="outright_id">The outright's id</param>
        void DispatchOutrightArtificialBetStop(long? virtual_game_id, long outright_id);

        /// <summary>
        /// Sends the client an artificial bet stop for each of the outrights
        /// </summary>
        /// <param name="virtual_game_id">The virtual game, if any</param>
        /// <param name="outright_ids">The outrights' ids</param>
        void DispatchOutrightArtificialBetStops(long? virtual_game_id, IEnumerable<long> outright_ids);
    }
}
