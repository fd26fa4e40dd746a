namespace Zenrolia.Robotics.Soap.Proxies.ServerV0 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="CS8ServerV0")]
    public enum LengthAxis3 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LENGTHAXIS3-INVALID")]
        LENGTHAXIS3INVALID,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LENGTHAXIS3-L100")]
        LENGTHAXIS3L100,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LENGTHAXIS3-L200")]
        LENGTHAXIS3L200,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LENGTHAXIS3-L400")]
        LENGTHAXIS3L400,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LENGTHAXIS3-L600")]
        LENGTHAXIS3L600,
    }
}
