namespace Zenrolia.Robotics.Soap.Proxies.ServerV0
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "getRobotJointPos", WrapperNamespace = "CS8ServerV0", IsWrapped = true)]
    public class getRobotJointPosRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        [MessageBodyMemberAttribute(Namespace = "CS8ServerV0", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public int robot;

        public getRobotJointPosRequest()
        {
        }

        public getRobotJointPosRequest(int sessionId, int robot)
        {
            this.sessionId = sessionId;
            this.robot = robot;
        }
    }
}
