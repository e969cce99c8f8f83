using System;
using System.Collections.Generic;
using System.Xml;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Outrights
{
    /// <summary>
    /// An entity about exactly one outright that carries odds
    /// </summary>
    [Serializable]
    public abstract class SingleOutrightWithOddsEvent : SingleOutrightEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SingleOutrightWithOddsEvent"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        protected SingleOutrightWithOddsEvent(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }

        /// <summary>
        /// Gets the odds of the outright, or null if the message carries none
        /// </summary>
        public List<EventOdds> Odds { get; internal set; }
    }
}
