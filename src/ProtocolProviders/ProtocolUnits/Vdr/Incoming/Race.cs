/*
 * Target for XmlSerializer of a race element: repeated odds elements, the wrapped result,
 * properties and competitors lists, and the race's attributes.
 */
using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vdr.Incoming
{
    /// <summary>
    /// A race with its odds, result, properties and competitors; each result/competitor entry is a
    /// <c>&lt;Competitor&gt;</c> holding <c>&lt;Property/&gt;</c> elements
    /// </summary>
    [Serializable]
    [XmlType(Namespace="http://www.dalvemex.com/DalvemexLiveOdds")]
    public class Race
    {
        [XmlElement("Odds")]
        public Odds[] Odds { get; set; }

        /// <summary>
        /// Jagged array: the Result wrapper holds Competitor elements at the first level, and each
        /// of these holds Property elements at NestingLevel 1, so Result[0] is the first
        /// competitor's properties.
        /// </summary>
        [XmlArrayItem("Competitor", IsNullable=false)]
        [XmlArrayItem("Property", IsNullable=false, NestingLevel=1)]
        public Property[][] Result { get; set; }

        [XmlArrayItem("Property", IsNullable=false)]
        public Property[] Properties { get; set; }

        [XmlArrayItem("Competitor", IsNullable=false)]
        [XmlArrayItem("Property", IsNullable=false, NestingLevel=1)]
        public Property[][] Competitors { get; set; }

        /// <summary>
        /// There is no Specified flag, so an absent status reads as not_started, the enum's first
        /// member, and status is always written.
        /// </summary>
        [XmlAttribute]
        public RaceStatus status { get; set; }

        [XmlAttribute]
        public int parentid { get; set; }

        [XmlAttribute]
        public int msgnr { get; set; }

        [XmlIgnore]
        public bool msgnrSpecified { get; set; }

        /// <summary>
        /// An absent id reads as 0, and nothing marks it as missing.
        /// </summary>
        [XmlAttribute]
        public int id { get; set; }

        [XmlAttribute]
        public RaceBetstatus betstatus { get; set; }

        [XmlIgnore]
        public bool betstatusSpecified { get; set; }

        [XmlAttribute]
        public int active { get; set; }
    }
}
