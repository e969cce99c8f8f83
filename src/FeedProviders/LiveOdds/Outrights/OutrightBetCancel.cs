using System;
using System.Xml;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Outrights
{
    /// <summary>
    /// Bets on odds of an outright are cancelled
    /// </summary>
    [Serializable]
    public class OutrightBetCancel : SingleOutrightWithOddsEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OutrightBetCancel"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        public OutrightBetCancel(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }
    }
}
