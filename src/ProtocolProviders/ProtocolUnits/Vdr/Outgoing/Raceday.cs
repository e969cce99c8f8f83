using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vdr.Outgoing
{
    /// <summary>
    /// A raceday named in a request: <c>&lt;Raceday id=".." active="1"/&gt;</c>
    /// </summary>
    [Serializable]
    [XmlType]
    public class Raceday
    {
        [XmlAttribute]
        public int id { get; set; }

        [XmlAttribute]
        public sbyte active { get; set; }
    }
}
