namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "getAllPhysicalIos", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class getAllPhysicalIosRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        public getAllPhysicalIosRequest()
        {
        }

        public getAllPhysicalIosRequest(int sessionId)
        {
            this.sessionId = sessionId;
        }
    }
}
