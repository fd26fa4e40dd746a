namespace Zenrolia.Robotics.Soap.Proxies.ServerV0
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "findServerResponse", WrapperNamespace = "CS8ServerV0", IsWrapped = true)]
    public class findServerResponse
    {
        [MessageBodyMemberAttribute(Namespace = "CS8ServerV0", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public bool found;

        public findServerResponse()
        {
        }

        public findServerResponse(bool found)
        {
            this.found = found;
        }
    }
}
