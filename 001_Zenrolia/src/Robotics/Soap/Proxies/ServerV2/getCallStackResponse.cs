namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "getCallStackResponse", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class getCallStackResponse
    {
        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 0)]
        [XmlElementAttribute("callStack", Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public SoapStackFrameAbstract[] callStack;

        public getCallStackResponse()
        {
        }

        public getCallStackResponse(SoapStackFrameAbstract[] callStack)
        {
            this.callStack = callStack;
        }
    }
}
