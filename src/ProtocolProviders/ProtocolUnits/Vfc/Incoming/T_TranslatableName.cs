using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vfc.Incoming
{
    /// <summary>
    /// An id with a name as element text
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class T_IdName
    {
        [XmlAttribute] public int id { get; set; }
        [XmlText] public string Value { get; set; }
    }

    /// <summary>
    /// A team: id and unique id with the name as element text
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class T_Team
    {
        [XmlAttribute] public int id { get; set; }
        [XmlAttribute] public int uniqueid { get; set; }
        [XmlText] public string Value { get; set; }
    }

    /// <summary>
    /// The translations of one named item
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class T_Translation
    {
        [XmlElement("Name")] public T_TranslatableName[] Name { get; set; }
    }

    /// <summary>
    /// A name in one language
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    public class T_TranslatableName
    {
        [XmlAttribute] public string lang { get; set; }
        [XmlText] public string Value { get; set; }
    }
}
