namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "execVal3", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class execVal3Request
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public string prjName;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 1)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public string taskName;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 2)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public string createdBy;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 3)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public int stackFrameIndex;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 4)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public string cmd;

        public execVal3Request()
        {
        }

        public execVal3Request(int sessionId, string prjName, string taskName, string createdBy, int stackFrameIndex, string cmd)
        {
            this.sessionId = sessionId;
            this.prjName = prjName;
            this.taskName = taskName;
            this.createdBy = createdBy;
            this.stackFrameIndex = stackFrameIndex;
            this.cmd = cmd;
        }
    }
}
