namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "setProjectAsModified", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class setProjectAsModifiedRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public string prjName;

        public setProjectAsModifiedRequest()
        {
        }

        public setProjectAsModifiedRequest(int sessionId, string prjName)
        {
            this.sessionId = sessionId;
            this.prjName = prjName;
        }
    }
}
