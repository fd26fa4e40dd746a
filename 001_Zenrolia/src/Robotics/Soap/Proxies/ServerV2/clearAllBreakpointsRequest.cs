namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "clearAllBreakpoints", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class clearAllBreakpointsRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        public clearAllBreakpointsRequest()
        {
        }

        public clearAllBreakpointsRequest(int sessionId)
        {
            this.sessionId = sessionId;
        }
    }
}
