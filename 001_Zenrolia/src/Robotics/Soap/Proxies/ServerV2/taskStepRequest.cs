namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "taskStep", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class taskStepRequest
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
        public SoapTaskStep stepType;

        public taskStepRequest()
        {
        }

        public taskStepRequest(int sessionId, string taskName, string createdBy, SoapTaskStep stepType)
        {
            this.sessionId = sessionId;
            this.taskName = taskName;
            this.createdBy = createdBy;
            this.stepType = stepType;
        }
    }
}
