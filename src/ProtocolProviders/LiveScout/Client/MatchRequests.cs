using System;
using System.Xml.Serialization;

// The match requests of the LiveScout client: the match list, booking, and the subscription to a match.
// Times are timestamps in milliseconds since 1970-01-01 UTC.
namespace Renlavan.SDK.ProtocolProviders.LiveScout.Client
{
    /// <summary>
    /// Asks for the matches starting in a window: <c>&lt;matchlist from="MS" to="MS"/&gt;</c>; answered with a matchlist
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class matchlist : ClientData
    {
        [XmlAttribute]
        public long from { get; set; }

        [XmlAttribute]
        public long to { get; set; }
    }

    /// <summary>
    /// Books a match: <c>&lt;bookmatch matchid="1"/&gt;</c>; answered with a bookmatch holding the result
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class bookmatch : ClientData
    {
        [XmlAttribute]
        public long matchid { get; set; }
    }

    /// <summary>
    /// Subscribes to a match: <c>&lt;subscribe matchid="1"/&gt;</c>; the server sends the full match, then its changes
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class subscribe : ClientData
    {
        [XmlAttribute]
        public long matchid { get; set; }
    }

    /// <summary>
    /// Unsubscribes from a match: <c>&lt;unsubscribe matchid="1"/&gt;</c>; answered with a matchstop
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class unsubscribe : ClientData
    {
        [XmlAttribute]
        public long matchid { get; set; }
    }
}
