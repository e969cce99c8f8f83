using System;
using System.Collections.Generic;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Outrights
{
    /// <summary>
    /// A LiveOdds feed with outrights (Vfc): the common events and requests for matches plus the
    /// outrights' events and requests. Its alive messages are raised through <see cref="OnAliveWithOutrights"/>
    /// and its meta data (<see cref="MatchAndOutrightMetaData"/>) through <see cref="ILiveOddsCommon.OnMetaInfo"/>.
    /// </summary>
    public interface ILiveOddsWithOutrights : ILiveOddsCommon
    {
        /// <summary>
        /// Occurs when an alive message (matches and outrights) is received
        /// </summary>
        event EventHandler<AliveWithOutrightsEventArgs> OnAliveWithOutrights;

        /// <summary>
        /// Occurs when bets on an outright are cancelled
        /// </summary>
        event EventHandler<OutrightBetCancelEventArgs> OnOutrightBetCancel;

        /// <summary>
        /// Occurs when bets on an outright are cleared (settled)
        /// </summary>
        event EventHandler<OutrightBetClearEventArgs> OnOutrightBetClear;

        /// <summary>
        /// Occurs when betting on an outright starts
        /// </summary>
        event EventHandler<OutrightBetStartEventArgs> OnOutrightBetStart;

        /// <summary>
        /// Occurs when betting on an outright stops (also sent by the SDK itself when it cannot trust an outright's state)
        /// </summary>
        event EventHandler<OutrightBetStopEventArgs> OnOutrightBetStop;

        /// <summary>
        /// Occurs when odds of an outright change
        /// </summary>
        event EventHandler<OutrightOddsChangeEventArgs> OnOutrightOddsChange;

        /// <summary>
        /// Occurs when the reply to <see cref="GetOutrightStatus"/> is complete
        /// </summary>
        event EventHandler<EventDataReceivedEventArgs> OnOutrightStatus;

        /// <summary>
        /// Requests the meta data of outrights, answered through <see cref="ILiveOddsCommon.OnMetaInfo"/>
        /// </summary>
        /// <param name="outright_ids">The outrights' ids (at least one)</param>
        /// <returns>The request's number</returns>
        long GetOutrightList(IEnumerable<long> outright_ids);

        /// <summary>
        /// Requests outrights' current state, answered through <see cref="OnOutrightStatus"/>
        /// </summary>
        /// <param name="outright_ids">The outrights' ids (at least one)</param>
        /// <param name="from">The time the state is asked from (null: the current state)</param>
        /// <returns>The request's number, the key of the reply</returns>
        long GetOutrightStatus(IEnumerable<long> outright_ids, DateTime? from = null);
    }
}
