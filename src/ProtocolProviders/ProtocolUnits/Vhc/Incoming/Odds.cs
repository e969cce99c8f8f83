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
    public partial class Odds
    {
        private OddsField[] oddsFieldField;
        private sbyte typeidField;
        private OddsType typeField;
        private short subtypeField;
        private sbyte specialoddsvalueField;
        private int idField;
        private OddsFreetext freetextField;
        private sbyte combinationField;
        private bool changedField;
        private bool changedFieldSpecified;
        private sbyte activeField;

        /// <remarks/>
        [XmlElement("OddsField")]
        public OddsField[] OddsField
        {
            get
            {
                return this.oddsFieldField;
            }
            set
            {
                this.oddsFieldField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public sbyte typeid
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
        [XmlAttribute()]
        public OddsType type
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
        public short subtype
        {
            get
            {
                return this.subtypeField;
            }
            set
            {
                this.subtypeField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public sbyte specialoddsvalue
        {
            get
            {
                return this.specialoddsvalueField;
            }
            set
            {
                this.specialoddsvalueField = value;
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
        public OddsFreetext freetext
        {
            get
            {
                return this.freetextField;
            }
            set
            {
                this.freetextField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public sbyte combination
        {
            get
            {
                return this.combinationField;
            }
            set
            {
                this.combinationField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public bool changed
        {
            get
            {
                return this.changedField;
            }
            set
            {
                this.changedField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool changedSpecified
        {
            get
            {
                return this.changedFieldSpecified;
            }
            set
            {
                this.changedFieldSpecified = value;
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
