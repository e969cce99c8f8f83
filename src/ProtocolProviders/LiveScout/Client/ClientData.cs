using System;
using System.Xml.Serialization;
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.ProtocolProviders.LiveScout.Client
{
    // Each client message class is listed so an XmlSerializer of ClientData knows the derived types;
    // the root element name equals the class name (LiveScoutUtils.DeserializeClientData relies on it).
    /// <summary>
    /// The base of the messages the SDK sends to the LiveScout server
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(login))]
    [XmlInclude(typeof(servertime))]
    [XmlInclude(typeof(ct))]
    [XmlInclude(typeof(matchlist))]
    [XmlInclude(typeof(bookmatch))]
    [XmlInclude(typeof(subscribe))]
    [XmlInclude(typeof(unsubscribe))]
    public class ClientData : IProtocolRequest, IProtocolBase
    {
        /// <summary>
        /// Gets the message type: the class name, which is also the root element name
        /// </summary>
        public string GetMessageType()
        {
            return GetType().Name;
        }

        public override string ToString()
        {
            return string.Format("[LiveScout messagetype={0}] {1}", GetMessageType(), XmlUtils.ToXml(this));
        }
    }
}
