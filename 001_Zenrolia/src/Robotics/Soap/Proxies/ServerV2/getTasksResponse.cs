namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "getTasksResponse", WrapperNamespace = "urn:CS8ServerV2", IsWrapped = true)]
    public class getTasksResponse
    {
        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV2", Order = 0)]
        [XmlElementAttribute("tasks", Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public SoapTask[] tasks;

        public getTasksResponse()
        {
        }

        public getTasksResponse(SoapTask[] tasks)
        {
            this.tasks = tasks;
        }
    }
}
