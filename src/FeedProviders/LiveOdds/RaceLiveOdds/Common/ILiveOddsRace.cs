using System;
using System.Collections.Generic;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Common
{
    /// <summary>
    /// A race feed (Vhc horse races, Vdr dog races): the common LiveOdds-family members, the race results
    /// and the raceday meta information
    /// </summary>
    public interface ILiveOddsRace : ILiveOddsCommon
    {
        /// <summary>
        /// Occurs when the result of a race is received
        /// </summary>
        event EventHandler<RaceResultEventArgs> OnRaceResult;

        /// <summary>
        /// Requests the meta information of racedays, answered through <see cref="ILiveOddsCommon.OnMetaInfo"/>
        /// </summary>
        /// <param name="racedays">The racedays' ids</param>
        /// <returns>The request's number (0: nothing was sent)</returns>
        long GetRacedayMetaInfo(IEnumerable<int> racedays);
    }
}
