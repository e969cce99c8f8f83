using System;
using System.Collections.Generic;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// The request producer of a feed with outrights: it also prepares the outrights' requests
    /// </summary>
    public interface ILiveOddsWithOutrightsRequestProducer : ILiveOddsRequestProducer
    {
        /// <summary>
        /// Prepares a meta request for outrights
        /// </summary>
        /// <param name="prep">How the request is numbered</param>
        /// <param name="outright_ids">The outrights' ids (at least one)</param>
        /// <param name="include_available">Only logged</param>
        /// <returns>The prepared request</returns>
        PreparationResult PrepareGetOutrightList(PreparationRequest prep, IEnumerable<long> outright_ids = null, bool? include_available = null);

        /// <summary>
        /// Prepares a current request for outrights
        /// </summary>
        /// <param name="outright_ids">The outrights' ids (at least one)</param>
        /// <param name="from">The time the state is asked from (null: the current state)</param>
        /// <param name="prep">How the request is numbered</param>
        /// <param name="add_user_request">Whether the reply is collected for the client</param>
        /// <returns>The prepared request</returns>
        PreparationResult PrepareGetOutrightStatus(IEnumerable<long> outright_ids, DateTime? from, PreparationRequest prep, bool add_user_request);

        /// <summary>
        /// Sends an internal current request for matches and outrights at once
        /// </summary>
        /// <param name="virtual_game_id">The virtual game, if any</param>
        /// <param name="event_ids">The matches' ids</param>
        /// <param name="outright_ids">The outrights' ids</param>
        /// <returns>The request's number</returns>
        long SendCurrentRequest(long? virtual_game_id, IEnumerable<long> event_ids, IEnumerable<long> outright_ids);
    }
}
