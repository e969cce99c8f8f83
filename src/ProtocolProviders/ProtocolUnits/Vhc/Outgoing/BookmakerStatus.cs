namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vhc.Outgoing
{
    using Renlavan.SDK.Common.Interfaces;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class BookmakerStatus: IProtocolRequest, IProtocolBase
    {        
        private object[] itemsField;
        private string[] textField;
        private BookmakerStatusType typeField;
        private long timestampField;
        private bool timestampFieldSpecified;
        private int realcategoryidField;
        private bool realcategoryidFieldSpecified;
        private long msgfromField;
        private bool msgfromFieldSpecified;
        private long msgtoField;
        private bool msgtoFieldSpecified;
        private long msgnrField;
        private bool msgnrFieldSpecified;
        private long metatoField;
        private bool metatoFieldSpecified;
        private long metafromField;
        private bool metafromFieldSpecified;
        private string languagesField;
        private string keyField;
        private long requestnrField;
        private bool requestnrFieldSpecified;
        private string clientversionField;
        private int virtualgameidField;
        private bool virtualgameidFieldSpecified;
        private sbyte enableField;
        private bool enableFieldSpecified;
        private long bookmakeridField;
        #region IProtocolRequest Members
        public string GetMessageType()
        {
            return null;
        }
        #endregion

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Race", typeof(Race))]
        [System.Xml.Serialization.XmlElementAttribute("Raceday", typeof(Raceday))]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text
        {
            get
            {
                return this.textField;
            }
            set
            {
                this.textField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public BookmakerStatusType type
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
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long timestamp
        {
            get
            {
                return this.timestampField;
            }
            set
            {
                this.timestampField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timestampSpecified
        {
            get
            {
                return this.timestampFieldSpecified;
            }
            set
            {
                this.timestampFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int realcategoryid
        {
            get
            {
                return this.realcategoryidField;
            }
            set
            {
                this.realcategoryidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool realcategoryidSpecified
        {
            get
            {
                return this.realcategoryidFieldSpecified;
            }
            set
            {
                this.realcategoryidFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long msgfrom
        {
            get
            {
                return this.msgfromField;
            }
            set
            {
                this.msgfromField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool msgfromSpecified
        {
            get
            {
                return this.msgfromFieldSpecified;
            }
            set
            {
                this.msgfromFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long msgto
        {
            get
            {
                return this.msgtoField;
            }
            set
            {
                this.msgtoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool msgtoSpecified
        {
            get
            {
                return this.msgtoFieldSpecified;
            }
            set
            {
                this.msgtoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long msgnr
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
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
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long metato
        {
            get
            {
                return this.metatoField;
            }
            set
            {
                this.metatoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool metatoSpecified
        {
            get
            {
                return this.metatoFieldSpecified;
            }
            set
            {
                this.metatoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long metafrom
        {
            get
            {
                return this.metafromField;
            }
            set
            {
                this.metafromField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool metafromSpecified
        {
            get
            {
                return this.metafromFieldSpecified;
            }
            set
            {
                this.metafromFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string languages
        {
            get
            {
                return this.languagesField;
            }
            set
            {
                this.languagesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string key
        {
            get
            {
                return this.keyField;
            }
            set
            {
                this.keyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long requestnr
        {
            get
            {
                return this.requestnrField;
            }
            set
            {
                this.requestnrField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool requestnrSpecified
        {
            get
            {
                return this.requestnrFieldSpecified;
            }
            set
            {
                this.requestnrFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string clientversion
        {
            get
            {
                return this.clientversionField;
            }
            set
            {
                this.clientversionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int virtualgameid
        {
            get
            {
                return this.virtualgameidField;
            }
            set
            {
                this.virtualgameidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool virtualgameidSpecified
        {
            get
            {
                return this.virtualgameidFieldSpecified;
            }
            set
            {
                this.virtualgameidFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte enable
        {
            get
            {
                return this.enableField;
            }
            set
            {
                this.enableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enableSpecified
        {
            get
            {
                return this.enableFieldSpecified;
            }
            set
            {
                this.enableFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long bookmakerid
        {
            get
            {
                return this.bookmakeridField;
            }
            set
            {
                this.bookmakeridField = value;
            }
        }
    }

}
