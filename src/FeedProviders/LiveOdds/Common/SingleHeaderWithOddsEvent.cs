using System;
using System.Collections.Generic;
using System.Xml;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// An entity about exactly one event that carries odds
    /// </summary>
    [Serializable]
    public abstract class SingleHeaderWithOddsEvent : SingleHeaderEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SingleHeaderWithOddsEvent"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        protected SingleHeaderWithOddsEvent(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }

        /// <summary>
        /// Gets the odds of the event
        /// </summary>
        public List<EventOdds> Odds { get; internal set; }
    }
}
