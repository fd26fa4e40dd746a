namespace Zenrolia.Robotics.Soap.Proxies.ServerV0
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "logout", WrapperNamespace = "CS8ServerV0", IsWrapped = true)]
    public class logoutRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        public logoutRequest()
        {
        }

        public logoutRequest(int sessionId)
        {
            this.sessionId = sessionId;
        }
    }
}
