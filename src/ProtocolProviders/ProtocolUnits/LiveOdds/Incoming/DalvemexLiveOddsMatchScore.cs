/*
 * One goal entry of a score summary: who scored, when, what kind of score it was, and the home and
 * away totals after it. Optional attributes pair with ...Specified flags, so a missing scorer or
 * player id can be detected.
 */
using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.LiveOdds.Incoming
{
    /// <summary>
    /// One entry of a score summary
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class DalvemexLiveOddsMatchScore
    {
        [XmlAttribute] public long id { get; set; }
        [XmlIgnore] public bool idSpecified { get; set; }

        [XmlAttribute] public string player { get; set; }

        [XmlAttribute] public long playerid { get; set; }
        [XmlIgnore] public bool playeridSpecified { get; set; }

        /// <summary>
        /// Check scoringteamSpecified first, because an absent attribute leaves home, the zero
        /// member.
        /// </summary>
        [XmlAttribute] public DalvemexLiveOddsMatchScoreScoringteam scoringteam { get; set; }
        [XmlIgnore] public bool scoringteamSpecified { get; set; }

        [XmlAttribute] public bool canceled { get; set; }
        [XmlAttribute] public int time { get; set; }
        [XmlAttribute] public DalvemexLiveOddsMatchScoreType type { get; set; }
        /// <summary>
        /// Scores are doubles read with XML number rules, and a missing attribute reads as 0.
        /// </summary>
        [XmlAttribute] public double home { get; set; }
        [XmlAttribute] public double away { get; set; }
    }

    /// <summary>
    /// The team that scored
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum DalvemexLiveOddsMatchScoreScoringteam
    {
        home,
        away
    }

    /// <summary>
    /// Kind of score; maps by name onto OddsScoreType
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum DalvemexLiveOddsMatchScoreType
    {
        /// <summary>
        /// Wire text must match these names exactly, or deserialization throws.
        /// </summary>
        goal,
        owngoal,
        penalty
    }
}
