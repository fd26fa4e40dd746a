namespace Zenrolia.Robotics.Soap.Proxies.ServerV0 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="CS8ServerV0")]
    public enum CheckLicenseResult {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LICENSE-VALID")]
        LICENSEVALID,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LICENSE-INVALID")]
        LICENSEINVALID,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LICENSE-TOO-MANY-TRY")]
        LICENSETOOMANYTRY,
    }
}
