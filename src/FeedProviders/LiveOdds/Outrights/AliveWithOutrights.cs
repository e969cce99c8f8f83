using System;
using System.Collections.Generic;
using System.Xml;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Outrights
{
    /// <summary>
    /// Lists the matches (<see cref="Alive.EventHeaders"/>) and the outrights currently in the feed with their headers
    /// </summary>
    [Serializable]
    public class AliveWithOutrights : Alive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AliveWithOutrights"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        public AliveWithOutrights(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }

        /// <summary>
        /// Gets the headers of the outrights currently in the feed, or null if there are none
        /// </summary>
        public List<OutrightHeader> OutrightHeaders { get; internal set; }
    }
}
