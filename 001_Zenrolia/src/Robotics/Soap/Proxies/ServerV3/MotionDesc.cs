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
    public partial class MotionDesc
    {
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public MoveType moveType;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public double vel;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public double accel;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public double decel;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 4)]
        public double tmax;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 5)]
        public double rmax;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 6)]
        public bool blend;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 7)]
        public double leave;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 8)]
        public double reach;
    }
}
