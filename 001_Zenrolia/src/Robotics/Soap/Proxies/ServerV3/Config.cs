namespace Zenrolia.Robotics.Soap.Proxies.ServerV3
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute]
    [XmlTypeAttribute(Namespace = "urn:CS8ServerV3")]
    public partial class Config
    {
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public ShoulderConfig shoulder;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public PositiveNegativeConfig elbow;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public PositiveNegativeConfig wrist;
    }
}
