namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "execVal3Response", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class execVal3Response
    {
        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public execVal3ReturnCode retCode;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 1)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public string strOut;

        public execVal3Response()
        {
        }

        public execVal3Response(execVal3ReturnCode retCode, string strOut)
        {
            this.retCode = retCode;
            this.strOut = strOut;
        }
    }
}
