namespace Zenrolia.Robotics.Soap.Proxies.ServerV3
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "resetMotionResponse", WrapperNamespace = "urn:CS8ServerV3", IsWrapped = true)]
    public class resetMotionResponse
    {
        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV3", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public MotionReturnCode motRet;

        public resetMotionResponse()
        {
        }

        public resetMotionResponse(MotionReturnCode motRet)
        {
            this.motRet = motRet;
        }
    }
}
