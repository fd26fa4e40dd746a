namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "replaceLine", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class replaceLineRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public SoapProgramLine line;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 1)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public string newLine;

        public replaceLineRequest()
        {
        }

        public replaceLineRequest(int sessionId, SoapProgramLine line, string newLine)
        {
            this.sessionId = sessionId;
            this.line = line;
            this.newLine = newLine;
        }
    }
}
