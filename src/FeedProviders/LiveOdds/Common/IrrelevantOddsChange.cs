using System;
using System.Xml;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Odds of an event changed in a way that does not affect betting; dispatched as an OddsChange
    /// </summary>
    [Serializable]
    public class IrrelevantOddsChange : OddsChange
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IrrelevantOddsChange"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        public IrrelevantOddsChange(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }
    }
}
