namespace Zenrolia.Robotics.Soap.Proxies.ServerV0
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "setRobotJointPos", WrapperNamespace = "CS8ServerV0", IsWrapped = true)]
    public class setRobotJointPosRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        [MessageBodyMemberAttribute(Namespace = "CS8ServerV0", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public int robot;

        [MessageBodyMemberAttribute(Namespace = "CS8ServerV0", Order = 1)]
        [XmlElementAttribute("pos", Form = XmlSchemaForm.Unqualified)]
        public double[] pos;

        public setRobotJointPosRequest()
        {
        }

        public setRobotJointPosRequest(int sessionId, int robot, double[] pos)
        {
            this.sessionId = sessionId;
            this.robot = robot;
            this.pos = pos;
        }
    }
}
