namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "replaceLineResponse", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class replaceLineResponse
    {
        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public replaceLineReturnCode retCode;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 1)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public string strOut;

        public replaceLineResponse()
        {
        }

        public replaceLineResponse(replaceLineReturnCode retCode, string strOut)
        {
            this.retCode = retCode;
            this.strOut = strOut;
        }
    }
}
