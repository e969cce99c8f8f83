/*
 * Target for XmlSerializer of a raceday element, its properties list and its attributes.
 */
using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vdr.Incoming
{
    /// <summary>
    /// A raceday: <c>&lt;Raceday id parentid status active [msgnr]&gt;&lt;Properties&gt;&lt;Property/&gt;*&lt;/Properties&gt;&lt;/Raceday&gt;</c>
    /// </summary>
    [Serializable]
    [XmlType(Namespace="http://www.dalvemex.com/DalvemexLiveOdds")]
    public class Raceday
    {
        [XmlArrayItem("Property", IsNullable=false)]
        public Property[] Properties { get; set; }

        [XmlAttribute]
        public RacedayStatus status { get; set; }

        [XmlAttribute]
        public int parentid { get; set; }

        /// <summary>
        /// msgnr is written only when msgnrSpecified is true; when the attribute is absent, it
        /// reads as 0 with the flag false.
        /// </summary>
        [XmlAttribute]
        public int msgnr { get; set; }

        [XmlIgnore]
        public bool msgnrSpecified { get; set; }

        [XmlAttribute]
        public int id { get; set; }

        /// <summary>
        /// active is an sbyte here while Race.active is an int, so values outside -128 to 127 fail
        /// deserialization.
        /// </summary>
        [XmlAttribute]
        public sbyte active { get; set; }
    }
}
