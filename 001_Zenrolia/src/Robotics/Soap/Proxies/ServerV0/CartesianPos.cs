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
    public partial class CartesianPos
    {
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public double x;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public double y;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public double z;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public double rx;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 4)]
        public double ry;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 5)]
        public double rz;
    }
}
