using System;
using System.Xml.Serialization;

// The requests of the LiveScout session: login, server time and the keep-alive. Logout is the raw
// string "<logout/>" (LiveScoutProtocolProvider.LogoutMessage) and has no class.
namespace Renlavan.SDK.ProtocolProviders.LiveScout.Client
{
    /// <summary>
    /// The login, sent on connect:
    /// <c>&lt;login&gt;&lt;credential&gt;&lt;loginname value="u"/&gt;&lt;password value="p"/&gt;&lt;clientversion value="1.0.0.0"/&gt;&lt;/credential&gt;&lt;/login&gt;</c>
    /// (clientversion only when the feed sends it)
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class login : ClientData
    {
        [XmlElement("credential")]
        public credential credential { get; set; }

        /// <summary>
        /// Leaves the credentials out, as they hold the plain password
        /// </summary>
        public override string ToString()
        {
            return string.Format("[LiveScout messagetype={0}] (credentials not shown)", GetMessageType());
        }
    }

    /// <summary>
    /// The credentials of a login
    /// </summary>
    [Serializable]
    [XmlType]
    public class credential
    {
        [XmlElement("loginname")]
        public loginname loginname { get; set; }

        [XmlElement("password")]
        public password password { get; set; }

        [XmlElement("clientversion")]
        public clientversion clientversion { get; set; }
    }

    /// <summary>
    /// The user name
    /// </summary>
    [Serializable]
    [XmlType]
    public class loginname
    {
        [XmlAttribute]
        public string value { get; set; }
    }

    /// <summary>
    /// The password (plain text inside the TLS connection)
    /// </summary>
    [Serializable]
    [XmlType]
    public class password
    {
        [XmlAttribute]
        public string value { get; set; }
    }

    /// <summary>
    /// The SDK version
    /// </summary>
    [Serializable]
    [XmlType]
    public class clientversion
    {
        [XmlAttribute]
        public string value { get; set; }
    }

    /// <summary>
    /// Asks for the server's time; the server answers with a servertime message
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class servertime : ClientData
    {
    }

    /// <summary>
    /// Connection test (keep-alive), sent every ClientAliveMsgTimeout
    /// </summary>
    [Serializable]
    [XmlType]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class ct : ClientData
    {
    }
}
