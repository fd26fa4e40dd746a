namespace Zenrolia.Robotics.Soap.Proxies.ServerV0 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="CS8ServerV0")]
    public enum DiameterAxis3 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DIAMETERAXIS3-INVALID")]
        DIAMETERAXIS3INVALID,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DIAMETERAXIS3-D20")]
        DIAMETERAXIS3D20,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DIAMETERAXIS3-D25")]
        DIAMETERAXIS3D25,
    }
}
