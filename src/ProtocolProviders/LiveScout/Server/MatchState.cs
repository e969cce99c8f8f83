using System;
using System.Xml.Serialization;

// The state of a match update beside the counters: scores, possession, serve and kick-off teams,
// conditions, court, format, scout. A team attribute holds "home" or "away".
namespace Renlavan.SDK.ProtocolProviders.LiveScout.Server
{
    /// <summary>
    /// A score of a type (e.g. "current", "set1") per team; a nested <c>score</c> element holds a sub-score (e.g. a tie-break)
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class score : ServerData
    {
        [XmlElement("score")]
        public score score1 { get; set; }

        [XmlAttribute]
        public string type { get; set; }

        [XmlAttribute]
        public double t1 { get; set; }

        [XmlAttribute]
        public double t2 { get; set; }
    }

    /// <summary>
    /// The team in possession and the possession per team (percent)
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class possession : ServerData
    {
        /// <summary>"home" or "away"</summary>
        [XmlAttribute]
        public string team { get; set; }

        [XmlAttribute]
        public int t1 { get; set; }

        [XmlIgnore]
        public bool t1Specified { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }

        [XmlIgnore]
        public bool t2Specified { get; set; }
    }

    /// <summary>
    /// Whether the match is in a tie-break
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class tiebreak : ServerData
    {
        [XmlAttribute]
        public bool value { get; set; }
    }

    /// <summary>
    /// The team that serves
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class serve : ServerData
    {
        /// <summary>"home" or "away"</summary>
        [XmlAttribute]
        public string team { get; set; }
    }

    /// <summary>
    /// The team that kicked off
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class kickoffteam : ServerData
    {
        /// <summary>"home" or "away"</summary>
        [XmlAttribute]
        public string team { get; set; }
    }

    /// <summary>
    /// The team that kicked off the first half
    /// </summary>
    [Serializable]
    [XmlType]
    public class firstkickoffteam1sthalf
    {
        /// <summary>"home" or "away"</summary>
        [XmlAttribute]
        public string team { get; set; }
    }

    /// <summary>
    /// The team that kicked off the second half
    /// </summary>
    [Serializable]
    [XmlType]
    public class firstkickoffteam2ndhalf
    {
        /// <summary>"home" or "away"</summary>
        [XmlAttribute]
        public string team { get; set; }
    }

    /// <summary>
    /// The team that kicked off the overtime
    /// </summary>
    [Serializable]
    [XmlType]
    public class firstkickoffteamot
    {
        /// <summary>"home" or "away"</summary>
        [XmlAttribute]
        public string team { get; set; }
    }

    /// <summary>
    /// The team that won the opening face-off of the first period
    /// </summary>
    [Serializable]
    [XmlType]
    public class openingfaceoff1stperiod
    {
        /// <summary>"home" or "away"</summary>
        [XmlAttribute]
        public string team { get; set; }
    }

    /// <summary>
    /// The team that won the opening face-off of the second period
    /// </summary>
    [Serializable]
    [XmlType]
    public class openingfaceoff2ndperiod
    {
        /// <summary>"home" or "away"</summary>
        [XmlAttribute]
        public string team { get; set; }
    }

    /// <summary>
    /// The team that won the opening face-off of the third period
    /// </summary>
    [Serializable]
    [XmlType]
    public class openingfaceoff3rdperiod
    {
        /// <summary>"home" or "away"</summary>
        [XmlAttribute]
        public string team { get; set; }
    }

    /// <summary>
    /// The team that won the opening face-off of the overtime
    /// </summary>
    [Serializable]
    [XmlType]
    public class openingfaceoffovertime
    {
        /// <summary>"home" or "away"</summary>
        [XmlAttribute]
        public string team { get; set; }
    }

    /// <summary>
    /// Suspended players per team and the team in power play
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class suspensions : ServerData
    {
        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }

        /// <summary>"home", "away" or "none"</summary>
        [XmlAttribute]
        public string powerplay { get; set; }
    }

    /// <summary>
    /// The pitch conditions (id and name)
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class pitchconditions : ServerData
    {
        [XmlAttribute]
        public int id { get; set; }

        [XmlAttribute]
        public string name { get; set; }
    }

    /// <summary>
    /// The surface (id and name)
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class surfacetype : ServerData
    {
        [XmlAttribute]
        public int id { get; set; }

        [XmlAttribute]
        public string name { get; set; }
    }

    /// <summary>
    /// The ice conditions (id and name)
    /// </summary>
    [Serializable]
    [XmlType]
    public class iceconditions
    {
        [XmlAttribute]
        public int id { get; set; }

        [XmlAttribute]
        public string name { get; set; }
    }

    /// <summary>
    /// The court the match is played on; <c>courtseq</c> is its order on the day
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class court : ServerData
    {
        [XmlAttribute]
        public int id { get; set; }

        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public int courtseq { get; set; }

        [XmlIgnore]
        public bool courtseqSpecified { get; set; }
    }

    /// <summary>
    /// A part of the match format: <c>type</c> (e.g. "periods", "periodlength") and its value; a match may hold several
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class matchformat : ServerData
    {
        [XmlAttribute]
        public string type { get; set; }

        [XmlAttribute]
        public int value { get; set; }
    }

    /// <summary>
    /// The scout covering the match
    /// </summary>
    [Serializable]
    [XmlType]
    public class scout
    {
        [XmlAttribute]
        public int id { get; set; }
    }

    /// <summary>
    /// A sub-team playing for a team in a team match
    /// </summary>
    [Serializable]
    [XmlType]
    public class subteam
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
