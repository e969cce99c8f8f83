using System;
using System.Xml;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Outrights
{
    /// <summary>
    /// An entity about exactly one outright, described by its header (it is no <see cref="SingleHeaderEvent"/>)
    /// </summary>
    [Serializable]
    public abstract class SingleOutrightEvent : OddsEntityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SingleOutrightEvent"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        protected SingleOutrightEvent(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }

        /// <summary>
        /// Gets the header of the outright
        /// </summary>
        public OutrightHeader OutrightHeader { get; internal set; }
    }
}
