namespace Zenrolia.Robotics.Soap.Proxies.ServerV3
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "resetMotion", WrapperNamespace = "urn:CS8ServerV3", IsWrapped = true)]
    public class resetMotionRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        public resetMotionRequest()
        {
        }

        public resetMotionRequest(int sessionId)
        {
            this.sessionId = sessionId;
        }
    }
}
