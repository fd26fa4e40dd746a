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
    public partial class JointRange
    {
        [XmlElementAttribute("min", Form = XmlSchemaForm.Unqualified, Order = 0)]
        public double[] min;

        [XmlElementAttribute("max", Form = XmlSchemaForm.Unqualified, Order = 1)]
        public double[] max;
    }
}
