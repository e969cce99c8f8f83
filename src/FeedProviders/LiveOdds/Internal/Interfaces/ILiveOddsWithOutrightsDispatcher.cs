using System;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;
using Renlavan.SDK.FeedProviders.LiveOdds.Outrights;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal.Interfaces
{
    /// <summary>
    /// Raises the client events of a feed with outrights: the common ones and the outrights' ones
    /// </summary>
    public interface ILiveOddsWithOutrightsDispatcher : ILiveOddsFeedDispatcher
    {
        /// <summary>
        /// Occurs when an alive message (matches and outrights) is dispatched
        /// </summary>
        event EventHandler<AliveWithOutrightsEventArgs> OnAliveWithOutrights;

        /// <summary>
        /// Occurs when an outright bet cancel is dispatched
        /// </summary>
        event EventHandler<OutrightBetCancelEventArgs> OnOutrightBetCancel;

        /// <summary>
        /// Occurs when an outright bet clear is dispatched
        /// </summary>
        event EventHandler<OutrightBetClearEventArgs> OnOutrightBetClear;

        /// <summary>
        /// Occurs when an outright bet start is dispatched
        /// </summary>
        event EventHandler<OutrightBetStartEventArgs> OnOutrightBetStart;

        /// <summary>
        /// Occurs when an outright bet stop (received or artificial) is dispatched
        /// </summary>
        event EventHandler<OutrightBetStopEventArgs> OnOutrightBetStop;

        /// <summary>
        /// Occurs when an outright odds change is dispatched
        /// </summary>
        event EventHandler<OutrightOddsChangeEventArgs> OnOutrightOddsChange;

        /// <summary>
        /// Occurs when the reply to an outright status request is complete
        /// </summary>
        event EventHandler<EventDataReceivedEventArgs> OnOutrightStatus;
    }
}
