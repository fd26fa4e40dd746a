namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "unsubscribeToControllerEvents", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class unsubscribeToControllerEventsRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        public unsubscribeToControllerEventsRequest()
        {
        }

        public unsubscribeToControllerEventsRequest(int sessionId)
        {
            this.sessionId = sessionId;
        }
    }
}
