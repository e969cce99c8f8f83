using System;
using System.Collections.Generic;
using System.Xml;
using Renlavan.SDK.FeedProviders.LiveOdds.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.RaceLiveOdds.Common
{
    /// <summary>
    /// The result of a race
    /// </summary>
    [Serializable]
    public class RaceResult : SingleHeaderEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RaceResult"/> class
        /// </summary>
        public RaceResult()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RaceResult"/> class
        /// </summary>
        /// <param name="any_attr">XML attributes not read during deserialization</param>
        public RaceResult(XmlAttribute[] any_attr)
            : base(any_attr)
        {
        }

        /// <summary>
        /// Gets the competitors in the order of the result, each with its position and time; null if
        /// the race carries no result
        /// </summary>
        public List<RaceCompetitor> Results { get; internal set; }
    }
}
