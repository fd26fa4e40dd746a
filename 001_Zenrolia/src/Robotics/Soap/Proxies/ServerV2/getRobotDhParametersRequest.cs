namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "getRobotDhParameters", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class getRobotDhParametersRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public int robot;

        public getRobotDhParametersRequest()
        {
        }

        public getRobotDhParametersRequest(int sessionId, int robot)
        {
            this.sessionId = sessionId;
            this.robot = robot;
        }
    }
}
