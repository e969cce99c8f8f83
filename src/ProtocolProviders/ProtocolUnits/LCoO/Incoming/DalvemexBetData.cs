using System;
using System.Xml.Serialization;

// The root of an Lcoo message and its tree: sports, categories, tournaments with their matches and
// three-ball events, and the outrights of a category. Ids and single values are attributes; names are
// Texts of Text elements whose content is the name (<Text Language="BET">Soccer</Text>).
namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming
{
    /// <summary>
    /// An Lcoo message: the sports with their events, when and how it was made
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot("DalvemexBetData", Namespace = "", IsNullable = false)]
    public class DalvemexBetData
    {
        public Timestamp Timestamp { get; set; }

        public Sports Sports { get; set; }

        [XmlAttribute]
        public string feedtype { get; set; }
    }

    /// <summary>
    /// When a message was made, and the time zone of that time
    /// </summary>
    [Serializable]
    [XmlType]
    public class Timestamp
    {
        [XmlAttribute]
        public string CreatedTime { get; set; }

        [XmlAttribute]
        public string TimeZone { get; set; }
    }

    /// <summary>
    /// The sports of a message
    /// </summary>
    [Serializable]
    [XmlType]
    public class Sports
    {
        [XmlElement("Sport")]
        public Sport[] Sport { get; set; }
    }

    /// <summary>
    /// A sport with its names and categories
    /// </summary>
    [Serializable]
    [XmlType]
    public class Sport
    {
        public Texts Texts { get; set; }

        [XmlElement("Category")]
        public Category[] Category { get; set; }

        [XmlAttribute]
        public int DalvemexSportID { get; set; }
    }

    /// <summary>
    /// A category (country) with its names, outrights and tournaments
    /// </summary>
    [Serializable]
    [XmlType]
    public class Category
    {
        public Texts Texts { get; set; }

        [XmlElement("Outright")]
        public Outright[] Outright { get; set; }

        [XmlElement("Tournament")]
        public Tournament[] Tournament { get; set; }

        [XmlAttribute]
        public int DalvemexCategoryID { get; set; }

        [XmlAttribute]
        public long IsoID { get; set; }

        [XmlAttribute]
        public string IsoName { get; set; }
    }

    /// <summary>
    /// A tournament with its names and events (<see cref="Match"/> or <see cref="ThreeBall"/>)
    /// </summary>
    [Serializable]
    [XmlType]
    public class Tournament
    {
        public Texts Texts { get; set; }

        public SuperTournament SuperTournament { get; set; }

        [XmlElement("Match", typeof(Match))]
        [XmlElement("ThreeBall", typeof(ThreeBall))]
        public object[] Items { get; set; }

        [XmlAttribute]
        public int DalvemexTournamentID { get; set; }
    }

    /// <summary>
    /// The tournament a tournament belongs to
    /// </summary>
    [Serializable]
    [XmlType]
    public class SuperTournament
    {
        [XmlAttribute]
        public int SuperID { get; set; }

        [XmlAttribute]
        public string Name { get; set; }
    }

    /// <summary>
    /// A golf three-ball event: three players, their odds and result
    /// </summary>
    [Serializable]
    [XmlType]
    public class ThreeBall
    {
        public Fixture Fixture { get; set; }

        public MatchOdds MatchOdds { get; set; }

        public Result Result { get; set; }

        [XmlAttribute]
        public string ThreeBallID { get; set; }

        [XmlAttribute]
        public string round { get; set; }
    }

    /// <summary>
    /// An outright (e.g. the tournament winner) with its odds and result
    /// </summary>
    [Serializable]
    [XmlType]
    public class Outright
    {
        public Fixture Fixture { get; set; }

        public OutrightOdds OutrightOdds { get; set; }

        public OutrightResult OutrightResult { get; set; }

        public AAMSOutrightIDs AAMSOutrightIDs { get; set; }

        [XmlAttribute]
        public int DalvemexOutrightID { get; set; }

        [XmlAttribute]
        public int StageID { get; set; }

        [XmlAttribute]
        public int AAMS_CalendarID { get; set; }

        [XmlIgnore]
        public bool AAMS_CalendarIDSpecified { get; set; }
    }

    /// <summary>
    /// The odds of an outright, one a competitor
    /// </summary>
    [Serializable]
    [XmlType]
    public class OutrightOdds
    {
        [XmlElement("Odds")]
        public Odds[] Odds { get; set; }

        [XmlAttribute]
        public int OddsType { get; set; }
    }

    /// <summary>
    /// The result of an outright
    /// </summary>
    [Serializable]
    [XmlType]
    public class OutrightResult
    {
        [XmlElement("Result")]
        public OutrightResultResult[] Result { get; set; }
    }

    /// <summary>
    /// The result of one competitor of an outright (its place as text)
    /// </summary>
    [Serializable]
    [XmlType]
    public class OutrightResultResult
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public double DeadHeatFactor { get; set; }

        [XmlIgnore]
        public bool DeadHeatFactorSpecified { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// The AAMS (Italian regulator) id of an outright
    /// </summary>
    [Serializable]
    [XmlType]
    public class AAMSOutrightIDs
    {
        [XmlAttribute]
        public string AAMSOutrightId { get; set; }
    }
}
