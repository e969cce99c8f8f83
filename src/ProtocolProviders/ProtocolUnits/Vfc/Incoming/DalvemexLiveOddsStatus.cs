using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vfc.Incoming
{
    /// <summary>
    /// Message status; maps by name onto OddsStatus
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum DalvemexLiveOddsStatus
    {
        alive,
        betstart,
        betstop,
        change,
        cancelbet,
        clearbet,
        meta,
        replystart,
        replyend,
        error,
        loginok,
        loginfailed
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
        meta
    }
}
