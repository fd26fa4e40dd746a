namespace Zenrolia.Robotics.Soap.Proxies.ServerV1
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "getApplications", WrapperNamespace = "urn:CS8ServerV1", IsWrapped = true)]
    public class getApplicationsRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        public getApplicationsRequest()
        {
        }

        public getApplicationsRequest(int sessionId)
        {
            this.sessionId = sessionId;
        }
    }
}
