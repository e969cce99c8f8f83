using System;
using System.Xml;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// A bet settlement is rolled back (it is no BetClear)
    /// </summary>
    [Serializable]
    public class BetClearRollback : SingleHeaderWithOddsEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BetClearRollback"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        public BetClearRollback(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }
    }
}
