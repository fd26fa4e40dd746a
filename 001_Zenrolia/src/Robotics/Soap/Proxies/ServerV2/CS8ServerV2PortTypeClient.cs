namespace Zenrolia.Robotics.Soap.Proxies.ServerV2 {
    
    
    // The task variants run the synchronous operation: Mono's channel does not read message contracts in task-based operations.
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CS8ServerV2PortTypeClient : System.ServiceModel.ClientBase<Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType>, Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType {
        
        public CS8ServerV2PortTypeClient() {
        }
        
        public CS8ServerV2PortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CS8ServerV2PortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CS8ServerV2PortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CS8ServerV2PortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.setBreakpointsResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.setBreakpoints(Zenrolia.Robotics.Soap.Proxies.ServerV2.setBreakpointsRequest request) {
            return base.Channel.setBreakpoints(request);
        }
        
        public Zenrolia.Robotics.Soap.Proxies.ServerV2.BreakpointsResponse[] setBreakpoints(int sessionId, Zenrolia.Robotics.Soap.Proxies.ServerV2.SoapBreakpoint[] breakpoints) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.setBreakpointsRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.setBreakpointsRequest();
            inValue.sessionId = sessionId;
            inValue.breakpoints = breakpoints;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.setBreakpointsResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).setBreakpoints(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.setBreakpointsResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.setBreakpointsAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.setBreakpointsRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.setBreakpoints(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.setBreakpointsResponse> setBreakpointsAsync(int sessionId, Zenrolia.Robotics.Soap.Proxies.ServerV2.SoapBreakpoint[] breakpoints) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.setBreakpointsRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.setBreakpointsRequest();
            inValue.sessionId = sessionId;
            inValue.breakpoints = breakpoints;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).setBreakpointsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.getBreakpointsResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.getBreakpoints(Zenrolia.Robotics.Soap.Proxies.ServerV2.getBreakpointsRequest request) {
            return base.Channel.getBreakpoints(request);
        }
        
        public Zenrolia.Robotics.Soap.Proxies.ServerV2.SoapBreakpoint[] getBreakpoints(int sessionId) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getBreakpointsRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.getBreakpointsRequest();
            inValue.sessionId = sessionId;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getBreakpointsResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).getBreakpoints(inValue);
            return retVal.breakpoints;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.getBreakpointsResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.getBreakpointsAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.getBreakpointsRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.getBreakpoints(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.getBreakpointsResponse> getBreakpointsAsync(int sessionId) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getBreakpointsRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.getBreakpointsRequest();
            inValue.sessionId = sessionId;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).getBreakpointsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.clearBreakpointsResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.clearBreakpoints(Zenrolia.Robotics.Soap.Proxies.ServerV2.clearBreakpointsRequest request) {
            return base.Channel.clearBreakpoints(request);
        }
        
        public Zenrolia.Robotics.Soap.Proxies.ServerV2.BreakpointsResponse[] clearBreakpoints(int sessionId, Zenrolia.Robotics.Soap.Proxies.ServerV2.SoapBreakpoint[] breakpoints) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.clearBreakpointsRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.clearBreakpointsRequest();
            inValue.sessionId = sessionId;
            inValue.breakpoints = breakpoints;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.clearBreakpointsResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).clearBreakpoints(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.clearBreakpointsResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.clearBreakpointsAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.clearBreakpointsRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.clearBreakpoints(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.clearBreakpointsResponse> clearBreakpointsAsync(int sessionId, Zenrolia.Robotics.Soap.Proxies.ServerV2.SoapBreakpoint[] breakpoints) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.clearBreakpointsRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.clearBreakpointsRequest();
            inValue.sessionId = sessionId;
            inValue.breakpoints = breakpoints;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).clearBreakpointsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.clearAllBreakpointsResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.clearAllBreakpoints(Zenrolia.Robotics.Soap.Proxies.ServerV2.clearAllBreakpointsRequest request) {
            return base.Channel.clearAllBreakpoints(request);
        }
        
        public void clearAllBreakpoints(int sessionId) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.clearAllBreakpointsRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.clearAllBreakpointsRequest();
            inValue.sessionId = sessionId;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.clearAllBreakpointsResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).clearAllBreakpoints(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.clearAllBreakpointsResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.clearAllBreakpointsAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.clearAllBreakpointsRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.clearAllBreakpoints(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.clearAllBreakpointsResponse> clearAllBreakpointsAsync(int sessionId) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.clearAllBreakpointsRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.clearAllBreakpointsRequest();
            inValue.sessionId = sessionId;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).clearAllBreakpointsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.getTasksResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.getTasks(Zenrolia.Robotics.Soap.Proxies.ServerV2.getTasksRequest request) {
            return base.Channel.getTasks(request);
        }
        
        public Zenrolia.Robotics.Soap.Proxies.ServerV2.SoapTask[] getTasks(int sessionId) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getTasksRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.getTasksRequest();
            inValue.sessionId = sessionId;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getTasksResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).getTasks(inValue);
            return retVal.tasks;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.getTasksResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.getTasksAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.getTasksRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.getTasks(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.getTasksResponse> getTasksAsync(int sessionId) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getTasksRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.getTasksRequest();
            inValue.sessionId = sessionId;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).getTasksAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.taskSuspendResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.taskSuspend(Zenrolia.Robotics.Soap.Proxies.ServerV2.taskSuspendRequest request) {
            return base.Channel.taskSuspend(request);
        }
        
        public void taskSuspend(int sessionId, string taskName, string createdBy) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.taskSuspendRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.taskSuspendRequest();
            inValue.sessionId = sessionId;
            inValue.taskName = taskName;
            inValue.createdBy = createdBy;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.taskSuspendResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).taskSuspend(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.taskSuspendResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.taskSuspendAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.taskSuspendRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.taskSuspend(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.taskSuspendResponse> taskSuspendAsync(int sessionId, string taskName, string createdBy) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.taskSuspendRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.taskSuspendRequest();
            inValue.sessionId = sessionId;
            inValue.taskName = taskName;
            inValue.createdBy = createdBy;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).taskSuspendAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.taskResumeResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.taskResume(Zenrolia.Robotics.Soap.Proxies.ServerV2.taskResumeRequest request) {
            return base.Channel.taskResume(request);
        }
        
        public void taskResume(int sessionId, string taskName, string createdBy) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.taskResumeRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.taskResumeRequest();
            inValue.sessionId = sessionId;
            inValue.taskName = taskName;
            inValue.createdBy = createdBy;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.taskResumeResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).taskResume(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.taskResumeResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.taskResumeAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.taskResumeRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.taskResume(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.taskResumeResponse> taskResumeAsync(int sessionId, string taskName, string createdBy) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.taskResumeRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.taskResumeRequest();
            inValue.sessionId = sessionId;
            inValue.taskName = taskName;
            inValue.createdBy = createdBy;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).taskResumeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.taskKillResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.taskKill(Zenrolia.Robotics.Soap.Proxies.ServerV2.taskKillRequest request) {
            return base.Channel.taskKill(request);
        }
        
        public void taskKill(int sessionId, string taskName, string createdBy) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.taskKillRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.taskKillRequest();
            inValue.sessionId = sessionId;
            inValue.taskName = taskName;
            inValue.createdBy = createdBy;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.taskKillResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).taskKill(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.taskKillResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.taskKillAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.taskKillRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.taskKill(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.taskKillResponse> taskKillAsync(int sessionId, string taskName, string createdBy) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.taskKillRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.taskKillRequest();
            inValue.sessionId = sessionId;
            inValue.taskName = taskName;
            inValue.createdBy = createdBy;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).taskKillAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.taskStepResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.taskStep(Zenrolia.Robotics.Soap.Proxies.ServerV2.taskStepRequest request) {
            return base.Channel.taskStep(request);
        }
        
        public void taskStep(int sessionId, string taskName, string createdBy, Zenrolia.Robotics.Soap.Proxies.ServerV2.SoapTaskStep stepType) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.taskStepRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.taskStepRequest();
            inValue.sessionId = sessionId;
            inValue.taskName = taskName;
            inValue.createdBy = createdBy;
            inValue.stepType = stepType;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.taskStepResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).taskStep(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.taskStepResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.taskStepAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.taskStepRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.taskStep(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.taskStepResponse> taskStepAsync(int sessionId, string taskName, string createdBy, Zenrolia.Robotics.Soap.Proxies.ServerV2.SoapTaskStep stepType) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.taskStepRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.taskStepRequest();
            inValue.sessionId = sessionId;
            inValue.taskName = taskName;
            inValue.createdBy = createdBy;
            inValue.stepType = stepType;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).taskStepAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.subscribeToControllerEventsResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.subscribeToControllerEvents(Zenrolia.Robotics.Soap.Proxies.ServerV2.subscribeToControllerEventsRequest request) {
            return base.Channel.subscribeToControllerEvents(request);
        }
        
        public void subscribeToControllerEvents(int sessionId, string serviceUrl, int sendInterval) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.subscribeToControllerEventsRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.subscribeToControllerEventsRequest();
            inValue.sessionId = sessionId;
            inValue.serviceUrl = serviceUrl;
            inValue.sendInterval = sendInterval;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.subscribeToControllerEventsResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).subscribeToControllerEvents(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.subscribeToControllerEventsResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.subscribeToControllerEventsAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.subscribeToControllerEventsRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.subscribeToControllerEvents(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.subscribeToControllerEventsResponse> subscribeToControllerEventsAsync(int sessionId, string serviceUrl, int sendInterval) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.subscribeToControllerEventsRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.subscribeToControllerEventsRequest();
            inValue.sessionId = sessionId;
            inValue.serviceUrl = serviceUrl;
            inValue.sendInterval = sendInterval;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).subscribeToControllerEventsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.unsubscribeToControllerEventsResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.unsubscribeToControllerEvents(Zenrolia.Robotics.Soap.Proxies.ServerV2.unsubscribeToControllerEventsRequest request) {
            return base.Channel.unsubscribeToControllerEvents(request);
        }
        
        public void unsubscribeToControllerEvents(int sessionId) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.unsubscribeToControllerEventsRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.unsubscribeToControllerEventsRequest();
            inValue.sessionId = sessionId;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.unsubscribeToControllerEventsResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).unsubscribeToControllerEvents(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.unsubscribeToControllerEventsResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.unsubscribeToControllerEventsAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.unsubscribeToControllerEventsRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.unsubscribeToControllerEvents(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.unsubscribeToControllerEventsResponse> unsubscribeToControllerEventsAsync(int sessionId) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.unsubscribeToControllerEventsRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.unsubscribeToControllerEventsRequest();
            inValue.sessionId = sessionId;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).unsubscribeToControllerEventsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.getCallStackResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.getCallStack(Zenrolia.Robotics.Soap.Proxies.ServerV2.getCallStackRequest request) {
            return base.Channel.getCallStack(request);
        }
        
        public Zenrolia.Robotics.Soap.Proxies.ServerV2.SoapStackFrameAbstract[] getCallStack(int sessionId, string taskName, string createdBy) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getCallStackRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.getCallStackRequest();
            inValue.sessionId = sessionId;
            inValue.taskName = taskName;
            inValue.createdBy = createdBy;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getCallStackResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).getCallStack(inValue);
            return retVal.callStack;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.getCallStackResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.getCallStackAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.getCallStackRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.getCallStack(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.getCallStackResponse> getCallStackAsync(int sessionId, string taskName, string createdBy) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getCallStackRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.getCallStackRequest();
            inValue.sessionId = sessionId;
            inValue.taskName = taskName;
            inValue.createdBy = createdBy;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).getCallStackAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.getStackFrameResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.getStackFrame(Zenrolia.Robotics.Soap.Proxies.ServerV2.getStackFrameRequest request) {
            return base.Channel.getStackFrame(request);
        }
        
        public Zenrolia.Robotics.Soap.Proxies.ServerV2.MimeData getStackFrame(int sessionId, string taskName, string createdBy, int stackFrameIndex) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getStackFrameRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.getStackFrameRequest();
            inValue.sessionId = sessionId;
            inValue.taskName = taskName;
            inValue.createdBy = createdBy;
            inValue.stackFrameIndex = stackFrameIndex;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getStackFrameResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).getStackFrame(inValue);
            return retVal.data;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.getStackFrameResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.getStackFrameAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.getStackFrameRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.getStackFrame(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.getStackFrameResponse> getStackFrameAsync(int sessionId, string taskName, string createdBy, int stackFrameIndex) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getStackFrameRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.getStackFrameRequest();
            inValue.sessionId = sessionId;
            inValue.taskName = taskName;
            inValue.createdBy = createdBy;
            inValue.stackFrameIndex = stackFrameIndex;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).getStackFrameAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.getWatchesResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.getWatches(Zenrolia.Robotics.Soap.Proxies.ServerV2.getWatchesRequest request) {
            return base.Channel.getWatches(request);
        }
        
        public Zenrolia.Robotics.Soap.Proxies.ServerV2.MimeData getWatches(int sessionId, Zenrolia.Robotics.Soap.Proxies.ServerV2.SoapData[] watch) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getWatchesRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.getWatchesRequest();
            inValue.sessionId = sessionId;
            inValue.watch = watch;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getWatchesResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).getWatches(inValue);
            return retVal.data;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.getWatchesResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.getWatchesAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.getWatchesRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.getWatches(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.getWatchesResponse> getWatchesAsync(int sessionId, Zenrolia.Robotics.Soap.Proxies.ServerV2.SoapData[] watch) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getWatchesRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.getWatchesRequest();
            inValue.sessionId = sessionId;
            inValue.watch = watch;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).getWatchesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.execVal3Response Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.execVal3(Zenrolia.Robotics.Soap.Proxies.ServerV2.execVal3Request request) {
            return base.Channel.execVal3(request);
        }
        
        public Zenrolia.Robotics.Soap.Proxies.ServerV2.execVal3ReturnCode execVal3(int sessionId, string prjName, string taskName, string createdBy, int stackFrameIndex, string cmd, out string strOut) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.execVal3Request inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.execVal3Request();
            inValue.sessionId = sessionId;
            inValue.prjName = prjName;
            inValue.taskName = taskName;
            inValue.createdBy = createdBy;
            inValue.stackFrameIndex = stackFrameIndex;
            inValue.cmd = cmd;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.execVal3Response retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).execVal3(inValue);
            strOut = retVal.strOut;
            return retVal.retCode;
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.execVal3Response> execVal3Async(Zenrolia.Robotics.Soap.Proxies.ServerV2.execVal3Request request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.execVal3(request));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.setProjectAsModifiedResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.setProjectAsModified(Zenrolia.Robotics.Soap.Proxies.ServerV2.setProjectAsModifiedRequest request) {
            return base.Channel.setProjectAsModified(request);
        }
        
        public void setProjectAsModified(int sessionId, string prjName) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.setProjectAsModifiedRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.setProjectAsModifiedRequest();
            inValue.sessionId = sessionId;
            inValue.prjName = prjName;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.setProjectAsModifiedResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).setProjectAsModified(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.setProjectAsModifiedResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.setProjectAsModifiedAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.setProjectAsModifiedRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.setProjectAsModified(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.setProjectAsModifiedResponse> setProjectAsModifiedAsync(int sessionId, string prjName) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.setProjectAsModifiedRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.setProjectAsModifiedRequest();
            inValue.sessionId = sessionId;
            inValue.prjName = prjName;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).setProjectAsModifiedAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.setCurrentInstructionResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.setCurrentInstruction(Zenrolia.Robotics.Soap.Proxies.ServerV2.setCurrentInstructionRequest request) {
            return base.Channel.setCurrentInstruction(request);
        }
        
        public void setCurrentInstruction(int sessionId, string taskName, string createdBy, bool resetMotion, Zenrolia.Robotics.Soap.Proxies.ServerV2.SoapProgramLine line) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.setCurrentInstructionRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.setCurrentInstructionRequest();
            inValue.sessionId = sessionId;
            inValue.taskName = taskName;
            inValue.createdBy = createdBy;
            inValue.resetMotion = resetMotion;
            inValue.line = line;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.setCurrentInstructionResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).setCurrentInstruction(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.setCurrentInstructionResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.setCurrentInstructionAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.setCurrentInstructionRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.setCurrentInstruction(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.setCurrentInstructionResponse> setCurrentInstructionAsync(int sessionId, string taskName, string createdBy, bool resetMotion, Zenrolia.Robotics.Soap.Proxies.ServerV2.SoapProgramLine line) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.setCurrentInstructionRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.setCurrentInstructionRequest();
            inValue.sessionId = sessionId;
            inValue.taskName = taskName;
            inValue.createdBy = createdBy;
            inValue.resetMotion = resetMotion;
            inValue.line = line;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).setCurrentInstructionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.replaceLineResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.replaceLine(Zenrolia.Robotics.Soap.Proxies.ServerV2.replaceLineRequest request) {
            return base.Channel.replaceLine(request);
        }
        
        public Zenrolia.Robotics.Soap.Proxies.ServerV2.replaceLineReturnCode replaceLine(int sessionId, Zenrolia.Robotics.Soap.Proxies.ServerV2.SoapProgramLine line, string newLine, out string strOut) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.replaceLineRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.replaceLineRequest();
            inValue.sessionId = sessionId;
            inValue.line = line;
            inValue.newLine = newLine;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.replaceLineResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).replaceLine(inValue);
            strOut = retVal.strOut;
            return retVal.retCode;
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.replaceLineResponse> replaceLineAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.replaceLineRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.replaceLine(request));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.readIosResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.readIos(Zenrolia.Robotics.Soap.Proxies.ServerV2.readIosRequest request) {
            return base.Channel.readIos(request);
        }
        
        public Zenrolia.Robotics.Soap.Proxies.ServerV2.SoapPhysicalIoState[] readIos(int sessionId, string[] ios, bool xgetDescription) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.readIosRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.readIosRequest();
            inValue.sessionId = sessionId;
            inValue.ios = ios;
            inValue.xgetDescription = xgetDescription;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.readIosResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).readIos(inValue);
            return retVal.state;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.readIosResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.readIosAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.readIosRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.readIos(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.readIosResponse> readIosAsync(int sessionId, string[] ios, bool xgetDescription) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.readIosRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.readIosRequest();
            inValue.sessionId = sessionId;
            inValue.ios = ios;
            inValue.xgetDescription = xgetDescription;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).readIosAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.writeIosResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.writeIos(Zenrolia.Robotics.Soap.Proxies.ServerV2.writeIosRequest request) {
            return base.Channel.writeIos(request);
        }
        
        public Zenrolia.Robotics.Soap.Proxies.ServerV2.SoapPhysicalIoResponse[] writeIos(int sessionId, string[] ios, System.Nullable<double>[] values) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.writeIosRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.writeIosRequest();
            inValue.sessionId = sessionId;
            inValue.ios = ios;
            inValue.values = values;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.writeIosResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).writeIos(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.writeIosResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.writeIosAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.writeIosRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.writeIos(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.writeIosResponse> writeIosAsync(int sessionId, string[] ios, System.Nullable<double>[] values) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.writeIosRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.writeIosRequest();
            inValue.sessionId = sessionId;
            inValue.ios = ios;
            inValue.values = values;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).writeIosAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.lockIosResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.lockIos(Zenrolia.Robotics.Soap.Proxies.ServerV2.lockIosRequest request) {
            return base.Channel.lockIos(request);
        }
        
        public Zenrolia.Robotics.Soap.Proxies.ServerV2.SoapPhysicalIoResponse[] lockIos(int sessionId, string[] ios, System.Nullable<double>[] values) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.lockIosRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.lockIosRequest();
            inValue.sessionId = sessionId;
            inValue.ios = ios;
            inValue.values = values;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.lockIosResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).lockIos(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.lockIosResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.lockIosAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.lockIosRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.lockIos(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.lockIosResponse> lockIosAsync(int sessionId, string[] ios, System.Nullable<double>[] values) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.lockIosRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.lockIosRequest();
            inValue.sessionId = sessionId;
            inValue.ios = ios;
            inValue.values = values;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).lockIosAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.unlockIosResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.unlockIos(Zenrolia.Robotics.Soap.Proxies.ServerV2.unlockIosRequest request) {
            return base.Channel.unlockIos(request);
        }
        
        public Zenrolia.Robotics.Soap.Proxies.ServerV2.SoapPhysicalIoUnlockResponse[] unlockIos(int sessionId, string[] ios, bool xgetDescription) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.unlockIosRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.unlockIosRequest();
            inValue.sessionId = sessionId;
            inValue.ios = ios;
            inValue.xgetDescription = xgetDescription;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.unlockIosResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).unlockIos(inValue);
            return retVal.@out;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.unlockIosResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.unlockIosAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.unlockIosRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.unlockIos(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.unlockIosResponse> unlockIosAsync(int sessionId, string[] ios, bool xgetDescription) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.unlockIosRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.unlockIosRequest();
            inValue.sessionId = sessionId;
            inValue.ios = ios;
            inValue.xgetDescription = xgetDescription;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).unlockIosAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.lockAllIosResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.lockAllIos(Zenrolia.Robotics.Soap.Proxies.ServerV2.lockAllIosRequest request) {
            return base.Channel.lockAllIos(request);
        }
        
        public int lockAllIos(int sessionId) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.lockAllIosRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.lockAllIosRequest();
            inValue.sessionId = sessionId;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.lockAllIosResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).lockAllIos(inValue);
            return retVal.nbSuccess;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.lockAllIosResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.lockAllIosAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.lockAllIosRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.lockAllIos(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.lockAllIosResponse> lockAllIosAsync(int sessionId) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.lockAllIosRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.lockAllIosRequest();
            inValue.sessionId = sessionId;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).lockAllIosAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.lockAllIosResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.unlockAllIos(Zenrolia.Robotics.Soap.Proxies.ServerV2.unlockAllIosRequest request) {
            return base.Channel.unlockAllIos(request);
        }
        
        public int unlockAllIos(int sessionId) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.unlockAllIosRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.unlockAllIosRequest();
            inValue.sessionId = sessionId;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.lockAllIosResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).unlockAllIos(inValue);
            return retVal.nbSuccess;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.lockAllIosResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.unlockAllIosAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.unlockAllIosRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.unlockAllIos(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.lockAllIosResponse> unlockAllIosAsync(int sessionId) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.unlockAllIosRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.unlockAllIosRequest();
            inValue.sessionId = sessionId;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).unlockAllIosAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.getAllPhysicalIosResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.getAllPhysicalIos(Zenrolia.Robotics.Soap.Proxies.ServerV2.getAllPhysicalIosRequest request) {
            return base.Channel.getAllPhysicalIos(request);
        }
        
        public Zenrolia.Robotics.Soap.Proxies.ServerV2.MimeData getAllPhysicalIos(int sessionId) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getAllPhysicalIosRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.getAllPhysicalIosRequest();
            inValue.sessionId = sessionId;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getAllPhysicalIosResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).getAllPhysicalIos(inValue);
            return retVal.data;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.getAllPhysicalIosResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.getAllPhysicalIosAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.getAllPhysicalIosRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.getAllPhysicalIos(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.getAllPhysicalIosResponse> getAllPhysicalIosAsync(int sessionId) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getAllPhysicalIosRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.getAllPhysicalIosRequest();
            inValue.sessionId = sessionId;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).getAllPhysicalIosAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.getRobotDhParametersResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.getRobotDhParameters(Zenrolia.Robotics.Soap.Proxies.ServerV2.getRobotDhParametersRequest request) {
            return base.Channel.getRobotDhParameters(request);
        }
        
        public Zenrolia.Robotics.Soap.Proxies.ServerV2.SoapDhParameters[] getRobotDhParameters(int sessionId, int robot, out double lastDParam) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getRobotDhParametersRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.getRobotDhParametersRequest();
            inValue.sessionId = sessionId;
            inValue.robot = robot;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getRobotDhParametersResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).getRobotDhParameters(inValue);
            lastDParam = retVal.lastDParam;
            return retVal.dhParametersArray;
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.getRobotDhParametersResponse> getRobotDhParametersAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.getRobotDhParametersRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.getRobotDhParameters(request));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.getProjectResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.getProject(Zenrolia.Robotics.Soap.Proxies.ServerV2.getProjectRequest request) {
            return base.Channel.getProject(request);
        }
        
        public byte[] getProject(int sessionId, string name) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getProjectRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.getProjectRequest();
            inValue.sessionId = sessionId;
            inValue.name = name;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getProjectResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).getProject(inValue);
            return retVal.data;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.getProjectResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.getProjectAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.getProjectRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.getProject(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.getProjectResponse> getProjectAsync(int sessionId, string name) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.getProjectRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.getProjectRequest();
            inValue.sessionId = sessionId;
            inValue.name = name;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).getProjectAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.loadProjectAsyncResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.loadProjectAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.loadProjectAsyncRequest request) {
            return base.Channel.loadProjectAsync(request);
        }
        
        public void loadProjectAsync(int sessionId, string applicationPath) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.loadProjectAsyncRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.loadProjectAsyncRequest();
            inValue.sessionId = sessionId;
            inValue.applicationPath = applicationPath;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.loadProjectAsyncResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).loadProjectAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.loadProjectAsyncResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.loadProjectAsyncAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.loadProjectAsyncRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.loadProjectAsync(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.loadProjectAsyncResponse> loadProjectAsyncAsync(int sessionId, string applicationPath) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.loadProjectAsyncRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.loadProjectAsyncRequest();
            inValue.sessionId = sessionId;
            inValue.applicationPath = applicationPath;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).loadProjectAsyncAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.startApplicationResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.startApplication(Zenrolia.Robotics.Soap.Proxies.ServerV2.startApplicationRequest request) {
            return base.Channel.startApplication(request);
        }
        
        public void startApplication(int sessionId, string applicationPath) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.startApplicationRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.startApplicationRequest();
            inValue.sessionId = sessionId;
            inValue.applicationPath = applicationPath;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.startApplicationResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).startApplication(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.startApplicationResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.startApplicationAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.startApplicationRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.startApplication(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.startApplicationResponse> startApplicationAsync(int sessionId, string applicationPath) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.startApplicationRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.startApplicationRequest();
            inValue.sessionId = sessionId;
            inValue.applicationPath = applicationPath;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).startApplicationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.stopApplicationResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.stopApplication(Zenrolia.Robotics.Soap.Proxies.ServerV2.stopApplicationRequest request) {
            return base.Channel.stopApplication(request);
        }
        
        public void stopApplication(int sessionId) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.stopApplicationRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.stopApplicationRequest();
            inValue.sessionId = sessionId;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.stopApplicationResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).stopApplication(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.stopApplicationResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.stopApplicationAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.stopApplicationRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.stopApplication(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.stopApplicationResponse> stopApplicationAsync(int sessionId) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.stopApplicationRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.stopApplicationRequest();
            inValue.sessionId = sessionId;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).stopApplicationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Zenrolia.Robotics.Soap.Proxies.ServerV2.stopAndUnloadAllResponse Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.stopAndUnloadAll(Zenrolia.Robotics.Soap.Proxies.ServerV2.stopAndUnloadAllRequest request) {
            return base.Channel.stopAndUnloadAll(request);
        }
        
        public void stopAndUnloadAll(int sessionId) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.stopAndUnloadAllRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.stopAndUnloadAllRequest();
            inValue.sessionId = sessionId;
            Zenrolia.Robotics.Soap.Proxies.ServerV2.stopAndUnloadAllResponse retVal = ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).stopAndUnloadAll(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.stopAndUnloadAllResponse> Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType.stopAndUnloadAllAsync(Zenrolia.Robotics.Soap.Proxies.ServerV2.stopAndUnloadAllRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.stopAndUnloadAll(request));
        }
        
        public System.Threading.Tasks.Task<Zenrolia.Robotics.Soap.Proxies.ServerV2.stopAndUnloadAllResponse> stopAndUnloadAllAsync(int sessionId) {
            Zenrolia.Robotics.Soap.Proxies.ServerV2.stopAndUnloadAllRequest inValue = new Zenrolia.Robotics.Soap.Proxies.ServerV2.stopAndUnloadAllRequest();
            inValue.sessionId = sessionId;
            return ((Zenrolia.Robotics.Soap.Proxies.ServerV2.CS8ServerV2PortType)(this)).stopAndUnloadAllAsync(inValue);
        }
    }
}
