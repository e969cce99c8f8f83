using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vfc.Incoming
{
    /// <summary>
    /// An outright with its state, odds and meta data
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class Outright
    {
        [XmlElement("Odds")] public Odds[] Odds { get; set; }
        public OutrightInfo OutrightInfo { get; set; }
        public OutrightTranslation Translation { get; set; }

        [XmlAttribute] public int id { get; set; }
        [XmlAttribute] public int active { get; set; }

        [XmlAttribute] public long msgnr { get; set; }
        [XmlIgnore] public bool msgnrSpecified { get; set; }

        [XmlAttribute] public OutrightBetstatus betstatus { get; set; }
        [XmlIgnore] public bool betstatusSpecified { get; set; }

        [XmlAttribute] public OutrightStatus status { get; set; }
        [XmlIgnore] public bool statusSpecified { get; set; }
    }

    /// <summary>
    /// Outright status; maps by name onto EventStatus
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum OutrightStatus
    {
        not_started,
        live,
        ended
    }

    /// <summary>
    /// Bet status of an outright; maps by name onto EventBetStatus
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum OutrightBetstatus
    {
        started,
        stopped
    }

    /// <summary>
    /// Meta data of an outright
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class OutrightInfo
    {
        public T_IdName Sport { get; set; }
        public T_IdName Category { get; set; }
        public T_IdName Tournament { get; set; }
        public T_IdName UniqueTournament { get; set; }
        public T_IdName Season { get; set; }
        public string EventName { get; set; }

        /// <summary>End of the outright, epoch timestamp</summary>
        public long EventEndDate { get; set; }
    }

    /// <summary>
    /// Translated names of the meta data of an outright
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class OutrightTranslation
    {
        public T_Translation Sport { get; set; }
        public T_Translation Category { get; set; }
        public T_Translation Tournament { get; set; }
        public T_Translation UniqueTournament { get; set; }
    }
}
