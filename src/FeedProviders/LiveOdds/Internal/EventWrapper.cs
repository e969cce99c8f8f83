namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    using System;
    using Renlavan.SDK.FeedProviders.LiveOdds.Common;
    using Renlavan.SDK.FeedProviders.LiveOdds.Outrights;

    /// <summary>
    /// A wrapper class used to identify <see cref="SingleHeaderEvent"/> and <see cref="SingleOutrightEvent"/>
    /// </summary>
    public class EventWrapper
    {
        private readonly EventHeader m_header;
        private readonly OddsEntityBase m_entity;
        private readonly HeaderType m_entity_type;
        private readonly EventWrapperId m_key;

        /// <summary>
        /// Shared by both public constructors, which pass a null header when the event itself is
        /// null, so the entity check fires first and the error names the entity rather than the
        /// header.
        /// </summary>
        private EventWrapper(OddsEntityBase entity, EventHeader header, HeaderType entityType)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
            if (header == null)
            {
                throw new ArgumentNullException("header");
            }

            m_header = header;
            m_entity = entity;
            m_entity_type = entityType;
            // Built last because the key reads Header and EntityType from this instance, so both
            // fields must already be set.
            m_key = new EventWrapperId(this);
        }

        /// <summary>
        /// Gets a event header.
        /// </summary>
        /// <value>The header.</value>
        public EventHeader Header { get { return m_header; } }

        /// <summary>
        /// Gets a entity.
        /// </summary>
        /// <value>The odds entity.</value>
        public OddsEntityBase Entity { get { return m_entity; } }

        /// <summary>
        /// Gets a entity type.
        /// </summary>
        /// <value>The entity type.</value>
        public HeaderType EntityType { get { return m_entity_type; } }

        /// <summary>
        /// Gets a wrapper key.
        /// </summary>
        /// <value>The event wrapper.</value>
        public EventWrapperId Key
        {
            get { return m_key; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventWrapper"/> class.
        /// </summary>
        /// <param name="singleHeaderEvent">A single header event.</param>
        internal EventWrapper(SingleHeaderEvent singleHeaderEvent)
            : this(singleHeaderEvent, singleHeaderEvent == null ? null : singleHeaderEvent.EventHeader, HeaderType.EVENT)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventWrapper"/> class.
        /// </summary>
        /// <param name="singleOoutrightEvent">A single outright event.</param>
        internal EventWrapper(SingleOutrightEvent singleOoutrightEvent)
            : this(singleOoutrightEvent, (EventHeader)(singleOoutrightEvent == null ? null : singleOoutrightEvent.OutrightHeader), HeaderType.OUTRIGHT)
        {
        }

        /// <summary>
        /// Returns false for null and for any entity that is neither a single header event nor a
        /// single outright event; wrapper is then null.
        /// </summary>
        internal static bool TryCreateFromEntityBase(OddsEntityBase oddsEntity, out EventWrapper wrapper)
        {
            wrapper = null;
            if (oddsEntity == null)
            {
                return false;
            }

            // The single header check runs first, so a type that matched both casts would be
            // wrapped as EVENT.
            var singleHeaderEvent = oddsEntity as SingleHeaderEvent;
            if (singleHeaderEvent != null)
            {
                wrapper = new EventWrapper(singleHeaderEvent);
                return true;
            }

            var singleOutrightEvent = oddsEntity as SingleOutrightEvent;
            if (singleOutrightEvent != null)
            {
                wrapper = new EventWrapper(singleOutrightEvent);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Defines an event wrapper id
        /// </summary>
        public class EventWrapperId
        {
            /// <summary>
            /// An event and an outright may share a numeric id, so equality and hashing use the
            /// type together with the id.
            /// </summary>
            private readonly long m_id;
            private readonly HeaderType m_type;

            /// <summary>
            /// Gets an ID
            /// </summary>
            /// <value>The identifier.</value>
            public long Id { get { return m_id; } }

            /// <summary>
            /// Gets an event wrapper type
            /// </summary>
            /// <value>The type.</value>
            public HeaderType Type { get { return m_type; } }

            /// <summary>
            /// Builds a key directly, for example a lookup key for id 42 of type OUTRIGHT, without
            /// needing a wrapper.
            /// </summary>
            internal EventWrapperId(long id, HeaderType type)
            {
                m_id = id;
                m_type = type;
            }

            internal EventWrapperId(EventWrapper entity)
            {
                if (entity == null)
                {
                    throw new ArgumentNullException("entity");
                }
                // Entity.Header cannot be null here, because the wrapper constructor rejects a
                // null header before it creates the key.
                m_id = entity.Header.Id;
                m_type = entity.EntityType;
            }

            /// <summary>
            /// Serves as a hash function for a particular type.
            /// </summary>
            /// <returns>
            /// A hash code for the current <see cref="T:System.Object"/>.
            /// </returns>
            public override int GetHashCode()
            {
                unchecked
                {
                    // Unchecked lets the multiplication wrap instead of throwing in a checked
                    // build. The type only changes the low bits, so ids 7 and 7 with EVENT and
                    // OUTRIGHT get different hashes.
                    return (m_id.GetHashCode() * 397) ^ (int)m_type;
                }
            }

            /// <summary>
            /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
            /// </summary>
            /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
            /// <returns>
            /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
            /// </returns>
            public override bool Equals(object obj)
            {
                // Reference equality gives a fast path; otherwise keys match when both the id and
                // the type are equal.
                if (this == obj)
                {
                    return true;
                }
                var id = obj as EventWrapperId;
                return (id != null && Id == id.Id && Type == id.Type);
            }

            /// <summary>
            /// Returns a string representation of the event wrapper id.
            /// </summary>
            /// <returns>Returns a string representation of the event wrapper id.</returns>
            public override string ToString()
            {
                // Produces text such as "OUTRIGHT_42" for id 42 of type OUTRIGHT.
                return string.Format("{0}_{1}", Enum.GetName(typeof(HeaderType), Type), Id);
            }
        }

        /// <summary>
        /// Defines an event wrapper header type
        /// </summary>
        public enum HeaderType
        {
            /// <summary>
            /// Defines an event header
            /// </summary>
            EVENT = 1,

            /// <summary>
            /// Defines an outright event header
            /// </summary>
            OUTRIGHT
        }
    }
}
