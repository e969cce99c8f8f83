using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using Renlavan.SDK.Common;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
	/// <summary>
    /// Represents a base entity for all LCOO feed messages (bet_data, match_odds_changed, ...)
    /// </summary>
    /// <seealso cref="Renlavan.SDK.Common.EntityBase" />
    [KnownType(typeof(LcooBetDataEntity))]
    [KnownType(typeof(OutrightEntity))]
    [KnownType(typeof(MatchEntity))]
    [KnownType(typeof(ThreeBallEntity))]
    [Serializable]
    public abstract class LcooEntityBase : EntityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LcooEntityBase"/> class
        /// </summary>
        /// <param name="any_attr">a list of XML attributes not read during deserialization and handle as additional data</param>
        protected LcooEntityBase(XmlAttribute[] any_attr)
            : base(any_attr)
        { }

        /// <summary>
        /// Gets the priority of the message
        /// </summary>
        protected internal override Priority Priority => Priority.LOW;

        /// <summary>
        /// Gets or sets the feed type that generated this odds change
        /// </summary>
        public FeedType? FeedType { get; internal set; }

        /// <summary>
        /// Returns a <see cref="string" /> that represents the current <see cref="LcooEntityBase" />.
        /// </summary>
        /// <returns>A <see cref="string" /> that represents the current <see cref="LcooEntityBase" />.</returns>
        public override string ToString()
        {
            // This class is abstract, so the builder renders only the shared FeedType, and derived
            // summaries append this text to their own.
            try
            {
                // ToStringWithoutTypeName is used so the base part can be embedded inside a
                // derived summary without repeating a type header.
                return new ToStringBuilder<LcooEntityBase>(this)
                    .Append(m => m.FeedType)
                    .ToStringWithoutTypeName();
            }
            catch (Exception)
            {
                // do not throw from ToString function implementation
                return "Error at ToString()";
            }
        }
    }
}
