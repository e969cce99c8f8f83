/*
 * XML shapes of one bet type in a LiveOdds match. A DalvemexLiveOddsMatchOdds carries the bet
 * type's attributes and its OddsField outcomes, and each outcome holds its odds as raw element
 * text. XmlSerializer fills both classes. Each optional attribute has an ...Specified flag, which
 * the serializer sets to true when the attribute is present and checks before writing it. This
 * lets a missing attribute be told apart from a real 0 or false.
 */
using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.LiveOdds.Incoming
{
    /// <summary>
    /// One bet type of a match with its outcomes
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class DalvemexLiveOddsMatchOdds
    {
        [XmlElement("OddsField")] public DalvemexLiveOddsMatchOddsOddsField[] Items { get; set; }

        /// <summary>
        /// id has no Specified flag, so an element without the attribute reads as 0, the same as an
        /// explicit 0.
        /// </summary>
        [XmlAttribute] public long id { get; set; }
        /// <summary>
        /// A type value that is not exactly one of DalvemexLiveOddsMatchOddsType's member names
        /// makes deserialization of the whole message throw.
        /// </summary>
        [XmlAttribute] public DalvemexLiveOddsMatchOddsType type { get; set; }
        [XmlAttribute] public int typeid { get; set; }
        /// <summary>
        /// active is an int, not a bool, and a missing attribute reads as 0.
        /// </summary>
        [XmlAttribute] public int active { get; set; }
        [XmlAttribute] public string specialoddsvalue { get; set; }
        [XmlAttribute] public string freetext { get; set; }
        [XmlAttribute] public string ftr { get; set; }

        [XmlAttribute] public int subtype { get; set; }
        [XmlIgnore] public bool subtypeSpecified { get; set; }

        /// <summary>
        /// Read changed only when changedSpecified is true, because a false here may mean the
        /// attribute was absent.
        /// </summary>
        [XmlAttribute] public bool changed { get; set; }
        [XmlIgnore] public bool changedSpecified { get; set; }

        [XmlAttribute] public int combination { get; set; }
        [XmlIgnore] public bool combinationSpecified { get; set; }

        [XmlAttribute] public bool mostbalanced { get; set; }
        [XmlIgnore] public bool mostbalancedSpecified { get; set; }
    }

    /// <summary>
    /// One outcome of a bet type; the odds value is the element text
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class DalvemexLiveOddsMatchOddsOddsField
    {
        [XmlAttribute] public string type { get; set; }
        [XmlAttribute] public int active { get; set; }

        [XmlAttribute] public int typeid { get; set; }
        [XmlIgnore] public bool typeidSpecified { get; set; }

        [XmlAttribute] public int outcome { get; set; }
        [XmlIgnore] public bool outcomeSpecified { get; set; }

        /// <summary>
        /// The serializer parses voidfactor and probability with XML number rules, so it expects a
        /// decimal point whatever the machine's culture.
        /// </summary>
        [XmlAttribute] public double voidfactor { get; set; }
        [XmlIgnore] public bool voidfactorSpecified { get; set; }

        [XmlAttribute] public long playerid { get; set; }
        [XmlIgnore] public bool playeridSpecified { get; set; }

        [XmlAttribute] public double probability { get; set; }
        [XmlIgnore] public bool probabilitySpecified { get; set; }

        /// <summary>
        /// The odds stay the element's raw string, and any number conversion is left to whoever
        /// reads this class.
        /// </summary>
        [XmlText] public string Value { get; set; }
    }

    /// <summary>
    /// Bet type; maps by name onto EventOddsType (whose value is the wire typeid)
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum DalvemexLiveOddsMatchOddsType
    {
        threeway,
        twoway,
        doublechance,
        handicap,
        total,
        correctscore,
        nextgoal
    }
}
