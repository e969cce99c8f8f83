using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vfc.Incoming
{
    /// <summary>
    /// One bet type of a match or outright with its outcomes
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class Odds
    {
        [XmlElement("OddsField")] public OddsField[] OddsField { get; set; }

        [XmlAttribute] public long id { get; set; }
        [XmlAttribute] public int active { get; set; }
        [XmlAttribute] public OddsType type { get; set; }
        [XmlAttribute] public int typeid { get; set; }
        [XmlAttribute] public int subtype { get; set; }
        [XmlAttribute] public string specialoddsvalue { get; set; }
        [XmlAttribute] public string freetext { get; set; }

        [XmlAttribute] public bool changed { get; set; }
        [XmlIgnore] public bool changedSpecified { get; set; }
    }

    /// <summary>
    /// One outcome of a bet type; the odds value is the element text
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class OddsField
    {
        [XmlAttribute] public string type { get; set; }
        [XmlAttribute] public int active { get; set; }

        [XmlAttribute] public int typeid { get; set; }
        [XmlIgnore] public bool typeidSpecified { get; set; }

        [XmlAttribute] public int outcome { get; set; }
        [XmlIgnore] public bool outcomeSpecified { get; set; }

        [XmlAttribute] public double voidfactor { get; set; }
        [XmlIgnore] public bool voidfactorSpecified { get; set; }

        [XmlText] public string Value { get; set; }
    }

    /// <summary>
    /// Bet type; maps by name onto EventOddsType and gives the odds name
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum OddsType
    {
        threeway,
        doublechance,
        total,
        correctscore,
        outright
    }
}
