namespace Zenrolia.Robotics.Soap.Proxies.ServerV3
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "setPowerResponse", WrapperNamespace = "urn:CS8ServerV3", IsWrapped = true)]
    public class setPowerResponse
    {
        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV3", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public PowerReturnCode code;

        public setPowerResponse()
        {
        }

        public setPowerResponse(PowerReturnCode code)
        {
            this.code = code;
        }
    }
}
