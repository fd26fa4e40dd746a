namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "subscribeToControllerEvents", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class subscribeToControllerEventsRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public string serviceUrl;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 1)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public int sendInterval;

        public subscribeToControllerEventsRequest()
        {
        }

        public subscribeToControllerEventsRequest(int sessionId, string serviceUrl, int sendInterval)
        {
            this.sessionId = sessionId;
            this.serviceUrl = serviceUrl;
            this.sendInterval = sendInterval;
        }
    }
}
