using System;
using System.Xml;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Bets on odds of an event are cancelled (in a time window if one is given)
    /// </summary>
    [Serializable]
    public class BetCancel : SingleHeaderWithOddsEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BetCancel"/> class
        /// </summary>
        public BetCancel()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BetCancel"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        public BetCancel(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }

        /// <summary>
        /// Gets the start of the time window of the cancelled bets (UTC), or null
        /// </summary>
        public DateTime? StartTime { get; internal set; }

        /// <summary>
        /// Gets the end of the time window of the cancelled bets (UTC), or null
        /// </summary>
        public DateTime? EndTime { get; internal set; }
    }
}
