using System;
using System.Xml.Serialization;

// Team details, match properties, jerseys and innings of a match update, and the inning score of an
// event; each list element wraps one element per item.
namespace Renlavan.SDK.ProtocolProviders.LiveScout.Server
{
    /// <summary>
    /// Details of the two teams: a <c>team</c> element per team
    /// </summary>
    [Serializable]
    [XmlType]
    public class teams
    {
        [XmlElement("team")]
        public team[] team { get; set; }
    }

    /// <summary>
    /// Details of a team
    /// </summary>
    [Serializable]
    [XmlType]
    public class team
    {
        /// <summary>"home" or "away"</summary>
        [XmlAttribute]
        public string side { get; set; }

        [XmlAttribute]
        public string nationality { get; set; }

        [XmlAttribute]
        public string dateofbirth { get; set; }
    }

    /// <summary>
    /// Properties of the match: a <c>matchproperty</c> element per property
    /// </summary>
    [Serializable]
    [XmlType]
    public class matchproperties
    {
        [XmlElement("matchproperty")]
        public matchproperty[] matchproperty { get; set; }
    }

    /// <summary>
    /// A property of the match as type and value
    /// </summary>
    [Serializable]
    [XmlType]
    public class matchproperty
    {
        [XmlAttribute]
        public string type { get; set; }

        [XmlAttribute]
        public string value { get; set; }
    }

    /// <summary>
    /// The jerseys of the teams: a <c>jersey</c> element per jersey
    /// </summary>
    [Serializable]
    [XmlType]
    public class jerseys
    {
        [XmlElement("jersey")]
        public jersey[] jersey { get; set; }
    }

    /// <summary>
    /// A jersey: <c>side</c> is 1 (home) or 2 (away); the colours are strings
    /// </summary>
    [Serializable]
    [XmlType]
    public class jersey
    {
        [XmlAttribute]
        public int side { get; set; }

        [XmlAttribute]
        public int type { get; set; }

        [XmlAttribute]
        public string number { get; set; }

        [XmlAttribute]
        public string @base { get; set; }

        [XmlAttribute]
        public string sleeve { get; set; }

        [XmlAttribute]
        public string split { get; set; }

        [XmlAttribute]
        public string squares { get; set; }

        [XmlAttribute]
        public string outline { get; set; }

        [XmlAttribute]
        public string shirttype { get; set; }

        [XmlAttribute]
        public string horizontalstripes { get; set; }

        [XmlAttribute]
        public string verticalstripes { get; set; }
    }

    /// <summary>
    /// An innings (cricket): runs, dismissals and status; a match may hold several
    /// </summary>
    [Serializable]
    [XmlType]
    public class innings
    {
        [XmlAttribute]
        public int runs { get; set; }

        [XmlAttribute]
        public int dismissals { get; set; }

        [XmlAttribute]
        public int statusid { get; set; }

        [XmlAttribute]
        public string statusname { get; set; }
    }

    /// <summary>
    /// The score of an inning (baseball) per team, a child of an event
    /// </summary>
    [Serializable]
    [XmlType]
    public class inningscore
    {
        [XmlAttribute]
        public int inning { get; set; }

        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }
    }
}
