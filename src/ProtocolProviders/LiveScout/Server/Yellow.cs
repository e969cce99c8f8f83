using System.Xml.Serialization;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.ProtocolProviders.LiveScout.Server
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute()]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public partial class yellow : ServerData
	{	
		private int t2Field;
		
		private int t1Field;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
        public int t2
		{
			get
			{
				return this.t2Field;
			}
			set
			{
				this.t2Field = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
        public int t1
		{
			get
			{
				return this.t1Field;
			}
			set
			{
				this.t1Field = value;
			}
		}
	}
}
