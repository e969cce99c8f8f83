using System;
using System.Xml.Serialization;

// The parts of a fixture (FixtureXml.cs) and the localized texts every level uses. A Text's content
// is its value and may hold nested Text elements; competitors and venues hold texts or plain text.
namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.LCoO.Incoming
{
    /// <summary>
    /// Localized texts of one thing
    /// </summary>
    [Serializable]
    [XmlType]
    public class Texts
    {
        [XmlElement("Text")]
        public Text[] Text { get; set; }
    }

    /// <summary>
    /// A text in one language (Language BET: the name used for betting)
    /// </summary>
    [Serializable]
    [XmlType]
    public class Text
    {
        [XmlElement("Text", typeof(Text))]
        [XmlText(typeof(string))]
        public object[] Items { get; set; }

        [XmlAttribute]
        public int ID { get; set; }

        [XmlIgnore]
        public bool IDSpecified { get; set; }

        [XmlAttribute]
        public int SUPERID { get; set; }

        [XmlIgnore]
        public bool SUPERIDSpecified { get; set; }

        [XmlAttribute]
        public int TeamId { get; set; }

        [XmlIgnore]
        public bool TeamIdSpecified { get; set; }

        [XmlAttribute]
        public string Language { get; set; }

        [XmlAttribute]
        public string Type { get; set; }
    }

    /// <summary>
    /// The name of an event: localized texts, or plain texts
    /// </summary>
    [Serializable]
    [XmlType]
    public class EventName
    {
        public Texts Texts { get; set; }

        [XmlElement("Text")]
        public string[] Text { get; set; }
    }

    /// <summary>
    /// A geographic position
    /// </summary>
    [Serializable]
    [XmlType]
    public class Coordinates
    {
        [XmlAttribute]
        public float Latitude { get; set; }

        [XmlAttribute]
        public float Longitude { get; set; }
    }

    /// <summary>
    /// The date of a match: when it is planned, whether its start is confirmed, comments
    /// </summary>
    [Serializable]
    [XmlType]
    public class DateInfo
    {
        [XmlElement("Comment")]
        public Comment[] Comment { get; set; }

        public string ConfirmedMatchStart { get; set; }

        public Info Info { get; set; }

        public string MatchDate { get; set; }
    }

    /// <summary>
    /// A typed note (the text is the note)
    /// </summary>
    [Serializable]
    [XmlType]
    public class Info
    {
        [XmlAttribute]
        public string type { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// Whether an event is off (Off not 0) or offered
    /// </summary>
    [Serializable]
    [XmlType]
    public class StatusInfo
    {
        public int Off { get; set; }
    }

    /// <summary>
    /// Whether statistics exist for a match (the text is 0 or 1)
    /// </summary>
    [Serializable]
    [XmlType]
    public class HasStatistics
    {
        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// A streaming setting of a match (disabled not 0: streaming is off)
    /// </summary>
    [Serializable]
    [XmlType]
    public class StreamingMatch
    {
        [XmlAttribute]
        public int disabled { get; set; }

        [XmlIgnore]
        public bool disabledSpecified { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// The result of a series of matches (the text is the result)
    /// </summary>
    [Serializable]
    [XmlType]
    public class SeriesResult
    {
        [XmlAttribute]
        public string winner { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// The aggregate score over two legs (the text is the score)
    /// </summary>
    [Serializable]
    [XmlType]
    public class AggregateScore
    {
        [XmlAttribute]
        public string winner { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// Where an event takes place: position, and texts or plain text
    /// </summary>
    [Serializable]
    [XmlType]
    public class Venue
    {
        public Coordinates Coordinates { get; set; }

        [XmlElement("Texts", typeof(Texts))]
        [XmlElement("Text", typeof(Text))]
        [XmlText(typeof(string))]
        public object[] Items { get; set; }

        [XmlAttribute]
        public int ID { get; set; }

        [XmlIgnore]
        public bool IDSpecified { get; set; }
    }

    /// <summary>
    /// The first competitor: texts or plain text
    /// </summary>
    [Serializable]
    [XmlType]
    public class Player1
    {
        [XmlElement("Texts", typeof(Texts))]
        [XmlElement("Text", typeof(Text))]
        [XmlText(typeof(string))]
        public object[] Items { get; set; }

        [XmlAttribute]
        public int ID { get; set; }

        [XmlAttribute]
        public int SUPERID { get; set; }

        [XmlIgnore]
        public bool SUPERIDSpecified { get; set; }
    }

    /// <summary>
    /// The second competitor: texts or plain text
    /// </summary>
    [Serializable]
    [XmlType]
    public class Player2
    {
        [XmlElement("Texts", typeof(Texts))]
        [XmlElement("Text", typeof(Text))]
        [XmlText(typeof(string))]
        public object[] Items { get; set; }

        [XmlAttribute]
        public int ID { get; set; }

        [XmlAttribute]
        public int SUPERID { get; set; }

        [XmlIgnore]
        public bool SUPERIDSpecified { get; set; }
    }

    /// <summary>
    /// The third competitor (e.g. of a three-ball): texts or plain text
    /// </summary>
    [Serializable]
    [XmlType]
    public class Player3
    {
        [XmlElement("Texts", typeof(Texts))]
        [XmlElement("Text", typeof(Text))]
        [XmlText(typeof(string))]
        public object[] Items { get; set; }

        [XmlAttribute]
        public int ID { get; set; }

        [XmlAttribute]
        public int SUPERID { get; set; }

        [XmlIgnore]
        public bool SUPERIDSpecified { get; set; }
    }

    /// <summary>
    /// The fourth competitor: texts or plain text
    /// </summary>
    [Serializable]
    [XmlType]
    public class Player4
    {
        [XmlElement("Texts", typeof(Texts))]
        [XmlElement("Text", typeof(Text))]
        [XmlText(typeof(string))]
        public object[] Items { get; set; }

        [XmlAttribute]
        public int ID { get; set; }

        [XmlAttribute]
        public int SUPERID { get; set; }

        [XmlIgnore]
        public bool SUPERIDSpecified { get; set; }
    }
}
