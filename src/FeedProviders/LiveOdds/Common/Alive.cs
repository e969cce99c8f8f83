using System;
using System.Collections.Generic;
using System.Xml;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Lists the events currently in the feed with their headers
    /// </summary>
    [Serializable]
    public class Alive : OddsEntityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Alive"/> class
        /// </summary>
        public Alive()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Alive"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        public Alive(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }

        /// <summary>
        /// Gets the headers of the events currently in the feed
        /// </summary>
        public List<EventHeader> EventHeaders { get; internal set; }
    }
}
