using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vhc.Outgoing
{
    /// <summary>
    /// The request kind of a <see cref="BookmakerStatus"/>; member names are the wire values
    /// </summary>
    [Serializable]
    [XmlType]
    public enum BookmakerStatusType
    {
        login,
        WhoAmI,
        meta,
        current,
        error,
    }
}
