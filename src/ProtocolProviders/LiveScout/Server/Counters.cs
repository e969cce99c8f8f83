using System;
using System.Xml.Serialization;

// The counters of a match update: a count per team, t1 for the home team and t2 for the away team
// (e.g. <red t1="0" t2="1"/>). Goals and behinds add a type; gold and net worth add the map number.
namespace Renlavan.SDK.ProtocolProviders.LiveScout.Server
{
    /// <summary>
    /// Red cards per team
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class red : ServerData
    {
        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }
    }

    /// <summary>
    /// Black cards per team
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class black : ServerData
    {
        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }
    }

    /// <summary>
    /// Shots off target per team
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class shotsofftarget : ServerData
    {
        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }
    }

    /// <summary>
    /// Shots on target per team
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class shotsontarget : ServerData
    {
        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }
    }

    /// <summary>
    /// Throw-ins per team
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class throwins : ServerData
    {
        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }
    }

    /// <summary>
    /// Goal kicks per team
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class goalkicks : ServerData
    {
        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }
    }

    /// <summary>
    /// Free kicks per team
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class freekicks : ServerData
    {
        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }
    }

    /// <summary>
    /// Blocked shots per team
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class shotsblocked : ServerData
    {
        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }
    }

    /// <summary>
    /// Goalkeeper saves per team
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class goalkeepersaves : ServerData
    {
        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }
    }

    /// <summary>
    /// Offsides per team
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class offsides : ServerData
    {
        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }
    }

    /// <summary>
    /// Injuries per team
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class injuries : ServerData
    {
        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }
    }

    /// <summary>
    /// Penalties per team
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class penalties : ServerData
    {
        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }
    }

    /// <summary>
    /// Free throws per team
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class freethrows : ServerData
    {
        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }
    }

    /// <summary>
    /// Attacks per team
    /// </summary>
    [Serializable]
    [XmlType]
    public class attacks
    {
        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }
    }

    /// <summary>
    /// Direct fouls in the current period per team
    /// </summary>
    [Serializable]
    [XmlType]
    public class directfoulsperiod
    {
        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }
    }

    /// <summary>
    /// Direct free kicks per team
    /// </summary>
    [Serializable]
    [XmlType]
    public class directfreekicks
    {
        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }
    }

    /// <summary>
    /// Green cards per team
    /// </summary>
    [Serializable]
    [XmlType]
    public class green
    {
        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }
    }

    /// <summary>
    /// Goals per team, of a type
    /// </summary>
    [Serializable]
    [XmlType]
    public class goals
    {
        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }

        [XmlAttribute]
        public string type { get; set; }
    }

    /// <summary>
    /// Behinds per team, of a type
    /// </summary>
    [Serializable]
    [XmlType]
    public class behinds
    {
        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }

        [XmlAttribute]
        public string type { get; set; }
    }

    /// <summary>
    /// Gold per team on a map
    /// </summary>
    [Serializable]
    [XmlType]
    public class gold
    {
        [XmlAttribute]
        public int mapnr { get; set; }

        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }
    }

    /// <summary>
    /// Net worth per team on a map
    /// </summary>
    [Serializable]
    [XmlType]
    public class networth
    {
        [XmlAttribute]
        public int mapnr { get; set; }

        [XmlAttribute]
        public int t1 { get; set; }

        [XmlAttribute]
        public int t2 { get; set; }
    }
}
