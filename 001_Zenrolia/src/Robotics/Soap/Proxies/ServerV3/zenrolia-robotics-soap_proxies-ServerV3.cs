namespace Zenrolia.Robotics.Soap.Proxies.ServerV3 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "schedulerRefreshTime", WrapperNamespace = "urn:CS8ServerV3", IsWrapped = true)]
    public class schedulerRefreshTimeRequest {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "CS8ServerV0")]
        public int sessionId;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV3", Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("x-schedulingTime", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double xschedulingTime;

        public schedulerRefreshTimeRequest() {
        }

        public schedulerRefreshTimeRequest(int sessionId, double xschedulingTime) {
            this.sessionId = sessionId;
            this.xschedulingTime = xschedulingTime;
        }
    }


    // The task variants run the synchronous operation: Mono's channel does not read message contracts in task-based operations.
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CS8ServerV3PortTypeClient : System.ServiceModel.ClientBase<CS8ServerV3PortType>, CS8ServerV3PortType {

        public CS8ServerV3PortTypeClient() {
        }

        public CS8ServerV3PortTypeClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public CS8ServerV3PortTypeClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public CS8ServerV3PortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public CS8ServerV3PortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        forwardKinResponse CS8ServerV3PortType.forwardKin(forwardKinRequest request) {
            return base.Channel.forwardKin(request);
        }
        
        public Frame forwardKin(int sessionId, int robot, double[] joint, out Config config) {
            forwardKinRequest inValue = new forwardKinRequest();
            inValue.sessionId = sessionId;
            inValue.robot = robot;
            inValue.joint = joint;
            forwardKinResponse retVal = ((CS8ServerV3PortType)(this)).forwardKin(inValue);
            config = retVal.config;
            return retVal.position;
        }
        
        public System.Threading.Tasks.Task<forwardKinResponse> forwardKinAsync(forwardKinRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.forwardKin(request));
        }



        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        reverseKinResponse CS8ServerV3PortType.reverseKin(reverseKinRequest request) {
            return base.Channel.reverseKin(request);
        }
        
        public double[] reverseKin(int sessionId, int robot, double[] jointIn, Frame target, Config config, JointRange jointRange, out ReversingResult reversingResult) {
            reverseKinRequest inValue = new reverseKinRequest();
            inValue.sessionId = sessionId;
            inValue.robot = robot;
            inValue.jointIn = jointIn;
            inValue.target = target;
            inValue.config = config;
            inValue.jointRange = jointRange;
            reverseKinResponse retVal = ((CS8ServerV3PortType)(this)).reverseKin(inValue);
            reversingResult = retVal.reversingResult;
            return retVal.jointOut;
        }
        
        public System.Threading.Tasks.Task<reverseKinResponse> reverseKinAsync(reverseKinRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.reverseKin(request));
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        moveJJResponse CS8ServerV3PortType.moveJJ(moveJJRequest request) {
            return base.Channel.moveJJ(request);
        }
        
        public int moveJJ(int sessionId, int robot, double[] joint, MotionDesc mdesc, out MotionReturnCode motRet) {
            moveJJRequest inValue = new moveJJRequest();
            inValue.sessionId = sessionId;
            inValue.robot = robot;
            inValue.joint = joint;
            inValue.mdesc = mdesc;
            moveJJResponse retVal = ((CS8ServerV3PortType)(this)).moveJJ(inValue);
            motRet = retVal.motRet;
            return retVal.id;
        }
        
        public System.Threading.Tasks.Task<moveJJResponse> moveJJAsync(moveJJRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.moveJJ(request));
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        moveJJResponse CS8ServerV3PortType.moveJC(moveJCRequest request) {
            return base.Channel.moveJC(request);
        }

        public int moveJC(int sessionId, int robot, Frame frame, MotionDesc mdesc, out MotionReturnCode motRet) {
            moveJCRequest inValue = new moveJCRequest();
            inValue.sessionId = sessionId;
            inValue.robot = robot;
            inValue.frame = frame;
            inValue.mdesc = mdesc;
            moveJJResponse retVal = ((CS8ServerV3PortType)(this)).moveJC(inValue);
            motRet = retVal.motRet;
            return retVal.id;
        }
        
        public System.Threading.Tasks.Task<moveJJResponse> moveJCAsync(moveJCRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.moveJC(request));
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        moveJJResponse CS8ServerV3PortType.moveL(moveLRequest request) {
            return base.Channel.moveL(request);
        }
        
        public int moveL(int sessionId, int robot, Frame frame, MotionDesc mdesc, out MotionReturnCode motRet) {
            moveLRequest inValue = new moveLRequest();
            inValue.sessionId = sessionId;
            inValue.robot = robot;
            inValue.frame = frame;
            inValue.mdesc = mdesc;
            moveJJResponse retVal = ((CS8ServerV3PortType)(this)).moveL(inValue);
            motRet = retVal.motRet;
            return retVal.id;
        }
        
        public System.Threading.Tasks.Task<moveJJResponse> moveLAsync(moveLRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.moveL(request));
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        moveJJResponse CS8ServerV3PortType.moveC(moveCRequest request) {
            return base.Channel.moveC(request);
        }
        
        public int moveC(int sessionId, int robot, Frame frameB, Frame frameC, MotionDesc mdesc, out MotionReturnCode motRet) {
            moveCRequest inValue = new moveCRequest();
            inValue.sessionId = sessionId;
            inValue.robot = robot;
            inValue.frameB = frameB;
            inValue.frameC = frameC;
            inValue.mdesc = mdesc;
            moveJJResponse retVal = ((CS8ServerV3PortType)(this)).moveC(inValue);
            motRet = retVal.motRet;
            return retVal.id;
        }
        
        public System.Threading.Tasks.Task<moveJJResponse> moveCAsync(moveCRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.moveC(request));
        }


        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        resetMotionResponse CS8ServerV3PortType.resetMotion(resetMotionRequest request) {
            return base.Channel.resetMotion(request);
        }
        
        public MotionReturnCode resetMotion(int sessionId) {
            resetMotionRequest inValue = new resetMotionRequest();
            inValue.sessionId = sessionId;
            resetMotionResponse retVal = ((CS8ServerV3PortType)(this)).resetMotion(inValue);
            return retVal.motRet;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<resetMotionResponse> CS8ServerV3PortType.resetMotionAsync(resetMotionRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.resetMotion(request));
        }
        
        public System.Threading.Tasks.Task<resetMotionResponse> resetMotionAsync(int sessionId) {
            resetMotionRequest inValue = new resetMotionRequest();
            inValue.sessionId = sessionId;
            return ((CS8ServerV3PortType)(this)).resetMotionAsync(inValue);
        }



        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        resetMotionResponse CS8ServerV3PortType.stopMotion(stopMotionRequest request) {
            return base.Channel.stopMotion(request);
        }
        
        public MotionReturnCode stopMotion(int sessionId) {
            stopMotionRequest inValue = new stopMotionRequest();
            inValue.sessionId = sessionId;
            resetMotionResponse retVal = ((CS8ServerV3PortType)(this)).stopMotion(inValue);
            return retVal.motRet;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<resetMotionResponse> CS8ServerV3PortType.stopMotionAsync(stopMotionRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.stopMotion(request));
        }
        
        public System.Threading.Tasks.Task<resetMotionResponse> stopMotionAsync(int sessionId) {
            stopMotionRequest inValue = new stopMotionRequest();
            inValue.sessionId = sessionId;
            return ((CS8ServerV3PortType)(this)).stopMotionAsync(inValue);
        }



        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        resetMotionResponse CS8ServerV3PortType.restartMotion(restartMotionRequest request) {
            return base.Channel.restartMotion(request);
        }
        
        public MotionReturnCode restartMotion(int sessionId) {
            restartMotionRequest inValue = new restartMotionRequest();
            inValue.sessionId = sessionId;
            resetMotionResponse retVal = ((CS8ServerV3PortType)(this)).restartMotion(inValue);
            return retVal.motRet;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<resetMotionResponse> CS8ServerV3PortType.restartMotionAsync(restartMotionRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.restartMotion(request));
        }
        
        public System.Threading.Tasks.Task<resetMotionResponse> restartMotionAsync(int sessionId) {
            restartMotionRequest inValue = new restartMotionRequest();
            inValue.sessionId = sessionId;
            return ((CS8ServerV3PortType)(this)).restartMotionAsync(inValue);
        }


        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setSchedulingModeResponse CS8ServerV3PortType.setSchedulingMode(
                setSchedulingModeRequest request)
        {
            return base.Channel.setSchedulingMode(request);
        }
        
        public void setSchedulingMode(int sessionId, SchedulingMode schedulingMode) {
            setSchedulingModeRequest inValue = new setSchedulingModeRequest();
            inValue.sessionId = sessionId;
            inValue.schedulingMode = schedulingMode;
            ((CS8ServerV3PortType)(this)).setSchedulingMode(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<setSchedulingModeResponse>
            CS8ServerV3PortType.setSchedulingModeAsync
            (setSchedulingModeRequest request)
        {
            return System.Threading.Tasks.Task.Run(() => base.Channel.setSchedulingMode(request));
        }
        
        public System.Threading.Tasks.Task<setSchedulingModeResponse>
            setSchedulingModeAsync(int sessionId, SchedulingMode schedulingMode)
        {
            setSchedulingModeRequest inValue = new setSchedulingModeRequest();
            inValue.sessionId = sessionId;
            inValue.schedulingMode = schedulingMode;
            return ((CS8ServerV3PortType)(this)).setSchedulingModeAsync(inValue);
        }


        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        schedulerRefreshTimeResponse CS8ServerV3PortType.schedulerRefreshTime(
                schedulerRefreshTimeRequest request)
        {
            return base.Channel.schedulerRefreshTime(request);
        }
        
        public SchedulingMode schedulerRefreshTime(int sessionId, double xschedulingTime, out bool motionEmpty, out RobotPos[] allRobotsPos, out double elapsedTime) {
            schedulerRefreshTimeRequest inValue = new schedulerRefreshTimeRequest();
            inValue.sessionId = sessionId;
            inValue.xschedulingTime = xschedulingTime;
            schedulerRefreshTimeResponse retVal = ((CS8ServerV3PortType)(this)).schedulerRefreshTime(inValue);
            motionEmpty = retVal.motionEmpty;
            allRobotsPos = retVal.allRobotsPos;
            elapsedTime = retVal.elapsedTime;
            return retVal.schedulingMode;
        }
        
        public System.Threading.Tasks.Task<schedulerRefreshTimeResponse> schedulerRefreshTimeAsync(schedulerRefreshTimeRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.schedulerRefreshTime(request));
        }


        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        schedulerRefreshResponse CS8ServerV3PortType.schedulerRefresh(schedulerRefreshRequest request) {
            return base.Channel.schedulerRefresh(request);
        }
        
        public SchedulingMode schedulerRefresh(int sessionId, out bool motionEmpty, out RobotPos[] allRobotsPos) {
            schedulerRefreshRequest inValue = new schedulerRefreshRequest();
            inValue.sessionId = sessionId;
            schedulerRefreshResponse retVal = ((CS8ServerV3PortType)(this)).schedulerRefresh(inValue);
            motionEmpty = retVal.motionEmpty;
            allRobotsPos = retVal.allRobotsPos;
            return retVal.schedulingMode;
        }
        
        public System.Threading.Tasks.Task<schedulerRefreshResponse> schedulerRefreshAsync(schedulerRefreshRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.schedulerRefresh(request));
        }


        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setPowerResponse CS8ServerV3PortType.setPower(setPowerRequest request) {
            return base.Channel.setPower(request);
        }
        
        public PowerReturnCode setPower(int sessionId, bool power) {
            setPowerRequest inValue = new setPowerRequest();
            inValue.sessionId = sessionId;
            inValue.power = power;
            setPowerResponse retVal = ((CS8ServerV3PortType)(this)).setPower(inValue);
            return retVal.code;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<setPowerResponse> CS8ServerV3PortType.setPowerAsync(setPowerRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.setPower(request));
        }
        
        public System.Threading.Tasks.Task<setPowerResponse> setPowerAsync(int sessionId, bool power) {
            setPowerRequest inValue = new setPowerRequest();
            inValue.sessionId = sessionId;
            inValue.power = power;
            return ((CS8ServerV3PortType)(this)).setPowerAsync(inValue);
        }
    }
}
