namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "getProjectResponse", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class getProjectResponse
    {
        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 0)]
        [XmlElementAttribute("data", Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public byte[] data;

        public getProjectResponse()
        {
        }

        public getProjectResponse(byte[] data)
        {
            this.data = data;
        }
    }
}
