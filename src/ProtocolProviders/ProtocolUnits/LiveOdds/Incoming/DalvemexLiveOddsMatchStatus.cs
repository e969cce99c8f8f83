using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.LiveOdds.Incoming
{
    /// <summary>
    /// Match status; maps by name onto EventStatus
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum DalvemexLiveOddsMatchStatus
    {
        not_started,
        live,
        paused,
        interrupted,
        ended,
        cancelled
    }

    /// <summary>
    /// Bet status of a match; maps by name onto EventBetStatus
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum DalvemexLiveOddsMatchBetstatus
    {
        started,
        stopped
    }

    /// <summary>
    /// Early bet status of a match; maps by name onto OddsMatchEarlyBetStatus
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum DalvemexLiveOddsMatchEarlybetstatus
    {
        started,
        stopped
    }
}
