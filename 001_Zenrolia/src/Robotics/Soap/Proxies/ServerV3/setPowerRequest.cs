namespace Zenrolia.Robotics.Soap.Proxies.ServerV3
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "setPower", WrapperNamespace = "urn:CS8ServerV3", IsWrapped = true)]
    public class setPowerRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV3", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public bool power;

        public setPowerRequest()
        {
        }

        public setPowerRequest(int sessionId, bool power)
        {
            this.sessionId = sessionId;
            this.power = power;
        }
    }
}
