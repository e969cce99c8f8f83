using System;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vhc.Incoming
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.dalvemex.com/DalvemexLiveOdds")]
    [XmlRoot(Namespace="http://www.dalvemex.com/DalvemexLiveOdds", IsNullable=false)]
    public partial class Property
    {
        private Name[] nameField;
        private string tracknameField;
        private string surfaceField;
        private long starttimeField;
        private bool starttimeFieldSpecified;
        private sbyte startboxField;
        private bool startboxFieldSpecified;
        private long racetimeField;
        private bool racetimeFieldSpecified;
        private int raceday_numberField;
        private bool raceday_numberFieldSpecified;
        private sbyte positionField;
        private bool positionFieldSpecified;
        private sbyte participantsField;
        private bool participantsFieldSpecified;
        private int race_numberField;
        private bool race_numberFieldSpecified;
        private string nameField1;
        private string jockeynameField;
        private string jockeyidField;
        private string horsenameField;
        private int horseidField;
        private bool horseidFieldSpecified;
        private long endtimeField;
        private bool endtimeFieldSpecified;
        private PropertyDistancename distancenameField;
        private bool distancenameFieldSpecified;
        private PropertyDistance distanceField;
        private bool distanceFieldSpecified;
        private int channelidField;
        private bool channelidFieldSpecified;

        /// <remarks/>
        [XmlElement("Name")]
        public Name[] Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string trackname
        {
            get
            {
                return this.tracknameField;
            }
            set
            {
                this.tracknameField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string surface
        {
            get
            {
                return this.surfaceField;
            }
            set
            {
                this.surfaceField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public long starttime
        {
            get
            {
                return this.starttimeField;
            }
            set
            {
                this.starttimeField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool starttimeSpecified
        {
            get
            {
                return this.starttimeFieldSpecified;
            }
            set
            {
                this.starttimeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public sbyte startbox
        {
            get
            {
                return this.startboxField;
            }
            set
            {
                this.startboxField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool startboxSpecified
        {
            get
            {
                return this.startboxFieldSpecified;
            }
            set
            {
                this.startboxFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public long racetime
        {
            get
            {
                return this.racetimeField;
            }
            set
            {
                this.racetimeField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool racetimeSpecified
        {
            get
            {
                return this.racetimeFieldSpecified;
            }
            set
            {
                this.racetimeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public int raceday_number
        {
            get
            {
                return this.raceday_numberField;
            }
            set
            {
                this.raceday_numberField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool raceday_numberSpecified
        {
            get
            {
                return this.raceday_numberFieldSpecified;
            }
            set
            {
                this.raceday_numberFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public sbyte position
        {
            get
            {
                return this.positionField;
            }
            set
            {
                this.positionField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool positionSpecified
        {
            get
            {
                return this.positionFieldSpecified;
            }
            set
            {
                this.positionFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public sbyte participants
        {
            get
            {
                return this.participantsField;
            }
            set
            {
                this.participantsField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool participantsSpecified
        {
            get
            {
                return this.participantsFieldSpecified;
            }
            set
            {
                this.participantsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public int race_number
        {
            get
            {
                return this.race_numberField;
            }
            set
            {
                this.race_numberField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool race_numberSpecified
        {
            get
            {
                return this.race_numberFieldSpecified;
            }
            set
            {
                this.race_numberFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string name
        {
            get
            {
                return this.nameField1;
            }
            set
            {
                this.nameField1 = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string jockeyname
        {
            get
            {
                return this.jockeynameField;
            }
            set
            {
                this.jockeynameField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string jockeyid
        {
            get
            {
                return this.jockeyidField;
            }
            set
            {
                this.jockeyidField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string horsename
        {
            get
            {
                return this.horsenameField;
            }
            set
            {
                this.horsenameField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public int horseid
        {
            get
            {
                return this.horseidField;
            }
            set
            {
                this.horseidField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool horseidSpecified
        {
            get
            {
                return this.horseidFieldSpecified;
            }
            set
            {
                this.horseidFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public long endtime
        {
            get
            {
                return this.endtimeField;
            }
            set
            {
                this.endtimeField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool endtimeSpecified
        {
            get
            {
                return this.endtimeFieldSpecified;
            }
            set
            {
                this.endtimeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public PropertyDistancename distancename
        {
            get
            {
                return this.distancenameField;
            }
            set
            {
                this.distancenameField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool distancenameSpecified
        {
            get
            {
                return this.distancenameFieldSpecified;
            }
            set
            {
                this.distancenameFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public PropertyDistance distance
        {
            get
            {
                return this.distanceField;
            }
            set
            {
                this.distanceField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool distanceSpecified
        {
            get
            {
                return this.distanceFieldSpecified;
            }
            set
            {
                this.distanceFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public int channelid
        {
            get
            {
                return this.channelidField;
            }
            set
            {
                this.channelidField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool channelidSpecified
        {
            get
            {
                return this.channelidFieldSpecified;
            }
            set
            {
                this.channelidFieldSpecified = value;
            }
        }
    }
}
