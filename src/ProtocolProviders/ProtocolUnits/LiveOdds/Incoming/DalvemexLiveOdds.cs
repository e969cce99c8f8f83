using System;
using System.Xml.Serialization;
using Renlavan.SDK.Common.Interfaces;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.LiveOdds.Incoming
{
    /// <summary>
    /// A message of the LiveOdds server (root element of brliveodds.xsd)
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    [XmlRoot(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds", IsNullable = false)]
    public class DalvemexLiveOdds : IProtocolResponse
    {
        [XmlElement("Match")] public DalvemexLiveOddsMatch[] Match { get; set; }
        [XmlElement("Message")] public string[] Message { get; set; }

        [XmlAttribute] public DalvemexLiveOddsStatus status { get; set; }
        [XmlAttribute] public long timestamp { get; set; }
        [XmlAttribute] public string serverversion { get; set; }

        [XmlAttribute] public long time { get; set; }
        [XmlIgnore] public bool timeSpecified { get; set; }

        [XmlAttribute] public DalvemexLiveOddsReplytype replytype { get; set; }
        [XmlIgnore] public bool replytypeSpecified { get; set; }

        [XmlAttribute] public long replynr { get; set; }
        [XmlIgnore] public bool replynrSpecified { get; set; }

        [XmlAttribute] public DalvemexLiveOddsType type { get; set; }
        [XmlIgnore] public bool typeSpecified { get; set; }

        [XmlAttribute] public long virtualgameid { get; set; }
        [XmlIgnore] public bool virtualgameidSpecified { get; set; }

        [XmlAttribute] public long starttime { get; set; }
        [XmlIgnore] public bool starttimeSpecified { get; set; }

        [XmlAttribute] public long endtime { get; set; }
        [XmlIgnore] public bool endtimeSpecified { get; set; }

        /// <summary>
        /// Gets the message type (the status)
        /// </summary>
        public string GetMessageType()
        {
            return status.ToString();
        }
    }

    /// <summary>
    /// Message status; maps by name onto OddsStatus. betstop is the zero member because
    /// LiveOddsEntityFactory.BuildFakeBetStop builds a bet stop without setting the status.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum DalvemexLiveOddsStatus
    {
        betstop,
        alive,
        betstart,
        change,
        irrelevantchange,
        cancelbet,
        undocancelbet,
        clearbet,
        rollback,
        score,
        cards,
        meta,
        replystart,
        replyend,
        error,
        loginok,
        loginfailed,
        translation
    }

    /// <summary>
    /// The request type a reply answers; maps by name onto OddsReplyType
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum DalvemexLiveOddsReplytype
    {
        current,
        error,
        meta,
        scoreandcardsummary
    }

    /// <summary>
    /// The kind of server; maps by name onto OddsServerType
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum DalvemexLiveOddsType
    {
        live,
        test
    }
}
