namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute]
    [XmlTypeAttribute(Namespace = "urn:CS8ServerV2")]
    public partial class SoapTask
    {
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string name;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string createdBy;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public string state;
    }
}
