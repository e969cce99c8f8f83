/*
 * Target for XmlSerializer of one outcome element in a race odds message: attributes fill the
 * typed properties, and the element text, which is the odds value, fills Value.
 */
using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vdr.Incoming
{
    /// <summary>
    /// One outcome of an <see cref="Odds"/>; the odds value is the element text
    /// </summary>
    [Serializable]
    [XmlType(Namespace="http://www.dalvemex.com/DalvemexLiveOdds")]
    public class OddsField
    {
        [XmlAttribute]
        public string type { get; set; }

        /// <summary>
        /// XmlSerializer sets outcomeSpecified only when the attribute is present; otherwise
        /// outcome reads 0, the same as a real outcome 0.
        /// </summary>
        [XmlAttribute]
        public sbyte outcome { get; set; }

        [XmlIgnore]
        public bool outcomeSpecified { get; set; }

        [XmlAttribute]
        public sbyte active { get; set; }

        [XmlAttribute]
        public double voidfactor { get; set; }

        [XmlIgnore]
        public bool voidfactorSpecified { get; set; }

        [XmlAttribute]
        public int typeid { get; set; }

        [XmlIgnore]
        public bool typeidSpecified { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
