namespace Zenrolia.Robotics.Soap.Proxies.ServerV0
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "getExtendedParametersResponse", WrapperNamespace = "CS8ServerV0", IsWrapped = true)]
    public class getExtendedParametersResponse
    {
        [MessageBodyMemberAttribute(Namespace = "CS8ServerV0", Order = 0)]
        [XmlElementAttribute("out", Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public ExtendedParameter[] @out;

        public getExtendedParametersResponse()
        {
        }

        public getExtendedParametersResponse(ExtendedParameter[] @out)
        {
            this.@out = @out;
        }
    }
}
