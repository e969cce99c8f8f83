using System;
using System.Collections.Generic;
using Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Outrights
{
    /// <summary>
    /// The meta data a meta message of a feed with outrights carries (its MetaInfo data container)
    /// </summary>
    [Serializable]
    public class MatchAndOutrightMetaData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MatchAndOutrightMetaData"/> class
        /// </summary>
        /// <param name="match_header_infos">The matches with their meta data (null if there are none)</param>
        /// <param name="outright_header_infos">The outrights with their meta data (null if there are none)</param>
        public MatchAndOutrightMetaData(List<MatchHeaderInfo> match_header_infos, List<OutrightHeaderInfo> outright_header_infos)
        {
            MatchHeaderInfos = match_header_infos;
            OutrightHeaderInfos = outright_header_infos;
        }

        /// <summary>
        /// Gets the matches with their meta data, or null if there are none
        /// </summary>
        public List<MatchHeaderInfo> MatchHeaderInfos { get; private set; }

        /// <summary>
        /// Gets the outrights with their meta data, or null if there are none
        /// </summary>
        public List<OutrightHeaderInfo> OutrightHeaderInfos { get; private set; }
    }
}
