using System;
using System.Xml;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Meta data of events (the reply to an event list request)
    /// </summary>
    [Serializable]
    public class MetaInfo : OddsEntityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MetaInfo"/> class
        /// </summary>
        public MetaInfo()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MetaInfo"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        public MetaInfo(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }

        /// <summary>
        /// Gets the meta data; its type depends on the feed (LiveOddsMetaData for the LiveOdds feed)
        /// </summary>
        public object MetaInfoDataContainer { get; internal set; }
    }
}
