using System;
using System.Xml.Serialization;
using Renlavan.SDK.Common.Interfaces;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.LiveOdds.Outgoing
{
    /// <summary>
    /// A request to the LiveOdds server (root element of bookmakerstatus.xsd, no namespace)
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class BookmakerStatus : IProtocolRequest
    {
        [XmlElement("Match")] public BookmakerStatusMatch[] Items { get; set; }

        [XmlAttribute] public BookmakerStatusType type { get; set; }
        [XmlAttribute] public long bookmakerid { get; set; }
        [XmlAttribute] public string key { get; set; }
        [XmlAttribute] public string clientversion { get; set; }

        [XmlAttribute] public long requestnr { get; set; }
        [XmlIgnore] public bool requestnrSpecified { get; set; }

        [XmlAttribute] public long timestamp { get; set; }
        [XmlIgnore] public bool timestampSpecified { get; set; }

        [XmlAttribute] public long metafrom { get; set; }
        [XmlIgnore] public bool metafromSpecified { get; set; }

        [XmlAttribute] public long metato { get; set; }
        [XmlIgnore] public bool metatoSpecified { get; set; }

        [XmlAttribute] public string languages { get; set; }

        [XmlAttribute] public bool includeavailable { get; set; }
        [XmlIgnore] public bool includeavailableSpecified { get; set; }

        [XmlAttribute] public long msgfrom { get; set; }
        [XmlIgnore] public bool msgfromSpecified { get; set; }

        [XmlAttribute] public long msgto { get; set; }
        [XmlIgnore] public bool msgtoSpecified { get; set; }

        /// <summary>
        /// Gets the message type (the request type)
        /// </summary>
        public string GetMessageType()
        {
            return type.ToString();
        }
    }

    /// <summary>
    /// Request type
    /// </summary>
    [Serializable]
    [XmlType]
    public enum BookmakerStatusType
    {
        login,
        meta,
        error,
        current,
        scoreandcardsummary,
        register,
        unregister,
        bookmatch
    }

    /// <summary>
    /// A match named in a request; with Odds items it names bet types of that match
    /// </summary>
    [Serializable]
    [XmlType]
    public class BookmakerStatusMatch
    {
        [XmlElement("Odds")] public BookmakerStatusMatchOdds[] Items { get; set; }

        [XmlAttribute] public long matchid { get; set; }
        [XmlAttribute] public int active { get; set; }
    }

    /// <summary>
    /// A bet type named in a register or unregister request
    /// </summary>
    [Serializable]
    [XmlType]
    public class BookmakerStatusMatchOdds
    {
        [XmlAttribute] public int active { get; set; }
        [XmlAttribute] public BookmakerStatusMatchOddsType type { get; set; }
        [XmlAttribute] public int typeid { get; set; }

        [XmlAttribute] public int subtype { get; set; }
        [XmlIgnore] public bool subtypeSpecified { get; set; }
    }

    /// <summary>
    /// Bet type; converted by name from EventOddsType
    /// </summary>
    [Serializable]
    [XmlType]
    public enum BookmakerStatusMatchOddsType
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
