/*
 * Holds one bet offer of a race as XmlSerializer reads it: each OddsField child becomes an array
 * item with no wrapper element, and every other value is an attribute of Odds.
 */
using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vdr.Incoming
{
    /// <summary>
    /// A bet offer of a race with its outcomes (<see cref="OddsField"/>)
    /// </summary>
    [Serializable]
    [XmlType(Namespace="http://www.dalvemex.com/DalvemexLiveOdds")]
    public class Odds
    {
        [XmlElement("OddsField")]
        public OddsField[] OddsField { get; set; }

        /// <summary>
        /// typeid, specialoddsvalue, combination and active are sbyte, so a value outside -128 to
        /// 127 makes reading fail.
        /// </summary>
        [XmlAttribute]
        public sbyte typeid { get; set; }

        [XmlAttribute]
        public OddsType type { get; set; }

        [XmlAttribute]
        public short subtype { get; set; }

        [XmlAttribute]
        public sbyte specialoddsvalue { get; set; }

        [XmlAttribute]
        public int id { get; set; }

        [XmlAttribute]
        public OddsFreetext freetext { get; set; }

        [XmlAttribute]
        public sbyte combination { get; set; }

        [XmlAttribute]
        public bool changed { get; set; }

        /// <summary>
        /// changed is the only value with a Specified flag. Other missing attributes read as 0, or
        /// as win for the two enums.
        /// </summary>
        [XmlIgnore]
        public bool changedSpecified { get; set; }

        [XmlAttribute]
        public sbyte active { get; set; }
    }
}
