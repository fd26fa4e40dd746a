namespace Zenrolia.Robotics.Soap.Proxies.ServerV0
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "getRobotJntCartPosResponse", WrapperNamespace = "CS8ServerV0", IsWrapped = true)]
    public class getRobotJntCartPosResponse
    {
        [MessageBodyMemberAttribute(Namespace = "CS8ServerV0", Order = 0)]
        [XmlElementAttribute("jntPos", Form = XmlSchemaForm.Unqualified)]
        public double[] jntPos;

        [MessageBodyMemberAttribute(Namespace = "CS8ServerV0", Order = 1)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public CartesianPos cartPos;

        public getRobotJntCartPosResponse()
        {
        }

        public getRobotJntCartPosResponse(double[] jntPos, CartesianPos cartPos)
        {
            this.jntPos = jntPos;
            this.cartPos = cartPos;
        }
    }
}
