namespace Zenrolia.Robotics.Soap.Proxies.ServerV3
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Detail of a controller fault: the first node holds the error key, the second the message.
    /// </summary>
    [GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute]
    [XmlTypeAttribute(Namespace = "CS8ServerV0")]
    public partial class ServerException
    {
        [XmlAnyElementAttribute]
        public XmlElement[] Nodes;
    }
}
