/*
 * Translation message shapes. Each named part of a match, such as a team, the sport or the round,
 * carries its id and a list of names, one per Name element. Each name has its language code in
 * lang and the name itself as text. A part absent from the message stays null.
 */
using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.LiveOdds.Incoming
{
    /// <summary>
    /// Translated names of the meta data of a match
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class DalvemexLiveOddsMatchTranslation
    {
        public DalvemexLiveOddsMatchTranslationItem HomeTeam { get; set; }
        public DalvemexLiveOddsMatchTranslationItem AwayTeam { get; set; }
        public DalvemexLiveOddsMatchTranslationItem Sport { get; set; }
        public DalvemexLiveOddsMatchTranslationItem Category { get; set; }
        public DalvemexLiveOddsMatchTranslationItem Tournament { get; set; }
        public DalvemexLiveOddsMatchTranslationItem Round { get; set; }
    }

    /// <summary>
    /// The translations of one named item
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class DalvemexLiveOddsMatchTranslationItem
    {
        [XmlElement("Name")] public DalvemexLiveOddsMatchTranslationItemName[] Name { get; set; }

        /// <summary>
        /// id has no Specified flag, so a missing id reads as 0.
        /// </summary>
        [XmlAttribute] public long id { get; set; }
    }

    /// <summary>
    /// A name in one language
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class DalvemexLiveOddsMatchTranslationItemName
    {
        /// <summary>
        /// Nothing here makes lang unique, so two names may share a language or have none.
        /// </summary>
        [XmlAttribute] public string lang { get; set; }
        [XmlText] public string Value { get; set; }
    }
}
