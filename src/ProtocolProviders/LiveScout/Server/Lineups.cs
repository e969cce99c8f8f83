using System;
using System.Xml.Serialization;

// The line-ups of a match: players (with their match roles and attributes), managers and team
// officials. A team attribute holds "home" or "away".
namespace Renlavan.SDK.ProtocolProviders.LiveScout.Server
{
    /// <summary>
    /// The line-ups of a match
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class lineups : ServerData
    {
        [XmlElement("player")]
        public player[] player { get; set; }

        [XmlElement("manager")]
        public manager[] manager { get; set; }

        [XmlElement("teamofficial")]
        public teamofficial[] teamofficial { get; set; }

        [XmlAttribute]
        public long matchid { get; set; }
    }

    /// <summary>
    /// A player of a line-up
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class player : ServerData
    {
        [XmlElement("matchrole")]
        public matchrole[] matchrole { get; set; }

        [XmlElement("attribute")]
        public attribute[] attribute { get; set; }

        [XmlAttribute]
        public int id { get; set; }

        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public string nickname { get; set; }

        [XmlAttribute]
        public int shirtnumber { get; set; }

        /// <summary>"home" or "away"</summary>
        [XmlAttribute]
        public string team { get; set; }

        [XmlAttribute]
        public bool substitute { get; set; }

        [XmlAttribute]
        public string position { get; set; }

        [XmlAttribute]
        public int order { get; set; }

        [XmlIgnore]
        public bool orderSpecified { get; set; }
    }

    /// <summary>
    /// A role a player has in the match (e.g. captain)
    /// </summary>
    [Serializable]
    [XmlType]
    public class matchrole
    {
        [XmlAttribute]
        public int id { get; set; }

        [XmlAttribute]
        public string description { get; set; }
    }

    /// <summary>
    /// An attribute of a player, as type and value, each with its id
    /// </summary>
    [Serializable]
    [XmlType]
    public class attribute
    {
        [XmlAttribute]
        public string type { get; set; }

        [XmlAttribute]
        public int typeid { get; set; }

        [XmlAttribute]
        public string value { get; set; }

        [XmlAttribute]
        public int valueid { get; set; }
    }

    /// <summary>
    /// The manager of a team
    /// </summary>
    [Serializable]
    [XmlType]
    public class manager
    {
        [XmlAttribute]
        public int id { get; set; }

        [XmlAttribute]
        public string name { get; set; }

        /// <summary>"home" or "away"</summary>
        [XmlAttribute]
        public string team { get; set; }
    }

    /// <summary>
    /// An official of a team
    /// </summary>
    [Serializable]
    [XmlType]
    public class teamofficial
    {
        [XmlAttribute]
        public int id { get; set; }

        [XmlAttribute]
        public string name { get; set; }

        /// <summary>"home" or "away"</summary>
        [XmlAttribute]
        public string team { get; set; }
    }
}
