namespace Zenrolia.Robotics.Soap.Proxies.ServerV3 {
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:CS8ServerV3")]
    public enum PositiveNegativeConfig {

        PNSAME,

        POSITIVE,

        NEGATIVE,

        PNFREE,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:CS8ServerV3")]
    public enum ShoulderConfig {

        SSAME,

        LEFTY,

        RIGHTY,

        SFREE,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:CS8ServerV3")]
    public enum MotionReturnCode {

        [System.Xml.Serialization.XmlEnumAttribute("SCSV3-MOT-NO-ERR")]
        SCSV3MOTNOERR,

        [System.Xml.Serialization.XmlEnumAttribute("SCSV3-MOT-NOT-READY")]
        SCSV3MOTNOTREADY,

        [System.Xml.Serialization.XmlEnumAttribute("SCSV3-MOT-ERR-PARAM")]
        SCSV3MOTERRPARAM,

        [System.Xml.Serialization.XmlEnumAttribute("SCSV3-MOT-ERR-MISUSE")]
        SCSV3MOTERRMISUSE,

        [System.Xml.Serialization.XmlEnumAttribute("SCSV3-MOT-ERR-UNEXPECTED")]
        SCSV3MOTERRUNEXPECTED,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:CS8ServerV3")]
    public enum ReversingResult {

        [System.Xml.Serialization.XmlEnumAttribute("REVERSE-OK")]
        REVERSEOK,

        [System.Xml.Serialization.XmlEnumAttribute("NO-CONVERGENCE")]
        NOCONVERGENCE,

        [System.Xml.Serialization.XmlEnumAttribute("OUT-OF-JNT-RANGE")]
        OUTOFJNTRANGE,

        [System.Xml.Serialization.XmlEnumAttribute("OUT-OF-WORKSPACE")]
        OUTOFWORKSPACE,

        [System.Xml.Serialization.XmlEnumAttribute("INVALID-CONFIG")]
        INVALIDCONFIG,

        [System.Xml.Serialization.XmlEnumAttribute("INVALID-ORIENTATION")]
        INVALIDORIENTATION,

        [System.Xml.Serialization.XmlEnumAttribute("UNSUPPORTED-KINEMATICS")]
        UNSUPPORTEDKINEMATICS,

        [System.Xml.Serialization.XmlEnumAttribute("UNCONSTRAINT-FRAME")]
        UNCONSTRAINTFRAME,

        [System.Xml.Serialization.XmlEnumAttribute("INVALID-ERROR-CODE")]
        INVALIDERRORCODE,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:CS8ServerV3")]
    public enum MoveType {

        [System.Xml.Serialization.XmlEnumAttribute("ABSOLUTE-MOVE")]
        ABSOLUTEMOVE,

        [System.Xml.Serialization.XmlEnumAttribute("RELATIVE-MOVE")]
        RELATIVEMOVE,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:CS8ServerV3")]
    public enum SchedulingMode {

        [System.Xml.Serialization.XmlEnumAttribute("SCHEDULING-INTERNAL")]
        SCHEDULINGINTERNAL,

        [System.Xml.Serialization.XmlEnumAttribute("SCHEDULING-EXTERNAL")]
        SCHEDULINGEXTERNAL,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:CS8ServerV3", ConfigurationName="Zenrolia.Robotics.Soap.Proxies.ServerV3.CS8ServerV3PortType")]
    public interface CS8ServerV3PortType {
        
        // CODEGEN: Generating message contract since the wrapper name (forwardKinResponse) of message forwardKinResponse does not match the default value (forwardKin)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Zenrolia.Robotics.Soap.Proxies.ServerV3.ServerException), Action="", Name="ServerException", Namespace="CS8ServerV0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Zenrolia.Robotics.Soap.Proxies.ServerV3.forwardKinResponse forwardKin(Zenrolia.Robotics.Soap.Proxies.ServerV3.forwardKinRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV3.forwardKinResponse> forwardKinAsync(Zenrolia.Robotics.Soap.Proxies.ServerV3.forwardKinRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (reverseKinResponse) of message reverseKinResponse does not match the default value (reverseKin)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Zenrolia.Robotics.Soap.Proxies.ServerV3.ServerException), Action="", Name="ServerException", Namespace="CS8ServerV0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Zenrolia.Robotics.Soap.Proxies.ServerV3.reverseKinResponse reverseKin(Zenrolia.Robotics.Soap.Proxies.ServerV3.reverseKinRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV3.reverseKinResponse> reverseKinAsync(Zenrolia.Robotics.Soap.Proxies.ServerV3.reverseKinRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (moveJJResponse) of message moveJJResponse does not match the default value (moveJJ)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Zenrolia.Robotics.Soap.Proxies.ServerV3.ServerException), Action="", Name="ServerException", Namespace="CS8ServerV0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Zenrolia.Robotics.Soap.Proxies.ServerV3.moveJJResponse moveJJ(Zenrolia.Robotics.Soap.Proxies.ServerV3.moveJJRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV3.moveJJResponse> moveJJAsync(Zenrolia.Robotics.Soap.Proxies.ServerV3.moveJJRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (moveJJResponse) of message moveJCResponse does not match the default value (moveJC)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Zenrolia.Robotics.Soap.Proxies.ServerV3.ServerException), Action="", Name="ServerException", Namespace="CS8ServerV0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Zenrolia.Robotics.Soap.Proxies.ServerV3.moveJJResponse moveJC(Zenrolia.Robotics.Soap.Proxies.ServerV3.moveJCRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV3.moveJJResponse> moveJCAsync(Zenrolia.Robotics.Soap.Proxies.ServerV3.moveJCRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (moveJJResponse) of message moveLResponse does not match the default value (moveL)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Zenrolia.Robotics.Soap.Proxies.ServerV3.ServerException), Action="", Name="ServerException", Namespace="CS8ServerV0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Zenrolia.Robotics.Soap.Proxies.ServerV3.moveJJResponse moveL(Zenrolia.Robotics.Soap.Proxies.ServerV3.moveLRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV3.moveJJResponse> moveLAsync(Zenrolia.Robotics.Soap.Proxies.ServerV3.moveLRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (moveJJResponse) of message moveCResponse does not match the default value (moveC)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Zenrolia.Robotics.Soap.Proxies.ServerV3.ServerException), Action="", Name="ServerException", Namespace="CS8ServerV0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Zenrolia.Robotics.Soap.Proxies.ServerV3.moveJJResponse moveC(Zenrolia.Robotics.Soap.Proxies.ServerV3.moveCRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV3.moveJJResponse> moveCAsync(Zenrolia.Robotics.Soap.Proxies.ServerV3.moveCRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (resetMotionResponse) of message resetMotionResponse does not match the default value (resetMotion)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Zenrolia.Robotics.Soap.Proxies.ServerV3.ServerException), Action="", Name="ServerException", Namespace="CS8ServerV0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Zenrolia.Robotics.Soap.Proxies.ServerV3.resetMotionResponse resetMotion(Zenrolia.Robotics.Soap.Proxies.ServerV3.resetMotionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV3.resetMotionResponse> resetMotionAsync(Zenrolia.Robotics.Soap.Proxies.ServerV3.resetMotionRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (resetMotionResponse) of message stopMotionResponse does not match the default value (stopMotion)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Zenrolia.Robotics.Soap.Proxies.ServerV3.ServerException), Action="", Name="ServerException", Namespace="CS8ServerV0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Zenrolia.Robotics.Soap.Proxies.ServerV3.resetMotionResponse stopMotion(Zenrolia.Robotics.Soap.Proxies.ServerV3.stopMotionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV3.resetMotionResponse> stopMotionAsync(Zenrolia.Robotics.Soap.Proxies.ServerV3.stopMotionRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (resetMotionResponse) of message restartMotionResponse does not match the default value (restartMotion)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Zenrolia.Robotics.Soap.Proxies.ServerV3.ServerException), Action="", Name="ServerException", Namespace="CS8ServerV0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Zenrolia.Robotics.Soap.Proxies.ServerV3.resetMotionResponse restartMotion(Zenrolia.Robotics.Soap.Proxies.ServerV3.restartMotionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV3.resetMotionResponse> restartMotionAsync(Zenrolia.Robotics.Soap.Proxies.ServerV3.restartMotionRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (setSchedulingModeResponse) of message setSchedulingModeResponse does not match the default value (setSchedulingMode)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Zenrolia.Robotics.Soap.Proxies.ServerV3.ServerException), Action="", Name="ServerException", Namespace="CS8ServerV0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Zenrolia.Robotics.Soap.Proxies.ServerV3.setSchedulingModeResponse setSchedulingMode(Zenrolia.Robotics.Soap.Proxies.ServerV3.setSchedulingModeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV3.setSchedulingModeResponse> setSchedulingModeAsync(Zenrolia.Robotics.Soap.Proxies.ServerV3.setSchedulingModeRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (schedulerRefreshTimeResponse) of message schedulerRefreshTimeResponse does not match the default value (schedulerRefreshTime)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Zenrolia.Robotics.Soap.Proxies.ServerV3.ServerException), Action="", Name="ServerException", Namespace="CS8ServerV0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Zenrolia.Robotics.Soap.Proxies.ServerV3.schedulerRefreshTimeResponse schedulerRefreshTime(Zenrolia.Robotics.Soap.Proxies.ServerV3.schedulerRefreshTimeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV3.schedulerRefreshTimeResponse> schedulerRefreshTimeAsync(Zenrolia.Robotics.Soap.Proxies.ServerV3.schedulerRefreshTimeRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (schedulerRefreshResponse) of message schedulerRefreshResponse does not match the default value (schedulerRefresh)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Zenrolia.Robotics.Soap.Proxies.ServerV3.ServerException), Action="", Name="ServerException", Namespace="CS8ServerV0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Zenrolia.Robotics.Soap.Proxies.ServerV3.schedulerRefreshResponse schedulerRefresh(Zenrolia.Robotics.Soap.Proxies.ServerV3.schedulerRefreshRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV3.schedulerRefreshResponse> schedulerRefreshAsync(Zenrolia.Robotics.Soap.Proxies.ServerV3.schedulerRefreshRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (setPowerResponse) of message setPowerResponse does not match the default value (setPower)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Zenrolia.Robotics.Soap.Proxies.ServerV3.ServerException), Action="", Name="ServerException", Namespace="CS8ServerV0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Zenrolia.Robotics.Soap.Proxies.ServerV3.setPowerResponse setPower(Zenrolia.Robotics.Soap.Proxies.ServerV3.setPowerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV3.setPowerResponse> setPowerAsync(Zenrolia.Robotics.Soap.Proxies.ServerV3.setPowerRequest request);
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:CS8ServerV3")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    public enum PowerReturnCode {
        
        [System.Xml.Serialization.XmlEnumAttribute("POWER-NO-ERR")]
        POWERNOERR,
        
        [System.Xml.Serialization.XmlEnumAttribute("POWER-CHANGE-WHILE-ROBOT-NOT-STOPPED")]
        POWERCHANGEWHILEROBOTNOTSTOPPED,
        
        [System.Xml.Serialization.XmlEnumAttribute("POWER-ENABLE-TIMEOUT")]
        POWERENABLETIMEOUT,
        
        [System.Xml.Serialization.XmlEnumAttribute("POWER-DISABLE-TIMEOUT")]
        POWERDISABLETIMEOUT,
        
        [System.Xml.Serialization.XmlEnumAttribute("POWER-CHANGE-ONLY-IN-REMOTE-MODE")]
        POWERCHANGEONLYINREMOTEMODE,
    }
}
