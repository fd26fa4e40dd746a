namespace Zenrolia.Robotics.Soap.Proxies.ServerV3
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "reverseKin", WrapperNamespace = "urn:CS8ServerV3", IsWrapped = true)]
    public class reverseKinRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV3", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public int robot;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV3", Order = 1)]
        [XmlElementAttribute("jointIn", Form = XmlSchemaForm.Unqualified)]
        public double[] jointIn;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV3", Order = 2)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public Frame target;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV3", Order = 3)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public Config config;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV3", Order = 4)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public JointRange jointRange;

        public reverseKinRequest()
        {
        }

        public reverseKinRequest(int sessionId, int robot, double[] jointIn, Frame target, Config config, JointRange jointRange)
        {
            this.sessionId = sessionId;
            this.robot = robot;
            this.jointIn = jointIn;
            this.target = target;
            this.config = config;
            this.jointRange = jointRange;
        }
    }
}
