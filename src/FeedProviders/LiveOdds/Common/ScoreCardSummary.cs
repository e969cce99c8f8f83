using System;
using System.Collections.Generic;
using System.Xml;
using Renlavan.SDK.FeedProviders.LiveOdds.LiveOdds;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Score and card summary of an event
    /// </summary>
    [Serializable]
    public class ScoreCardSummary : SingleHeaderEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScoreCardSummary"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        public ScoreCardSummary(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }

        /// <summary>
        /// Gets the score entries, sorted by time
        /// </summary>
        public List<ScoreEntry> ScoresByTime { get; internal set; }

        /// <summary>
        /// Gets the card entries, sorted by time
        /// </summary>
        public List<CardEntry> CardsByTime { get; internal set; }
    }
}
