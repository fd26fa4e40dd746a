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
    public partial class SoapDhParameters
    {
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public double a;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public double alpha;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public double d;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public double theta;
    }
}
