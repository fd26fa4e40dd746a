namespace Zenrolia.Robotics.Soap.Proxies.ServerV0 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="CS8ServerV0")]
    public enum MountType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MOUNTTYPE-INVALID")]
        MOUNTTYPEINVALID,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MOUNTTYPE-FLOOR")]
        MOUNTTYPEFLOOR,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MOUNTTYPE-CEILING")]
        MOUNTTYPECEILING,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MOUNTTYPE-WALL")]
        MOUNTTYPEWALL,
    }
}
