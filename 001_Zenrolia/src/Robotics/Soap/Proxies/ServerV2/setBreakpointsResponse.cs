namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "setBreakpointsResponse", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class setBreakpointsResponse
    {
        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 0)]
        [XmlElementAttribute("out", Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public BreakpointsResponse[] @out;

        public setBreakpointsResponse()
        {
        }

        public setBreakpointsResponse(BreakpointsResponse[] @out)
        {
            this.@out = @out;
        }
    }
}
