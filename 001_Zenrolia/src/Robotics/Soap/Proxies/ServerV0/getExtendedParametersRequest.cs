namespace Zenrolia.Robotics.Soap.Proxies.ServerV0
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "getExtendedParameters", WrapperNamespace = "CS8ServerV0", IsWrapped = true)]
    public class getExtendedParametersRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        [MessageBodyMemberAttribute(Namespace = "CS8ServerV0", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public ParameterTypeFilter filter;

        public getExtendedParametersRequest()
        {
        }

        public getExtendedParametersRequest(int sessionId, ParameterTypeFilter filter)
        {
            this.sessionId = sessionId;
            this.filter = filter;
        }
    }
}
