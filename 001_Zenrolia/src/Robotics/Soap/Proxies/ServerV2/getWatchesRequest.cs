namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "getWatches", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class getWatchesRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 0)]
        [XmlElementAttribute("watch", Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public SoapData[] watch;

        public getWatchesRequest()
        {
        }

        public getWatchesRequest(int sessionId, SoapData[] watch)
        {
            this.sessionId = sessionId;
            this.watch = watch;
        }
    }
}
