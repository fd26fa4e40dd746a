namespace Zenrolia.Robotics.Soap.Proxies.ServerV0
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "loginResponse", WrapperNamespace = "CS8ServerV0", IsWrapped = true)]
    public class loginResponse
    {
        [MessageBodyMemberAttribute(Namespace = "CS8ServerV0", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public int sessionId;

        [MessageBodyMemberAttribute(Namespace = "CS8ServerV0", Order = 1)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public int sid;

        public loginResponse()
        {
        }

        public loginResponse(int sessionId, int sid)
        {
            this.sessionId = sessionId;
            this.sid = sid;
        }
    }
}
