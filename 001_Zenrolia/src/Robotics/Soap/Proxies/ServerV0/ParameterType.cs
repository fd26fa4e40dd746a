namespace Zenrolia.Robotics.Soap.Proxies.ServerV0 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="CS8ServerV0")]
    public enum ParameterType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SYSTEM-PARAMETER")]
        SYSTEMPARAMETER,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("EXTENSION-PARAMETER")]
        EXTENSIONPARAMETER,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("OPTION-PARAMETER")]
        OPTIONPARAMETER,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ADDON-PARAMETER")]
        ADDONPARAMETER,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("UNKNOWN-PARAMETER")]
        UNKNOWNPARAMETER,
    }
}
