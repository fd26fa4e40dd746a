using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Windows.Markup;
using System.Windows;


namespace Zenrolia.Robotics.Soap.Proxies.ServerV0
{
    [GeneratedCode("svcutil", "4.0.30319.33440")]
    [Serializable()]
    [XmlTypeAttribute(Namespace="CS8ServerV0")]
    public enum BuildLevel
    {
        
        [XmlEnumAttribute("LEVEL-BUILD-UNKNOWN")]
        LEVELBUILDUNKNOWN,
        
        [XmlEnumAttribute("LEVEL-BUILD-LEVEL0")]
        LEVELBUILDLEVEL0,
        
        [XmlEnumAttribute("LEVEL-BUILD-NO-VAL3-IHM")]
        LEVELBUILDNOVAL3IHM,
        
        [XmlEnumAttribute("LEVEL-BUILD-ALL")]
        LEVELBUILDALL,
    }
}
