using System;
using System.Text;
using System.Xml.Serialization;
using Renlavan.SDK.Common.Interfaces;

namespace Renlavan.SDK.ProtocolProviders.ProtocolUnits.Vfc.Incoming
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.dalvemex.com/DalvemexLiveOdds")]
    [XmlRoot(Namespace = "http://www.dalvemex.com/DalvemexLiveOdds", IsNullable = false)]
    public partial class DalvemexLiveOdds : IProtocolResponse
    {
        private Match[] matchField;

        private Outright[] outrightField;

        private int virtualgameidField;

        private bool virtualgameidFieldSpecified;

        private long timestampField;

        private int replynrField;

        private bool replynrFieldSpecified;

        private DalvemexLiveOddsReplytype replytypeField;

        private bool replytypeFieldSpecified;

        private DalvemexLiveOddsStatus statusField;

        private string serverversionField;

        /// <summary>
        /// Gets the message type
        /// </summary>
        /// <returns>Returns the message type as string</returns>
        public string GetMessageType()
        {
            return status.ToString();
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendFormat("[LiveOdds messagetype={0}] ", GetMessageType());
            return sb.ToString();
        }

        /// <remarks/>
        [XmlElement("Match")]
        public Match[] Match
        {
            get
            {
                return this.matchField;
            }
            set
            {
                this.matchField = value;
            }
        }

        /// <remarks/>
        [XmlElement("Outright")]
        public Outright[] Outright
        {
            get
            {
                return this.outrightField;
            }
            set
            {
                this.outrightField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
        public int replynr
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
        [XmlIgnore()]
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
        [XmlAttribute()]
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
        [XmlIgnore()]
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
        [XmlAttribute()]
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
        [XmlAttribute()]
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
    }
}
