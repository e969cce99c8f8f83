using System;
using System.Xml;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Betting on an event may start
    /// </summary>
    [Serializable]
    public class BetStart : SingleHeaderEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BetStart"/> class
        /// </summary>
        public BetStart()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BetStart"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        public BetStart(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }
    }
}
