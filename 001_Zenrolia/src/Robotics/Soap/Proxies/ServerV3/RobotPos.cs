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
    public partial class RobotPos
    {
        [XmlElementAttribute("joint", Form = XmlSchemaForm.Unqualified, Order = 0)]
        public double[] joint;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public Frame position;

        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public Config config;
    }
}
