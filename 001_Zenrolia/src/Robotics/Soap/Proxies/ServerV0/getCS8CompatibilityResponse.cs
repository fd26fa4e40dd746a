namespace Zenrolia.Robotics.Soap.Proxies.ServerV0
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "getCS8CompatibilityResponse", WrapperNamespace = "CS8ServerV0", IsWrapped = true)]
    public class getCS8CompatibilityResponse
    {
        [MessageBodyMemberAttribute(Namespace = "CS8ServerV0", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public string compatibility;

        public getCS8CompatibilityResponse()
        {
        }

        public getCS8CompatibilityResponse(string compatibility)
        {
            this.compatibility = compatibility;
        }
    }
}
