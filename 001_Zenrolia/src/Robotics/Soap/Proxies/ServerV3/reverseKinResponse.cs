namespace Zenrolia.Robotics.Soap.Proxies.ServerV3
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "reverseKinResponse", WrapperNamespace = "urn:CS8ServerV3", IsWrapped = true)]
    public class reverseKinResponse
    {
        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV3", Order = 0)]
        [XmlElementAttribute("jointOut", Form = XmlSchemaForm.Unqualified)]
        public double[] jointOut;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV3", Order = 1)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public ReversingResult reversingResult;

        public reverseKinResponse()
        {
        }

        public reverseKinResponse(double[] jointOut, ReversingResult reversingResult)
        {
            this.jointOut = jointOut;
            this.reversingResult = reversingResult;
        }
    }
}
