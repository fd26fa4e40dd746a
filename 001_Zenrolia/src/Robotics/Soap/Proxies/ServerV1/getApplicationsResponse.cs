namespace Zenrolia.Robotics.Soap.Proxies.ServerV1
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "getApplicationsResponse", WrapperNamespace = "urn:CS8ServerV1", IsWrapped = true)]
    public class getApplicationsResponse
    {
        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV1", Order = 0)]
        [XmlElementAttribute("applications", Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public VALApplication[] applications;

        public getApplicationsResponse()
        {
        }

        public getApplicationsResponse(VALApplication[] applications)
        {
            this.applications = applications;
        }
    }
}
