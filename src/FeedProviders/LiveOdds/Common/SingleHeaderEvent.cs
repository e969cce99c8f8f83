using System;
using System.Xml;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// An entity about exactly one event, described by its header
    /// </summary>
    [Serializable]
    public abstract class SingleHeaderEvent : OddsEntityBase
    {
        /// <summary>
        /// The id of the event, written by the entity factory from the header it builds
        /// </summary>
        protected internal long? m_event_id;

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleHeaderEvent"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        protected SingleHeaderEvent(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }

        /// <summary>
        /// Gets the header of the event
        /// </summary>
        public EventHeader EventHeader { get; internal set; }

        /// <summary>
        /// Gets the id of the event (entities of one event are dispatched in order)
        /// </summary>
        protected internal override long? EventId
        {
            get { return m_event_id; }
        }
    }
}
