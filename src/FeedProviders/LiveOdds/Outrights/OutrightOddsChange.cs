using System;
using System.Xml;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Outrights
{
    /// <summary>
    /// Odds of an outright changed
    /// </summary>
    [Serializable]
    public class OutrightOddsChange : SingleOutrightWithOddsEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OutrightOddsChange"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        public OutrightOddsChange(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }
    }
}
