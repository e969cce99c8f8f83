using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.LiveOdds.Incoming
{
    /// <summary>
    /// One entry of a card summary
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class DalvemexLiveOddsMatchCard
    {
        [XmlAttribute] public long id { get; set; }
        [XmlIgnore] public bool idSpecified { get; set; }

        [XmlAttribute] public string player { get; set; }

        [XmlAttribute] public long playerid { get; set; }
        [XmlIgnore] public bool playeridSpecified { get; set; }

        [XmlAttribute] public DalvemexLiveOddsMatchCardTeam team { get; set; }
        [XmlAttribute] public bool canceled { get; set; }
        [XmlAttribute] public int time { get; set; }
        [XmlAttribute] public DalvemexLiveOddsMatchCardType type { get; set; }
    }

    /// <summary>
    /// The team that got the card
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum DalvemexLiveOddsMatchCardTeam
    {
        home,
        away
    }

    /// <summary>
    /// Kind of card; maps by name onto Card
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum DalvemexLiveOddsMatchCardType
    {
        yellow,
        red,
        yellowred
    }
}
