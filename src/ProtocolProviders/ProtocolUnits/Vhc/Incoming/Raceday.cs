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
    public partial class Raceday
    {
        private Property[] propertiesField;
        private RacedayStatus statusField;
        private int parentidField;
        private int msgnrField;
        private bool msgnrFieldSpecified;
        private int idField;
        private sbyte activeField;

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
        [XmlAttribute()]
        public RacedayStatus status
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
        public sbyte active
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
