using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vhc.Outgoing
{
    /// <summary>
    /// A race named in a request: <c>&lt;Race id=".." active="1"/&gt;</c>
    /// </summary>
    [Serializable]
    [XmlType]
    public class Race
    {
        [XmlAttribute]
        public int id { get; set; }

        [XmlAttribute]
        public int active { get; set; }
    }
}
