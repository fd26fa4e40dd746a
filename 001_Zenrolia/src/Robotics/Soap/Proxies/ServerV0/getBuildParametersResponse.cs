namespace Zenrolia.Robotics.Soap.Proxies.ServerV0
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "getBuildParametersResponse", WrapperNamespace = "CS8ServerV0", IsWrapped = true)]
    public class getBuildParametersResponse
    {
        [MessageBodyMemberAttribute(Namespace = "CS8ServerV0", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public BuildParameters buildParameters;

        public getBuildParametersResponse()
        {
        }

        public getBuildParametersResponse(BuildParameters buildParameters)
        {
            this.buildParameters = buildParameters;
        }
    }
}
