namespace Zenrolia.Robotics.Soap.Proxies.ServerV3
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "stopMotion", WrapperNamespace = "urn:CS8ServerV3", IsWrapped = true)]
    public class stopMotionRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        public stopMotionRequest()
        {
        }

        public stopMotionRequest(int sessionId)
        {
            this.sessionId = sessionId;
        }
    }
}
