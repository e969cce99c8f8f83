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
    public partial class Race
    {
        private Odds[] oddsField;
        private Property[][] resultField;
        private Property[] propertiesField;
        private Property[][] competitorsField;
        private RaceStatus statusField;
        private int parentidField;
        private int msgnrField;
        private bool msgnrFieldSpecified;
        private int idField;
        private RaceBetstatus betstatusField;
        private bool betstatusFieldSpecified;
        private int activeField;

        /// <remarks/>
        [XmlElement("Odds")]
        public Odds[] Odds
        {
            get
            {
                return this.oddsField;
            }
            set
            {
                this.oddsField = value;
            }
        }

        /// <remarks/>
        [XmlArrayItem("Competitor", IsNullable=false)]
        [XmlArrayItem("Property", IsNullable=false, NestingLevel=1)]
        public Property[][] Result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }

        /// <remarks/>
        [XmlArrayItem("Property", IsNullable=false)]
        public Property[] Properties
        {
            get
            {
                return this.propertiesField;
            }
            set
            {
                this.propertiesField = value;
            }
        }

        /// <remarks/>
        [XmlArrayItem("Competitor", IsNullable=false)]
        [XmlArrayItem("Property", IsNullable=false, NestingLevel=1)]
        public Property[][] Competitors
        {
            get
            {
                return this.competitorsField;
            }
            set
            {
                this.competitorsField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public RaceStatus status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public int parentid
        {
            get
            {
                return this.parentidField;
            }
            set
            {
                this.parentidField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public int msgnr
        {
            get
            {
                return this.msgnrField;
            }
            set
            {
                this.msgnrField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool msgnrSpecified
        {
            get
            {
                return this.msgnrFieldSpecified;
            }
            set
            {
                this.msgnrFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public int id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public RaceBetstatus betstatus
        {
            get
            {
                return this.betstatusField;
            }
            set
            {
                this.betstatusField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool betstatusSpecified
        {
            get
            {
                return this.betstatusFieldSpecified;
            }
            set
            {
                this.betstatusFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public int active
        {
            get
            {
                return this.activeField;
            }
            set
            {
                this.activeField = value;
            }
        }
    }
}
