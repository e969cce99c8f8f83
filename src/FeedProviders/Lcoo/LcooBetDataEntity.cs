using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
	/// <summary>
    /// Represents LCOO bet data feed message
    /// </summary>
    /// <seealso cref="Renlavan.SDK.FeedProviders.Lcoo.LcooEntityBase" />
    [Serializable]
    public class LcooBetDataEntity : LcooEntityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LcooBetDataEntity"/> class
        /// </summary>
        public LcooBetDataEntity()
            : this(null)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="LcooBetDataEntity"/> class
        /// </summary>
        /// <param name="any_attr">a list of XML attributes not read during deserialization and handle as additional data</param>
        public LcooBetDataEntity(XmlAttribute[] any_attr)
            : base(any_attr)
        { }

        /// <summary>
        /// Gets a list of odds connected with outrights
        /// </summary>
        public List<OutrightEntity> OutrightEntities { get; internal set; }

        /// <summary>
        /// Gets a list of odds connected with matches
        /// </summary>
        public List<MatchEntity> MatchEntities { get; internal set; }

        /// <summary>
        /// Gets a list of odds connected with three balls
        /// </summary>
        public List<ThreeBallEntity> ThreeBallEntities { get; internal set; }

        /// <summary>
        /// Gets the event ID
        /// </summary>
        /// <value>The event ID</value>
        protected internal override long? EventId => null;

        /// <summary>
        /// Returns a <see cref="string" /> that represents the current <see cref="LcooBetDataEntity" />.
        /// </summary>
        /// <returns>A <see cref="string" /> that represents the current <see cref="LcooBetDataEntity" />.</returns>
        public override string ToString()
        {
            // The bet data message holds three lists of child entities, so its summary can be
            // large; any failure collapses to the fallback string rather than propagating.
            try
            {
                // The base summary is appended first without a type name so FeedType shows once.
                // EventId is always null for this message, because it wraps several events rather
                // than one.
                return new ToStringBuilder<LcooBetDataEntity>(this)
                    .Append(base.ToString())
                    // Object properties
                    .Append(m => m.AdditionalData)
                    .Append(m => m.EventId)
                    .Append(m => m.MatchEntities)
                    .Append(m => m.OutrightEntities)
                    .Append(m => m.Priority)
                    .Append(m => m.ThreeBallEntities)
                    .ToString();
            }
            catch (Exception)
            {
                // do not throw from ToString function implementation
                return "Error at ToString()";
            }
        }
    }
}
