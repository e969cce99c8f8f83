using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds
{
    /// <summary>
    /// A match header with the meta data of the match
    /// </summary>
    [Serializable]
    public class MatchHeaderInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MatchHeaderInfo"/> class
        /// </summary>
        /// <param name="match_header">The header of the match</param>
        /// <param name="match_info">The meta data of the match</param>
        public MatchHeaderInfo(MatchHeader match_header, MatchInfo match_info)
        {
            MatchHeader = match_header;
            MatchInfo = match_info;
        }

        /// <summary>
        /// Gets the header of the match
        /// </summary>
        public MatchHeader MatchHeader { get; private set; }

        /// <summary>
        /// Gets the meta data of the match
        /// </summary>
        public MatchInfo MatchInfo { get; private set; }
    }
}
