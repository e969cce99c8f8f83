using System;
using System.Xml;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Outrights
{
    /// <summary>
    /// Betting on an outright starts
    /// </summary>
    [Serializable]
    public class OutrightBetStart : SingleOutrightEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OutrightBetStart"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        public OutrightBetStart(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }
    }
}
