namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "setCurrentInstruction", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class setCurrentInstructionRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public string taskName;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 1)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public string createdBy;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 2)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public bool resetMotion;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 3)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public SoapProgramLine line;

        public setCurrentInstructionRequest()
        {
        }

        public setCurrentInstructionRequest(int sessionId, string taskName, string createdBy, bool resetMotion, SoapProgramLine line)
        {
            this.sessionId = sessionId;
            this.taskName = taskName;
            this.createdBy = createdBy;
            this.resetMotion = resetMotion;
            this.line = line;
        }
    }
}
