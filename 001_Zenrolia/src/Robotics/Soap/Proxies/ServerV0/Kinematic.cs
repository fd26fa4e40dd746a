namespace Zenrolia.Robotics.Soap.Proxies.ServerV0 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="CS8ServerV0")]
    public enum Kinematic {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("KINEMATIC-INVALID")]
        KINEMATICINVALID,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("KINEMATIC-ANTHROPOMORPH6")]
        KINEMATICANTHROPOMORPH6,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("KINEMATIC-ANTHROPARALLEL6")]
        KINEMATICANTHROPARALLEL6,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("KINEMATIC-ANTHROPOMORPH5")]
        KINEMATICANTHROPOMORPH5,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("KINEMATIC-SCARA")]
        KINEMATICSCARA,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("KINEMATIC-EISENMANN")]
        KINEMATICEISENMANN,
    }
}
