using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vhc.Incoming
{
    /// <summary>
    /// A translated text of a property: <c>&lt;Name lang="de"&gt;text&lt;/Name&gt;</c>
    /// </summary>
    [Serializable]
    [XmlType(Namespace="http://www.dalvemex.com/DalvemexLiveOdds")]
    public class Name
    {
        [XmlAttribute]
        public string lang { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
