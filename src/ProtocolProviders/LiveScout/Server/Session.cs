using System;
using System.Xml.Serialization;

// Session messages of the LiveScout server: the login reply, the keep-alive, the server time and
// version, and the configuration and failure notices.
namespace Renlavan.SDK.ProtocolProviders.LiveScout.Server
{
    /// <summary>
    /// The reply to the client's login: <c>&lt;login result="valid"&gt;&lt;user bookmakerid="1"/&gt;&lt;/login&gt;</c>
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class login : ServerData
    {
        /// <summary>The user the server logged in (present when the login is valid)</summary>
        [XmlElement("user")]
        public user user { get; set; }

        [XmlAttribute]
        public loginResult result { get; set; }
    }

    /// <summary>
    /// The logged-in user
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class user : ServerData
    {
        [XmlAttribute]
        public long bookmakerid { get; set; }
    }

    /// <summary>
    /// Connection test (keep-alive); empty, sent by both sides
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class ct : ServerData
    {
    }

    /// <summary>
    /// The server's clock: <c>value</c> is a timestamp in milliseconds since 1970-01-01 UTC
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class servertime : ServerData
    {
        [XmlAttribute]
        public long value { get; set; }
    }

    /// <summary>
    /// The server's version
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class serverversion : ServerData
    {
        [XmlAttribute]
        public string value { get; set; }
    }

    /// <summary>
    /// The server failed to process a request because of a database failure; <c>request</c> names it
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class dbfail : ServerData
    {
        [XmlAttribute]
        public string request { get; set; }
    }

    /// <summary>
    /// Event configuration notice; its content is not read by the SDK
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class eventconfig : ServerData
    {
    }

    /// <summary>
    /// Visualisation configuration notice; its content is not read by the SDK
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class flashconfig : ServerData
    {
    }
}
