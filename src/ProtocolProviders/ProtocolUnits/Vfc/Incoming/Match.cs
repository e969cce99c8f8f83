using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vfc.Incoming
{
    /// <summary>
    /// A match with its state, odds and meta data
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class Match
    {
        [XmlElement("Odds")] public Odds[] Odds { get; set; }
        public MatchInfo MatchInfo { get; set; }
        public MatchTranslation Translation { get; set; }

        [XmlAttribute] public int matchid { get; set; }
        [XmlAttribute] public int active { get; set; }
        [XmlAttribute] public MatchStatus status { get; set; }
        [XmlAttribute] public string score { get; set; }
        [XmlAttribute] public string clearedscore { get; set; }

        [XmlAttribute] public long msgnr { get; set; }
        [XmlIgnore] public bool msgnrSpecified { get; set; }

        [XmlAttribute] public MatchBetstatus betstatus { get; set; }
        [XmlIgnore] public bool betstatusSpecified { get; set; }
    }

    /// <summary>
    /// Match status; maps by name onto EventStatus
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum MatchStatus
    {
        not_started,
        live,
        paused,
        ended
    }

    /// <summary>
    /// Bet status of a match; maps by name onto EventBetStatus
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum MatchBetstatus
    {
        started,
        stopped
    }

    /// <summary>
    /// Meta data of a match
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class MatchInfo
    {
        public T_Team HomeTeam { get; set; }
        public T_Team AwayTeam { get; set; }
        public T_IdName Sport { get; set; }
        public T_IdName Category { get; set; }
        public T_IdName Tournament { get; set; }
        public T_IdName Season { get; set; }

        /// <summary>Start of the match, epoch timestamp</summary>
        public long DateOfMatch { get; set; }
    }

    /// <summary>
    /// Translated names of the meta data of a match
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class MatchTranslation
    {
        public T_Translation Sport { get; set; }
        public T_Translation Category { get; set; }
        public T_Translation Tournament { get; set; }
        public T_Translation HomeTeam { get; set; }
        public T_Translation AwayTeam { get; set; }
    }
}
