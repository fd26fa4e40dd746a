namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "lockIos", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class lockIosRequest
    {
        [MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 0)]
        [XmlElementAttribute("ios", Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public string[] ios;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 1)]
        [XmlElementAttribute("values", Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public System.Nullable<double>[] values;

        public lockIosRequest()
        {
        }

        public lockIosRequest(int sessionId, string[] ios, System.Nullable<double>[] values)
        {
            this.sessionId = sessionId;
            this.ios = ios;
            this.values = values;
        }
    }
}
