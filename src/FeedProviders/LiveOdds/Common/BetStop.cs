using System;
using System.Xml;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Betting on an event must stop
    /// </summary>
    [Serializable]
    public class BetStop : SingleHeaderEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BetStop"/> class
        /// </summary>
        public BetStop()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BetStop"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        public BetStop(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }

        /// <summary>
        /// Gets a value indicating whether the SDK made this bet stop itself (e.g. on a disconnect) rather than receiving it
        /// </summary>
        public bool IsArtificial { get; internal set; }
    }
}
