namespace Zenrolia.Robotics.Soap.Proxies.ServerV0
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "login", WrapperNamespace = "CS8ServerV0", IsWrapped = true)]
    public class loginRequest
    {
        [MessageBodyMemberAttribute(Namespace = "CS8ServerV0", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public string user;

        [MessageBodyMemberAttribute(Namespace = "CS8ServerV0", Order = 1)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public string pwd;

        public loginRequest()
        {
        }

        public loginRequest(string user, string pwd)
        {
            this.user = user;
            this.pwd = pwd;
        }
    }
}
