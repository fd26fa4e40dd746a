namespace Zenrolia.Robotics.Soap.Proxies.ServerV0
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "getSoapServerVersion", WrapperNamespace = "CS8ServerV0", IsWrapped = true)]
    public class getSoapServerVersionRequest
    {
        [MessageBodyMemberAttribute(Namespace = "CS8ServerV0", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public string cltName;

        [MessageBodyMemberAttribute(Namespace = "CS8ServerV0", Order = 1)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public string cltVersion;

        public getSoapServerVersionRequest()
        {
        }

        public getSoapServerVersionRequest(string cltName, string cltVersion)
        {
            this.cltName = cltName;
            this.cltVersion = cltVersion;
        }
    }
}
