namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "clearBreakpointsResponse", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class clearBreakpointsResponse
    {
        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 0)]
        [XmlElementAttribute("out", Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public BreakpointsResponse[] @out;

        public clearBreakpointsResponse()
        {
        }

        public clearBreakpointsResponse(BreakpointsResponse[] @out)
        {
            this.@out = @out;
        }
    }
}
