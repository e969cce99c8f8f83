using System;
using System.Xml.Serialization;
using Renlavan.SDK.Common.Interfaces;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vfc.Outgoing
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true)]
    [XmlRoot(Namespace="", IsNullable=false)]
    public partial class BookmakerStatus : IProtocolRequest
    {
        private object[] itemsField;

        private string[] textField;

        private BookmakerStatusType typeField;

        private long timestampField;

        private bool timestampFieldSpecified;

        private int requestnrField;

        private bool requestnrFieldSpecified;

        private int msgtoField;

        private bool msgtoFieldSpecified;

        private int msgnrField;

        private bool msgnrFieldSpecified;

        private int msgfromField;

        private bool msgfromFieldSpecified;

        private long metatoField;

        private bool metatoFieldSpecified;

        private long metafromField;

        private bool metafromFieldSpecified;

        private string languagesField;

        private string keyField;

        private sbyte enableField;

        private bool enableFieldSpecified;

        private int bookmakeridField;

        private string clientversionField;

        /// <summary>
        /// Gets the message type
        /// </summary>
        /// <returns>Returns the message type as string</returns>
        public string GetMessageType()
        {
            return this.type.ToString();
        }

        /// <remarks/>
        [XmlElement("Match", typeof(Match))]
        [XmlElement("Outright", typeof(Outright))]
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
        [XmlText()]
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
        [XmlAttribute()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
        public int requestnr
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
        [XmlIgnore()]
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
        [XmlAttribute()]
        public int msgto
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
        [XmlIgnore()]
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
        public int msgfrom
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
        [XmlIgnore()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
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
        [XmlAttribute()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
        public int bookmakerid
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

        /// <remarks/>
        [XmlAttribute()]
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
    }
}
