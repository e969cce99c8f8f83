/*
 * Request object serialized to a root BookmakerStatus element with no namespace. The attributes
 * carry the request kind and its parameters, and Items become child Race and Raceday elements in
 * array order.
 */
using System;
using System.Xml.Serialization;
using Renlavan.SDK.Common.Interfaces;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vdr.Outgoing
{
    /// <summary>
    /// A request to the VDR server, root element <c>BookmakerStatus</c> without a namespace;
    /// <see cref="Items"/> holds <see cref="Race"/> and <see cref="Raceday"/> entries
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace="", IsNullable=false)]
    public class BookmakerStatus : IProtocolRequest, IProtocolBase
    {
        /// <summary>
        /// Each item's runtime type picks its element name. An item of any other type makes
        /// serialization throw, and a null array writes no children.
        /// </summary>
        [XmlElement("Race", typeof(Race))]
        [XmlElement("Raceday", typeof(Raceday))]
        public object[] Items { get; set; }

        [XmlAttribute]
        public BookmakerStatusType type { get; set; }

        [XmlAttribute]
        public long timestamp { get; set; }

        /// <summary>
        /// Each long with a Specified flag is written only when that flag is true; leaving the flag
        /// false omits the attribute instead of sending 0.
        /// </summary>
        [XmlIgnore]
        public bool timestampSpecified { get; set; }

        [XmlAttribute]
        public long msgfrom { get; set; }

        [XmlIgnore]
        public bool msgfromSpecified { get; set; }

        [XmlAttribute]
        public long msgto { get; set; }

        [XmlIgnore]
        public bool msgtoSpecified { get; set; }

        [XmlAttribute]
        public long metato { get; set; }

        [XmlIgnore]
        public bool metatoSpecified { get; set; }

        [XmlAttribute]
        public long metafrom { get; set; }

        [XmlIgnore]
        public bool metafromSpecified { get; set; }

        [XmlAttribute]
        public string languages { get; set; }

        [XmlAttribute]
        public string key { get; set; }

        [XmlAttribute]
        public long requestnr { get; set; }

        [XmlIgnore]
        public bool requestnrSpecified { get; set; }

        [XmlAttribute]
        public string clientversion { get; set; }

        [XmlAttribute]
        public long bookmakerid { get; set; }

        public string GetMessageType()
        {
            // Returns the member name; for example, current gives "current".
            return type.ToString();
        }
    }
}
