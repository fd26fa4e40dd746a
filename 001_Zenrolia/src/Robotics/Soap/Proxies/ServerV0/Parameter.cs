namespace Zenrolia.Robotics.Soap.Proxies.ServerV0
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute]
    [XmlTypeAttribute(Namespace = "CS8ServerV0")]
    public partial class Parameter
    {
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string key;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string value;
    }
}
