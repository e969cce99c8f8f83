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
    public partial class OddsField
    {
        private string typeField;
        private sbyte outcomeField;
        private bool outcomeFieldSpecified;
        private sbyte activeField;
        private double voidfactorField;
        private bool voidfactorFieldSpecified;
        private int typeidField;
        private bool typeidFieldSpecified;
        private string valueField;

        /// <remarks/>
        [XmlAttribute()]
        public string type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public sbyte outcome
        {
            get
            {
                return this.outcomeField;
            }
            set
            {
                this.outcomeField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool outcomeSpecified
        {
            get
            {
                return this.outcomeFieldSpecified;
            }
            set
            {
                this.outcomeFieldSpecified = value;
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

        /// <remarks/>
        [XmlAttribute()]
        public double voidfactor
        {
            get
            {
                return this.voidfactorField;
            }
            set
            {
                this.voidfactorField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool voidfactorSpecified
        {
            get
            {
                return this.voidfactorFieldSpecified;
            }
            set
            {
                this.voidfactorFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public int typeid
        {
            get
            {
                return this.typeidField;
            }
            set
            {
                this.typeidField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool typeidSpecified
        {
            get
            {
                return this.typeidFieldSpecified;
            }
            set
            {
                this.typeidFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlText()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }
}
