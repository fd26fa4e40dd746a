namespace Zenrolia.Robotics.Soap.Proxies.ServerV3
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "forwardKinResponse", WrapperNamespace = "urn:CS8ServerV3", IsWrapped = true)]
    public class forwardKinResponse
    {
        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV3", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public Frame position;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV3", Order = 1)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public Config config;

        public forwardKinResponse()
        {
        }

        public forwardKinResponse(Frame position, Config config)
        {
            this.position = position;
            this.config = config;
        }
    }
}
