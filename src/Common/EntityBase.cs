using System;
using System.Xml;

namespace Renlavan.SDK.Common
{
    /// <summary>
    /// The base of every entity the SDK hands to the client
    /// </summary>
    [Serializable]
    public abstract class EntityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EntityBase"/> class
        /// </summary>
        protected EntityBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityBase"/> class
        /// </summary>
        /// <param name="any_attr">the XML attributes of the message that its classes do not read</param>
        protected EntityBase(XmlAttribute[] any_attr)
        {
            AdditionalData = any_attr;
        }

        [NonSerialized]
        private XmlAttribute[] m_additional_data;

        /// <summary>
        /// Gets the XML attributes of the message that its classes do not read (null when there are none)
        /// </summary>
        public XmlAttribute[] AdditionalData
        {
            get { return m_additional_data; }
            private set { m_additional_data = value; }
        }

        /// <summary>
        /// Gets the priority the entity is dispatched with
        /// </summary>
        protected internal virtual Priority Priority
        {
            get { return Priority.LOW; }
        }

        /// <summary>
        /// Gets the id of the event the entity belongs to (entities of one event are dispatched in order)
        /// </summary>
        protected internal virtual long? EventId
        {
            get { return null; }
        }
    }
}
