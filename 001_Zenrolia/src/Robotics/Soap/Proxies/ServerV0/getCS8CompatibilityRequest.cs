namespace Zenrolia.Robotics.Soap.Proxies.ServerV0
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "getCS8Compatibility", WrapperNamespace = "CS8ServerV0", IsWrapped = true)]
    public class getCS8CompatibilityRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        public getCS8CompatibilityRequest()
        {
        }

        public getCS8CompatibilityRequest(int sessionId)
        {
            this.sessionId = sessionId;
        }
    }
}
