using System;
using System.Xml;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Outrights
{
    /// <summary>
    /// Betting on an outright must stop
    /// </summary>
    [Serializable]
    public class OutrightBetStop : SingleOutrightEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OutrightBetStop"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        public OutrightBetStop(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }

        /// <summary>
        /// Gets a value indicating whether the SDK made this bet stop itself (e.g. on a disconnect) rather than receiving it
        /// </summary>
        public bool IsArtifical { get; internal set; }
    }
}
