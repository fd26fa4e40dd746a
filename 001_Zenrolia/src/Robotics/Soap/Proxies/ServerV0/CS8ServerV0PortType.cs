namespace Zenrolia.Robotics.Soap.Proxies.ServerV0 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="CS8ServerV0", ConfigurationName="Zenrolia.Robotics.Soap.Proxies.ServerV0.CS8ServerV0PortType")]
    public interface CS8ServerV0PortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerException), Action="", Name="ServerException")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="server")]
        getSoapServerVersionResponse getSoapServerVersion(getSoapServerVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<getSoapServerVersionResponse> getSoapServerVersionAsync(getSoapServerVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerException), Action="", Name="ServerException")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="found")]
        findServerResponse findServer(findServerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<findServerResponse> findServerAsync(findServerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerException), Action="", Name="ServerException")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        pingResponse ping(pingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<pingResponse> pingAsync(pingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerException), Action="", Name="ServerException")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        getCS8VersionsResponse getCS8Versions(getCS8VersionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<getCS8VersionsResponse> getCS8VersionsAsync(getCS8VersionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerException), Action="", Name="ServerException")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        getControllerParametersResponse getControllerParameters(getControllerParametersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<getControllerParametersResponse> getControllerParametersAsync(getControllerParametersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerException), Action="", Name="ServerException")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        getCS8CompatibilityResponse getCS8Compatibility(getCS8CompatibilityRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<getCS8CompatibilityResponse> getCS8CompatibilityAsync(getCS8CompatibilityRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerException), Action="", Name="ServerException")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        loginResponse login(loginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<loginResponse> loginAsync(loginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerException), Action="", Name="ServerException")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        logoutResponse logout(logoutRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<logoutResponse> logoutAsync(logoutRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerException), Action="", Name="ServerException")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        getRobotsResponse getRobots(getRobotsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<getRobotsResponse> getRobotsAsync(getRobotsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerException), Action="", Name="ServerException")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        getRobotJointPosResponse getRobotJointPos(getRobotJointPosRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<getRobotJointPosResponse> getRobotJointPosAsync(getRobotJointPosRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerException), Action="", Name="ServerException")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        getRobotJntCartPosResponse getRobotJntCartPos(getRobotJntCartPosRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<getRobotJntCartPosResponse> getRobotJntCartPosAsync(getRobotJntCartPosRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerException), Action="", Name="ServerException")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        setRobotJointPosResponse setRobotJointPos(setRobotJointPosRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<setRobotJointPosResponse> setRobotJointPosAsync(setRobotJointPosRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerException), Action="", Name="ServerException")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        checkLicenseResponse checkLicense(checkLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<checkLicenseResponse> checkLicenseAsync(checkLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerException), Action="", Name="ServerException")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        getExtendedParametersResponse getExtendedParameters(getExtendedParametersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<getExtendedParametersResponse> getExtendedParametersAsync(getExtendedParametersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerException), Action="", Name="ServerException")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        getBuildParametersResponse getBuildParameters(getBuildParametersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<getBuildParametersResponse> getBuildParametersAsync(getBuildParametersRequest request);
    }
}
