namespace Zenrolia.Robotics.Soap.Proxies.ServerV3
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "moveJJ", WrapperNamespace = "urn:CS8ServerV3", IsWrapped = true)]
    public class moveJJRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV3", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public int robot;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV3", Order = 1)]
        [XmlElementAttribute("joint", Form = XmlSchemaForm.Unqualified)]
        public double[] joint;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV3", Order = 2)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public MotionDesc mdesc;

        public moveJJRequest()
        {
        }

        public moveJJRequest(int sessionId, int robot, double[] joint, MotionDesc mdesc)
        {
            this.sessionId = sessionId;
            this.robot = robot;
            this.joint = joint;
            this.mdesc = mdesc;
        }
    }
}
