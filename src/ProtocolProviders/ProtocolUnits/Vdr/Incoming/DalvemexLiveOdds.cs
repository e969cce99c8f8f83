/*
 * Maps a VDR server message onto an object for XmlSerializer: repeated Raceday, Race and Message
 * children fill arrays with no wrapper element, and the other values are attributes of the root.
 * GetMessageType and ToString expose the status attribute as text.
 */
using System;
using System.Xml.Serialization;
using Renlavan.SDK.Common.Interfaces;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vdr.Incoming
{
    /// <summary>
    /// A message of the VDR (dog races) server, root element <c>DalvemexLiveOdds</c> in the default namespace
    /// </summary>
    [Serializable]
    [XmlType(Namespace="http://www.dalvemex.com/DalvemexLiveOdds")]
    [XmlRoot(Namespace="http://www.dalvemex.com/DalvemexLiveOdds", IsNullable=false)]
    public class DalvemexLiveOdds : IProtocolResponse, IProtocolBase
    {
        [XmlElement("Raceday")]
        public Raceday[] Raceday { get; set; }

        [XmlElement("Race")]
        public Race[] Race { get; set; }

        [XmlElement("Message")]
        public string[] Message { get; set; }

        [XmlAttribute]
        public long timestamp { get; set; }

        [XmlAttribute]
        public DalvemexLiveOddsReplytype replytype { get; set; }

        /// <summary>
        /// XmlSerializer pairs each Specified flag with the property before it. When false, the
        /// attribute is left out on writing; on reading, the flag is set only when the attribute is
        /// present.
        /// </summary>
        [XmlIgnore]
        public bool replytypeSpecified { get; set; }

        [XmlAttribute]
        public long replynr { get; set; }

        [XmlIgnore]
        public bool replynrSpecified { get; set; }

        [XmlAttribute]
        public DalvemexLiveOddsStatus status { get; set; }

        [XmlAttribute]
        public int virtualgameid { get; set; }

        [XmlIgnore]
        public bool virtualgameidSpecified { get; set; }

        [XmlAttribute]
        public string serverversion { get; set; }

        public string GetMessageType()
        {
            // Gives the member name, e.g. betstart, so ToString yields "[LiveOdds
            // messagetype=betstart] " with a trailing space.
            return status.ToString();
        }

        public override string ToString()
        {
            return string.Format("[LiveOdds messagetype={0}] ", GetMessageType());
        }
    }
}
