namespace Zenrolia.Robotics.Soap.Proxies.ServerV0
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "getRobotJntCartPos", WrapperNamespace = "CS8ServerV0", IsWrapped = true)]
    public class getRobotJntCartPosRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        [MessageBodyMemberAttribute(Namespace = "CS8ServerV0", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public int robot;

        [MessageBodyMemberAttribute(Namespace = "CS8ServerV0", Order = 1)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public CartesianPos tool;

        [MessageBodyMemberAttribute(Namespace = "CS8ServerV0", Order = 2)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public CartesianPos frame;

        public getRobotJntCartPosRequest()
        {
        }

        public getRobotJntCartPosRequest(int sessionId, int robot, CartesianPos tool, CartesianPos frame)
        {
            this.sessionId = sessionId;
            this.robot = robot;
            this.tool = tool;
            this.frame = frame;
        }
    }
}
