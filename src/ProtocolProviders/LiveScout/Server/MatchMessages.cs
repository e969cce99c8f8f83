using System;
using System.Xml.Serialization;

// Match-level messages of the LiveScout server other than the match update itself: match lists,
// booking replies, match stops, scout infos and match data.
namespace Renlavan.SDK.ProtocolProviders.LiveScout.Server
{
    /// <summary>
    /// The match list the client asked for: a <c>match</c> element per match
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class matchlist : ServerData
    {
        [XmlElement("match")]
        public match[] match { get; set; }
    }

    /// <summary>
    /// Matches the server adds to or changes in the match list on its own
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class matchlistupdate : ServerData
    {
        [XmlElement("match")]
        public match[] match { get; set; }
    }

    /// <summary>
    /// The reply to a match booking: <c>result</c> is "valid" or "invalid", <c>message</c> says why
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class bookmatch : ServerData
    {
        [XmlAttribute]
        public long matchid { get; set; }

        [XmlAttribute]
        public string result { get; set; }

        [XmlAttribute]
        public string message { get; set; }
    }

    /// <summary>
    /// The server stops sending a match
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class matchstop : ServerData
    {
        [XmlAttribute]
        public long matchid { get; set; }

        [XmlAttribute]
        public string reason { get; set; }
    }

    /// <summary>
    /// Information from the scout about a match: an <c>info</c> element per item
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class infos : ServerData
    {
        [XmlElement("info")]
        public info[] info { get; set; }

        [XmlAttribute]
        public long matchid { get; set; }
    }

    /// <summary>
    /// One item of scout information
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class info : ServerData
    {
        [XmlAttribute]
        public long id { get; set; }

        [XmlAttribute]
        public string type { get; set; }

        [XmlAttribute]
        public string value { get; set; }
    }

    /// <summary>
    /// Data about a match outside the match update; the SDK reads only the match id
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class matchdata : ServerData
    {
        [XmlAttribute]
        public long matchid { get; set; }
    }
}
