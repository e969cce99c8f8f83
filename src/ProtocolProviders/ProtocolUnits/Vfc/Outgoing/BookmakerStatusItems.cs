using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vfc.Outgoing
{
    /// <summary>
    /// Request type
    /// </summary>
    [Serializable]
    [XmlType]
    public enum BookmakerStatusType
    {
        login,
        meta,
        current,
        error,
        reset
    }

    /// <summary>
    /// A match named in a request
    /// </summary>
    [Serializable]
    [XmlType]
    public class Match
    {
        [XmlAttribute] public int matchid { get; set; }
    }

    /// <summary>
    /// An outright named in a request
    /// </summary>
    [Serializable]
    [XmlType]
    public class Outright
    {
        [XmlAttribute] public int id { get; set; }
    }
}
