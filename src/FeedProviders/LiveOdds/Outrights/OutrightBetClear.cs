using System;
using System.Xml;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Outrights
{
    /// <summary>
    /// Bets on odds of an outright are settled
    /// </summary>
    [Serializable]
    public class OutrightBetClear : SingleOutrightWithOddsEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OutrightBetClear"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        public OutrightBetClear(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }
    }
}
