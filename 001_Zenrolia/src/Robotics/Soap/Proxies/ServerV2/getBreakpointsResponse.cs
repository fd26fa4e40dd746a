namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "getBreakpointsResponse", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class getBreakpointsResponse
    {
        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 0)]
        [XmlElementAttribute("breakpoints", Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public SoapBreakpoint[] breakpoints;

        public getBreakpointsResponse()
        {
        }

        public getBreakpointsResponse(SoapBreakpoint[] breakpoints)
        {
            this.breakpoints = breakpoints;
        }
    }
}
