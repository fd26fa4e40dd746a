namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [XmlTypeAttribute(Namespace = "urn:CS8ServerV2")]
    public enum ServerExceptionCode
    {
        READACCESSERRORCODE,
        WRITEACCESSERRORCODE,
        CLIENTCOMMUNICATIONERROR,
        APPLICATIONNOTFOUND,
        PROGRAMNOTFOUND,
        TASKNOTFOUND,
        STACKFRAMENOTFOUND,
        PROGRAMLINENOTFOUND,
    }
}
