using System;
using System.Collections.Generic;

namespace Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds
{
    /// <summary>
    /// The meta data a LiveOdds meta message carries (the MetaInfo data container of the LiveOdds feed)
    /// </summary>
    [Serializable]
    public class LiveOddsMetaData
    {
        /// <summary>
        /// Gets the matches with their meta data
        /// </summary>
        public List<MatchHeaderInfo> MatchHeaderInfos { get; internal set; }
    }
}
