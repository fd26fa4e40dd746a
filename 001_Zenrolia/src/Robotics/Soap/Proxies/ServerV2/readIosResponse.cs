namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "readIosResponse", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class readIosResponse
    {
        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 0)]
        [XmlElementAttribute("state", Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public SoapPhysicalIoState[] state;

        public readIosResponse()
        {
        }

        public readIosResponse(SoapPhysicalIoState[] state)
        {
            this.state = state;
        }
    }
}
