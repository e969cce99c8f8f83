using System;
using System.Xml.Serialization;

// The enumerations of the LiveScout server messages. A member name is the wire text; the feed maps
// them by name (case-insensitive) onto its enums: statusName -> ScoutMatchStatus,
// weatherconditionsName -> WeatherConditions, the home/away members -> Team, matchCoveredfrom ->
// CoveredFromType.
namespace Renlavan.SDK.ProtocolProviders.LiveScout.Server
{
    /// <summary>The result of a login</summary>
    [Serializable]
    [XmlType]
    public enum loginResult
    {
        valid,
        invalid,
    }

    /// <summary>Whether a match message holds the full match or only what changed</summary>
    [Serializable]
    [XmlType]
    public enum matchFeedtype
    {
        full,
        delta,
    }

    /// <summary>Whether bets on the match are accepted</summary>
    [Serializable]
    [XmlType]
    public enum matchBetstatus
    {
        started,
        stopped,
    }

    /// <summary>The team that served first</summary>
    [Serializable]
    [XmlType]
    public enum matchFirstserve
    {
        home,
        away,
    }

    /// <summary>The team that served first in the tie-break</summary>
    [Serializable]
    [XmlType]
    public enum matchFirstservetiebreak
    {
        home,
        away,
    }

    /// <summary>The team that served first in the golden set</summary>
    [Serializable]
    [XmlType]
    public enum matchFirstservegoldenset
    {
        home,
        away,
    }

    /// <summary>The team that won the jump ball</summary>
    [Serializable]
    [XmlType]
    public enum matchWonjumpball
    {
        home,
        away,
    }

    /// <summary>Where the scout covers the match from</summary>
    [Serializable]
    [XmlType]
    public enum matchCoveredfrom
    {
        venue,
        tv,
    }

    /// <summary>The classification of a beach volleyball match</summary>
    [Serializable]
    [XmlType]
    public enum matchVbpclassification
    {
        men,
        women,
        mixed,
    }

    /// <summary>The team an event belongs to (none: the event belongs to no team)</summary>
    [Serializable]
    [XmlType]
    public enum eventSide
    {
        none,
        home,
        away,
    }

    /// <summary>The team serving at the event</summary>
    [Serializable]
    [XmlType]
    public enum eventServer
    {
        home,
        away,
    }

    /// <summary>The half of the inning (baseball)</summary>
    [Serializable]
    [XmlType]
    public enum eventInninghalf
    {
        top,
        bottom,
    }

    /// <summary>The match status; <c>status id</c> carries its number</summary>
    [Serializable]
    [XmlType]
    public enum statusName
    {
        unknown,
        not_started,
        started,
        first_half,
        halftime,
        second_half,
        awaiting_extra_time,
        first_extra,
        extra_time_halftime,
        second_extra,
        awaiting_penalties,
        penalties,
        first_period,
        second_period,
        third_period,
        fourth_period,
        first_quarter,
        second_quarter,
        third_quarter,
        fourth_quarter,
        first_set,
        second_set,
        third_set,
        fourth_set,
        fifth_set,
        golden_set,
        overtime,
        pause,
        interrupted,
        suspended,
        delayed,
        ended,
        ended_after_extra_time,
        ended_after_penalties,
        ended_after_overtime,
        walkover,
        retired,
        abandoned,
        postponed,
        cancelled,
    }

    /// <summary>The weather at the venue</summary>
    [Serializable]
    [XmlType]
    public enum weatherconditionsName
    {
        unknown,
        good,
        medium,
        bad,
        indoor,
        extreme,
    }
}
