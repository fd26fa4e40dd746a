namespace Zenrolia.Robotics.Soap.Proxies.ServerV0 {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="checkLicense", WrapperNamespace="CS8ServerV0", IsWrapped=true)]
    public class checkLicenseRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="CS8ServerV0")]
        public int sessionId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="CS8ServerV0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string license;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="CS8ServerV0", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string key;
        
        public checkLicenseRequest() {
        }
        
        public checkLicenseRequest(int sessionId, string license, string key) {
            this.sessionId = sessionId;
            this.license = license;
            this.key = key;
        }
    }
    
    // The task variants run the synchronous operation: Mono's channel does not read message contracts in task-based operations.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CS8ServerV0PortTypeClient : System.ServiceModel.ClientBase<CS8ServerV0PortType>, CS8ServerV0PortType {
        
        public CS8ServerV0PortTypeClient() {
        }
        
        public CS8ServerV0PortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CS8ServerV0PortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CS8ServerV0PortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CS8ServerV0PortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getSoapServerVersionResponse CS8ServerV0PortType.getSoapServerVersion(getSoapServerVersionRequest request) {
            return base.Channel.getSoapServerVersion(request);
        }
        
        public SoapServerVersion getSoapServerVersion(string cltName, string cltVersion) {
            getSoapServerVersionRequest inValue = new getSoapServerVersionRequest();
            inValue.cltName = cltName;
            inValue.cltVersion = cltVersion;
            return ((CS8ServerV0PortType)(this)).getSoapServerVersion(inValue).server;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getSoapServerVersionResponse> CS8ServerV0PortType.getSoapServerVersionAsync(getSoapServerVersionRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.getSoapServerVersion(request));
        }
        
        public System.Threading.Tasks.Task<getSoapServerVersionResponse> getSoapServerVersionAsync(string cltName, string cltVersion) {
            getSoapServerVersionRequest inValue = new getSoapServerVersionRequest();
            inValue.cltName = cltName;
            inValue.cltVersion = cltVersion;
            return ((CS8ServerV0PortType)(this)).getSoapServerVersionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        findServerResponse CS8ServerV0PortType.findServer(findServerRequest request) {
            return base.Channel.findServer(request);
        }
        
        public bool findServer(string serverName) {
            findServerRequest inValue = new findServerRequest();
            inValue.serverName = serverName;
            return ((CS8ServerV0PortType)(this)).findServer(inValue).found;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<findServerResponse> CS8ServerV0PortType.findServerAsync(findServerRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.findServer(request));
        }
        
        public System.Threading.Tasks.Task<findServerResponse> findServerAsync(string serverName) {
            findServerRequest inValue = new findServerRequest();
            inValue.serverName = serverName;
            return ((CS8ServerV0PortType)(this)).findServerAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        pingResponse CS8ServerV0PortType.ping(pingRequest request) {
            return base.Channel.ping(request);
        }
        
        public void ping(ref string message) {
            pingRequest inValue = new pingRequest();
            inValue.message = message;
            pingResponse retVal = ((CS8ServerV0PortType)(this)).ping(inValue);
            message = retVal.message;
        }
        
        public System.Threading.Tasks.Task<pingResponse> pingAsync(pingRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.ping(request));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCS8VersionsResponse CS8ServerV0PortType.getCS8Versions(getCS8VersionsRequest request) {
            return base.Channel.getCS8Versions(request);
        }
        
        public Version[] getCS8Versions(int sessionId) {
            getCS8VersionsRequest inValue = new getCS8VersionsRequest();
            inValue.sessionId = sessionId;
            return ((CS8ServerV0PortType)(this)).getCS8Versions(inValue).@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getCS8VersionsResponse> CS8ServerV0PortType.getCS8VersionsAsync(getCS8VersionsRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.getCS8Versions(request));
        }
        
        public System.Threading.Tasks.Task<getCS8VersionsResponse> getCS8VersionsAsync(int sessionId) {
            getCS8VersionsRequest inValue = new getCS8VersionsRequest();
            inValue.sessionId = sessionId;
            return ((CS8ServerV0PortType)(this)).getCS8VersionsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getControllerParametersResponse CS8ServerV0PortType.getControllerParameters(getControllerParametersRequest request) {
            return base.Channel.getControllerParameters(request);
        }
        
        public Parameter[] getControllerParameters(int sessionId) {
            getControllerParametersRequest inValue = new getControllerParametersRequest();
            inValue.sessionId = sessionId;
            return ((CS8ServerV0PortType)(this)).getControllerParameters(inValue).@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getControllerParametersResponse> CS8ServerV0PortType.getControllerParametersAsync(getControllerParametersRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.getControllerParameters(request));
        }
        
        public System.Threading.Tasks.Task<getControllerParametersResponse> getControllerParametersAsync(int sessionId) {
            getControllerParametersRequest inValue = new getControllerParametersRequest();
            inValue.sessionId = sessionId;
            return ((CS8ServerV0PortType)(this)).getControllerParametersAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCS8CompatibilityResponse CS8ServerV0PortType.getCS8Compatibility(getCS8CompatibilityRequest request) {
            return base.Channel.getCS8Compatibility(request);
        }
        
        public string getCS8Compatibility(int sessionId) {
            getCS8CompatibilityRequest inValue = new getCS8CompatibilityRequest();
            inValue.sessionId = sessionId;
            return ((CS8ServerV0PortType)(this)).getCS8Compatibility(inValue).compatibility;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getCS8CompatibilityResponse> CS8ServerV0PortType.getCS8CompatibilityAsync(getCS8CompatibilityRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.getCS8Compatibility(request));
        }
        
        public System.Threading.Tasks.Task<getCS8CompatibilityResponse> getCS8CompatibilityAsync(int sessionId) {
            getCS8CompatibilityRequest inValue = new getCS8CompatibilityRequest();
            inValue.sessionId = sessionId;
            return ((CS8ServerV0PortType)(this)).getCS8CompatibilityAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        loginResponse CS8ServerV0PortType.login(loginRequest request) {
            return base.Channel.login(request);
        }
        
        public int login(string user, string pwd, out int sid) {
            loginRequest inValue = new loginRequest();
            inValue.user = user;
            inValue.pwd = pwd;
            loginResponse retVal = ((CS8ServerV0PortType)(this)).login(inValue);
            sid = retVal.sid;
            return retVal.sessionId;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<loginResponse> CS8ServerV0PortType.loginAsync(loginRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.login(request));
        }
        
        public System.Threading.Tasks.Task<loginResponse> loginAsync(string user, string pwd) {
            loginRequest inValue = new loginRequest();
            inValue.user = user;
            inValue.pwd = pwd;
            return ((CS8ServerV0PortType)(this)).loginAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        logoutResponse CS8ServerV0PortType.logout(logoutRequest request) {
            return base.Channel.logout(request);
        }
        
        public void logout(int sessionId) {
            logoutRequest inValue = new logoutRequest();
            inValue.sessionId = sessionId;
            ((CS8ServerV0PortType)(this)).logout(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<logoutResponse> CS8ServerV0PortType.logoutAsync(logoutRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.logout(request));
        }
        
        public System.Threading.Tasks.Task<logoutResponse> logoutAsync(int sessionId) {
            logoutRequest inValue = new logoutRequest();
            inValue.sessionId = sessionId;
            return ((CS8ServerV0PortType)(this)).logoutAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getRobotsResponse CS8ServerV0PortType.getRobots(getRobotsRequest request) {
            return base.Channel.getRobots(request);
        }
        
        public Robot[] getRobots(int sessionId) {
            getRobotsRequest inValue = new getRobotsRequest();
            inValue.sessionId = sessionId;
            return ((CS8ServerV0PortType)(this)).getRobots(inValue).@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getRobotsResponse> CS8ServerV0PortType.getRobotsAsync(getRobotsRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.getRobots(request));
        }
                
        public System.Threading.Tasks.Task<getRobotsResponse> getRobotsAsync(int sessionId) {
            getRobotsRequest inValue = new getRobotsRequest();
            inValue.sessionId = sessionId;
            return ((CS8ServerV0PortType)(this)).getRobotsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getRobotJointPosResponse CS8ServerV0PortType.getRobotJointPos(getRobotJointPosRequest request) {
            return base.Channel.getRobotJointPos(request);
        }
        
        public double[] getRobotJointPos(int sessionId, int robot) {
            getRobotJointPosRequest inValue = new getRobotJointPosRequest();
            inValue.sessionId = sessionId;
            inValue.robot = robot;
            return ((CS8ServerV0PortType)(this)).getRobotJointPos(inValue).pos;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getRobotJointPosResponse> CS8ServerV0PortType.getRobotJointPosAsync(getRobotJointPosRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.getRobotJointPos(request));
        }
        
        public System.Threading.Tasks.Task<getRobotJointPosResponse> getRobotJointPosAsync(int sessionId, int robot) {
            getRobotJointPosRequest inValue = new getRobotJointPosRequest();
            inValue.sessionId = sessionId;
            inValue.robot = robot;
            return ((CS8ServerV0PortType)(this)).getRobotJointPosAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getRobotJntCartPosResponse CS8ServerV0PortType.getRobotJntCartPos(getRobotJntCartPosRequest request) {
            return base.Channel.getRobotJntCartPos(request);
        }
        
        public double[] getRobotJntCartPos(int sessionId, int robot, CartesianPos tool, CartesianPos frame, out CartesianPos cartPos) {
            getRobotJntCartPosRequest inValue = new getRobotJntCartPosRequest();
            inValue.sessionId = sessionId;
            inValue.robot = robot;
            inValue.tool = tool;
            inValue.frame = frame;
            getRobotJntCartPosResponse retVal = ((CS8ServerV0PortType)(this)).getRobotJntCartPos(inValue);
            cartPos = retVal.cartPos;
            return retVal.jntPos;
        }
        
        public System.Threading.Tasks.Task<getRobotJntCartPosResponse> getRobotJntCartPosAsync(getRobotJntCartPosRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.getRobotJntCartPos(request));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setRobotJointPosResponse CS8ServerV0PortType.setRobotJointPos(setRobotJointPosRequest request) {
            return base.Channel.setRobotJointPos(request);
        }
        
        public void setRobotJointPos(int sessionId, int robot, double[] pos) {
            setRobotJointPosRequest inValue = new setRobotJointPosRequest();
            inValue.sessionId = sessionId;
            inValue.robot = robot;
            inValue.pos = pos;
            ((CS8ServerV0PortType)(this)).setRobotJointPos(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<setRobotJointPosResponse> CS8ServerV0PortType.setRobotJointPosAsync(setRobotJointPosRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.setRobotJointPos(request));
        }
        
        public System.Threading.Tasks.Task<setRobotJointPosResponse> setRobotJointPosAsync(int sessionId, int robot, double[] pos) {
            setRobotJointPosRequest inValue = new setRobotJointPosRequest();
            inValue.sessionId = sessionId;
            inValue.robot = robot;
            inValue.pos = pos;
            return ((CS8ServerV0PortType)(this)).setRobotJointPosAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        checkLicenseResponse CS8ServerV0PortType.checkLicense(checkLicenseRequest request) {
            return base.Channel.checkLicense(request);
        }
        
        public CheckLicenseResult checkLicense(int sessionId, string license, string key) {
            checkLicenseRequest inValue = new checkLicenseRequest();
            inValue.sessionId = sessionId;
            inValue.license = license;
            inValue.key = key;
            return ((CS8ServerV0PortType)(this)).checkLicense(inValue).result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<checkLicenseResponse> CS8ServerV0PortType.checkLicenseAsync(checkLicenseRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.checkLicense(request));
        }
        
        public System.Threading.Tasks.Task<checkLicenseResponse> checkLicenseAsync(int sessionId, string license, string key) {
            checkLicenseRequest inValue = new checkLicenseRequest();
            inValue.sessionId = sessionId;
            inValue.license = license;
            inValue.key = key;
            return ((CS8ServerV0PortType)(this)).checkLicenseAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getExtendedParametersResponse CS8ServerV0PortType.getExtendedParameters(getExtendedParametersRequest request) {
            return base.Channel.getExtendedParameters(request);
        }
        
        public ExtendedParameter[] getExtendedParameters(int sessionId, ParameterTypeFilter filter) {
            getExtendedParametersRequest inValue = new getExtendedParametersRequest();
            inValue.sessionId = sessionId;
            inValue.filter = filter;
            return ((CS8ServerV0PortType)(this)).getExtendedParameters(inValue).@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getExtendedParametersResponse> CS8ServerV0PortType.getExtendedParametersAsync(getExtendedParametersRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.getExtendedParameters(request));
        }
        
        public System.Threading.Tasks.Task<getExtendedParametersResponse> getExtendedParametersAsync(int sessionId, ParameterTypeFilter filter) {
            getExtendedParametersRequest inValue = new getExtendedParametersRequest();
            inValue.sessionId = sessionId;
            inValue.filter = filter;
            return ((CS8ServerV0PortType)(this)).getExtendedParametersAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getBuildParametersResponse CS8ServerV0PortType.getBuildParameters(getBuildParametersRequest request) {
            return base.Channel.getBuildParameters(request);
        }
        
        public BuildParameters getBuildParameters(int sessionId) {
            getBuildParametersRequest inValue = new getBuildParametersRequest();
            inValue.sessionId = sessionId;
            return ((CS8ServerV0PortType)(this)).getBuildParameters(inValue).buildParameters;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getBuildParametersResponse> CS8ServerV0PortType.getBuildParametersAsync(getBuildParametersRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.getBuildParameters(request));
        }
        
        public System.Threading.Tasks.Task<getBuildParametersResponse> getBuildParametersAsync(int sessionId) {
            getBuildParametersRequest inValue = new getBuildParametersRequest();
            inValue.sessionId = sessionId;
            return ((CS8ServerV0PortType)(this)).getBuildParametersAsync(inValue);
        }
    }
}
