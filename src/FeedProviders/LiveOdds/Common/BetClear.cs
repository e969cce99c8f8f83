using System;
using System.Xml;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Bets on odds of an event are settled
    /// </summary>
    [Serializable]
    public class BetClear : SingleHeaderWithOddsEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BetClear"/> class
        /// </summary>
        public BetClear()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BetClear"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        public BetClear(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }
    }
}
