using System;
using System.Xml;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// A bet cancellation is undone (it is no BetCancel)
    /// </summary>
    [Serializable]
    public class BetCancelUndo : SingleHeaderWithOddsEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BetCancelUndo"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        public BetCancelUndo(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }

        /// <summary>
        /// Gets the start of the time window of the undone cancellation (UTC), or null
        /// </summary>
        public DateTime? StartTime { get; internal set; }

        /// <summary>
        /// Gets the end of the time window of the undone cancellation (UTC), or null
        /// </summary>
        public DateTime? EndTime { get; internal set; }
    }
}
