using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vdr.Outgoing
{
    /// <summary>
    /// The request kind of a <see cref="BookmakerStatus"/>; member names are the wire values
    /// </summary>
    [Serializable]
    [XmlType]
    public enum BookmakerStatusType
    {
        login,
        meta,
        current,
        error,
        reset,
    }
}
