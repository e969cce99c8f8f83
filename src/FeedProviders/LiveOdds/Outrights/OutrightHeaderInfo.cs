using System;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Outrights
{
    /// <summary>
    /// An outright header with the meta data of the outright
    /// </summary>
    [Serializable]
    public class OutrightHeaderInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OutrightHeaderInfo"/> class
        /// </summary>
        /// <param name="outright_header">The header of the outright</param>
        /// <param name="outright_info">The meta data of the outright (null if not given)</param>
        public OutrightHeaderInfo(OutrightHeader outright_header, OutrightInfo outright_info)
        {
            OutrightHeader = outright_header;
            OutrightInfo = outright_info;
        }

        /// <summary>
        /// Gets the header of the outright
        /// </summary>
        public OutrightHeader OutrightHeader { get; private set; }

        /// <summary>
        /// Gets the meta data of the outright, or null if not given
        /// </summary>
        public OutrightInfo OutrightInfo { get; private set; }
    }
}
