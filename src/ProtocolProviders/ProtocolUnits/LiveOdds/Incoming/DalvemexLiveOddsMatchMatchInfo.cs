using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.LiveOdds.Incoming
{
    /// <summary>
    /// Meta data of a match (one per match in a meta message)
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class DalvemexLiveOddsMatchMatchInfo
    {
        public DalvemexLiveOddsMatchMatchInfoUniqueIdName HomeTeam { get; set; }
        public DalvemexLiveOddsMatchMatchInfoUniqueIdName AwayTeam { get; set; }

        [XmlArrayItem("Competitor")] public DalvemexLiveOddsMatchMatchInfoUniqueIdName[] HomeCompetitors { get; set; }
        [XmlArrayItem("Competitor")] public DalvemexLiveOddsMatchMatchInfoUniqueIdName[] AwayCompetitors { get; set; }

        public DalvemexLiveOddsMatchMatchInfoIdName Sport { get; set; }
        public DalvemexLiveOddsMatchMatchInfoIdName Category { get; set; }
        public DalvemexLiveOddsMatchMatchInfoIdName Tournament { get; set; }
        public DalvemexLiveOddsMatchMatchInfoUniqueIdName Round { get; set; }

        /// <summary>Start of the match, epoch timestamp</summary>
        public long DateOfMatch { get; set; }

        public DalvemexLiveOddsMatchMatchInfoExtraInfo ExtraInfo { get; set; }
        public DalvemexLiveOddsMatchMatchInfoTvChannels TvChannels { get; set; }
        public DalvemexLiveOddsMatchMatchInfoStreaming Streaming { get; set; }
        public DalvemexLiveOddsMatchMatchInfoCoverageInfo CoverageInfo { get; set; }
        public DalvemexLiveOddsMatchMatchInfoBetPal BetPal { get; set; }
    }

    /// <summary>
    /// An id with a name as element text
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class DalvemexLiveOddsMatchMatchInfoIdName
    {
        [XmlAttribute] public long id { get; set; }
        [XmlText] public string Value { get; set; }
    }

    /// <summary>
    /// An id and optional unique id with a name as element text (teams, competitors, round)
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class DalvemexLiveOddsMatchMatchInfoUniqueIdName
    {
        [XmlAttribute] public long id { get; set; }

        [XmlAttribute] public long uniqueid { get; set; }
        [XmlIgnore] public bool uniqueidSpecified { get; set; }

        [XmlText] public string Value { get; set; }
    }

    /// <summary>
    /// Extra information items of a match
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class DalvemexLiveOddsMatchMatchInfoExtraInfo
    {
        [XmlElement("Info")] public DalvemexLiveOddsMatchMatchInfoExtraInfoInfo[] Items { get; set; }
    }

    /// <summary>
    /// One extra information item: its type and its value as element text
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class DalvemexLiveOddsMatchMatchInfoExtraInfoInfo
    {
        [XmlAttribute] public string type { get; set; }
        [XmlText] public string Value { get; set; }
    }

    /// <summary>
    /// TV channels showing the match
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class DalvemexLiveOddsMatchMatchInfoTvChannels
    {
        [XmlElement("TvChannel")] public string[] Items { get; set; }
    }

    /// <summary>
    /// Streaming channels of the match
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class DalvemexLiveOddsMatchMatchInfoStreaming
    {
        [XmlElement("Channel")] public DalvemexLiveOddsMatchMatchInfoIdName[] Items { get; set; }
    }

    /// <summary>
    /// Coverage of the match
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class DalvemexLiveOddsMatchMatchInfoCoverageInfo
    {
        [XmlElement("Type")] public DalvemexLiveOddsMatchMatchInfoIdName[] Type { get; set; }

        [XmlAttribute] public DalvemexLiveOddsMatchMatchInfoCoverageInfoCoveredFrom CoveredFrom { get; set; }
        [XmlIgnore] public bool CoveredFromSpecified { get; set; }
    }

    /// <summary>
    /// Where the match is covered from; maps by name onto CoveredFromType
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum DalvemexLiveOddsMatchMatchInfoCoverageInfoCoveredFrom
    {
        venue,
        tv
    }

    /// <summary>
    /// BetPal data of the match
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class DalvemexLiveOddsMatchMatchInfoBetPal
    {
        [XmlElement("Type")] public DalvemexLiveOddsMatchMatchInfoIdName Item { get; set; }
    }
}
