/*
 * Enumerations for attribute values of incoming horse race messages: message status, reply type,
 * raceday and race state, bet state, odds kind, freetext and distance. XmlSerializer matches each
 * attribute value to a member name exactly, so an unknown or differently cased value makes
 * deserialization throw.
 */
using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vhc.Incoming
{
    // Member names are the wire values. The status, reply type, race, raceday, bet status and odds type
    // enums are converted by name (case-insensitive) onto OddsStatus, OddsReplyType, EventStatus,
    // EventBetStatus and EventOddsType; freetext and the distance enums are only turned into text.

    [Serializable]
    [XmlType(Namespace="http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum DalvemexLiveOddsStatus
    {
        /// <summary>
        /// The first member of each enum has the value 0, which a property without a Specified flag
        /// holds when its attribute is absent.
        /// </summary>
        alive,
        betstart,
        betstop,
        change,
        cancelbet,
        clearbet,
        meta,
        result,
        replystart,
        replyend,
        error,
        loginok,
        loginfailed,
    }

    [Serializable]
    [XmlType(Namespace="http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum DalvemexLiveOddsReplytype
    {
        current,
        error,
        meta,
    }

    [Serializable]
    [XmlType(Namespace="http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum RacedayStatus
    {
        not_started,
        running,
        ended,
    }

    [Serializable]
    [XmlType(Namespace="http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum RaceStatus
    {
        not_started,
        running,
        ended,
        /// <summary>
        /// cancelled is a race state only; RacedayStatus has no such member.
        /// </summary>
        cancelled,
    }

    [Serializable]
    [XmlType(Namespace="http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum RaceBetstatus
    {
        started,
        stopped,
    }

    [Serializable]
    [XmlType(Namespace="http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum OddsType
    {
        win,
        place,
        show,
        forecast,
        tricast,
    }

    [Serializable]
    [XmlType(Namespace="http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum OddsFreetext
    {
        win,
        place,
        show,
        forecast,
        tricast,
    }

    [Serializable]
    [XmlType(Namespace="http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum PropertyDistance
    {
        /// <summary>
        /// The @ lets the keywords short and long serve as member names, and the wire values stay
        /// short and long.
        /// </summary>
        @short,
        middle,
        @long,
    }

    [Serializable]
    [XmlType(Namespace="http://www.dalvemex.com/DalvemexLiveOdds")]
    public enum PropertyDistancename
    {
        sprint,
        middle,
        stayer,
        marathon,
    }
}
