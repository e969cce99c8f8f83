namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vhc.Incoming
{
    using Renlavan.SDK.Common.Interfaces;
    using System.Text;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.dalvemex.com/DalvemexLiveOdds")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.dalvemex.com/DalvemexLiveOdds", IsNullable=false)]
    public class DalvemexLiveOdds: IProtocolResponse, IProtocolBase
    {
        private Raceday[] racedayField;
        private Race[] raceField;
        private string[] messageField;
        private long timestampField;
        private DalvemexLiveOddsReplytype replytypeField;
        private bool replytypeFieldSpecified;
        private long replynrField;
        private bool replynrFieldSpecified;
        private DalvemexLiveOddsStatus statusField;
        private int virtualgameidField;
        private bool virtualgameidFieldSpecified;
        private string serverversionField;
        
        #region IProtocolResponse Members
        public string GetMessageType()
        {
            return this.status.ToString();
        }
        #endregion

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Raceday")]
        public Raceday[] Raceday
        {
            get
            {
                return this.racedayField;
            }
            set
            {
                this.racedayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Race")]
        public Race[] Race
        {
            get
            {
                return this.raceField;
            }
            set
            {
                this.raceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Message")]
        public string[] Message
        {
            get
            {
                return this.messageField;
            }
            set
            {
                this.messageField = value;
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
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DalvemexLiveOddsReplytype replytype
        {
            get
            {
                return this.replytypeField;
            }
            set
            {
                this.replytypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool replytypeSpecified
        {
            get
            {
                return this.replytypeFieldSpecified;
            }
            set
            {
                this.replytypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long replynr
        {
            get
            {
                return this.replynrField;
            }
            set
            {
                this.replynrField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool replynrSpecified
        {
            get
            {
                return this.replynrFieldSpecified;
            }
            set
            {
                this.replynrFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DalvemexLiveOddsStatus status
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
        public string serverversion
        {
            get
            {
                return this.serverversionField;
            }
            set
            {
                this.serverversionField = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendFormat("[LiveOdds messagetype={0}] ", GetMessageType());
            return builder.ToString();
        }
    }
}
