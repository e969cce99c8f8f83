/*
 * Target for XmlSerializer of one property element. Each value-type attribute that can be absent
 * has a paired Specified flag. The serializer sets that flag only when it reads the attribute, and
 * the flag must be true for the value to be written back.
 */
using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vdr.Incoming
{
    /// <summary>
    /// One property of a raceday, race or competitor (dog); all attributes are optional
    /// </summary>
    [Serializable]
    [XmlType(Namespace="http://www.dalvemex.com/DalvemexLiveOdds")]
    public class Property
    {
        /// <summary>
        /// Name children sit directly under the property, with no wrapper element.
        /// </summary>
        [XmlElement("Name")]
        public Name[] Name { get; set; }

        [XmlAttribute]
        public string trackname { get; set; }

        [XmlAttribute]
        public string surface { get; set; }

        [XmlAttribute]
        public long starttime { get; set; }

        [XmlIgnore]
        public bool starttimeSpecified { get; set; }

        /// <summary>
        /// sbyte holds -128 to 127, so a startbox, position or participants value such as 200 makes
        /// deserialization throw.
        /// </summary>
        [XmlAttribute]
        public sbyte startbox { get; set; }

        [XmlIgnore]
        public bool startboxSpecified { get; set; }

        [XmlAttribute]
        public long racetime { get; set; }

        [XmlIgnore]
        public bool racetimeSpecified { get; set; }

        [XmlAttribute]
        public int raceday_number { get; set; }

        [XmlIgnore]
        public bool raceday_numberSpecified { get; set; }

        [XmlAttribute]
        public sbyte position { get; set; }

        [XmlIgnore]
        public bool positionSpecified { get; set; }

        [XmlAttribute]
        public sbyte participants { get; set; }

        [XmlIgnore]
        public bool participantsSpecified { get; set; }

        [XmlAttribute]
        public int race_number { get; set; }

        [XmlIgnore]
        public bool race_numberSpecified { get; set; }

        /// <summary>
        /// Strings need no flag: an absent attribute leaves null, and a null string is not written.
        /// </summary>
        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public string dogname { get; set; }

        [XmlAttribute]
        public int dogid { get; set; }

        [XmlIgnore]
        public bool dogidSpecified { get; set; }

        [XmlAttribute]
        public long endtime { get; set; }

        [XmlIgnore]
        public bool endtimeSpecified { get; set; }

        /// <summary>
        /// The text must equal a member name exactly, or deserialization throws; when the attribute
        /// is absent, distancename holds the enum's first member and distancenameSpecified is
        /// false.
        /// </summary>
        [XmlAttribute]
        public PropertyDistancename distancename { get; set; }

        [XmlIgnore]
        public bool distancenameSpecified { get; set; }

        [XmlAttribute]
        public PropertyDistance distance { get; set; }

        [XmlIgnore]
        public bool distanceSpecified { get; set; }

        [XmlAttribute]
        public int channelid { get; set; }

        [XmlIgnore]
        public bool channelidSpecified { get; set; }
    }
}
