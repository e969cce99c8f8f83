using System;
using System.Xml;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Start or end of the reply to a request
    /// </summary>
    [Serializable]
    public class ReplyStartEnd : OddsEntityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReplyStartEnd"/> class
        /// </summary>
        public ReplyStartEnd()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReplyStartEnd"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        public ReplyStartEnd(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this is the start (true) or the end (false) of the reply
        /// </summary>
        public bool IsStart { get; internal set; }
    }
}
