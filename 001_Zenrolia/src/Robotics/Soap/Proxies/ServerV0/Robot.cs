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
    public partial class Robot
    {
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string arm;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public Kinematic kinematic;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public MountType mountType;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public string tuning;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 4)]
        public LengthAxis3 lengthAxis3;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 5)]
        public DiameterAxis3 diameterAxis3;
    }
}
