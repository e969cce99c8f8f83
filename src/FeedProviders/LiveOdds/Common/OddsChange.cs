using System;
using System.Xml;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Odds of an event changed
    /// </summary>
    [Serializable]
    public class OddsChange : SingleHeaderWithOddsEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OddsChange"/> class
        /// </summary>
        public OddsChange()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OddsChange"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        public OddsChange(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }
    }
}
