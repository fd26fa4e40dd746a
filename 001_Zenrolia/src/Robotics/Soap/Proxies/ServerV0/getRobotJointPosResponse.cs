namespace Zenrolia.Robotics.Soap.Proxies.ServerV0
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "getRobotJointPosResponse", WrapperNamespace = "CS8ServerV0", IsWrapped = true)]
    public class getRobotJointPosResponse
    {
        [MessageBodyMemberAttribute(Namespace = "CS8ServerV0", Order = 0)]
        [XmlElementAttribute("pos", Form = XmlSchemaForm.Unqualified)]
        public double[] pos;

        public getRobotJointPosResponse()
        {
        }

        public getRobotJointPosResponse(double[] pos)
        {
            this.pos = pos;
        }
    }
}
