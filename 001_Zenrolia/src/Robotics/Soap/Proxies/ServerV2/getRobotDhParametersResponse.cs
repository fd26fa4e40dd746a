namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "getRobotDhParametersResponse", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class getRobotDhParametersResponse
    {
        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 0)]
        [XmlElementAttribute("dhParametersArray", Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public SoapDhParameters[] dhParametersArray;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 1)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public double lastDParam;

        public getRobotDhParametersResponse()
        {
        }

        public getRobotDhParametersResponse(SoapDhParameters[] dhParametersArray, double lastDParam)
        {
            this.dhParametersArray = dhParametersArray;
            this.lastDParam = lastDParam;
        }
    }
}
