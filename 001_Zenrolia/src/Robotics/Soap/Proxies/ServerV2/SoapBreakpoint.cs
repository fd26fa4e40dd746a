namespace Zenrolia.Robotics.Soap.Proxies.ServerV2 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:CS8ServerV2")]
    public class SoapBreakpoint {
		private SoapProgramLine programLineField;

		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
		public SoapProgramLine programLine {
			get {
				return this.programLineField;
			}
			set {
				this.programLineField = value;
			}
		}

		public SoapBreakpoint() {
		}
	}
}
