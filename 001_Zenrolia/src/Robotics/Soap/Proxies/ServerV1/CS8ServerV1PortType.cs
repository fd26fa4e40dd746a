namespace Zenrolia.Robotics.Soap.Proxies.ServerV1 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:CS8ServerV1", ConfigurationName="Zenrolia.Robotics.Soap.Proxies.ServerV1.CS8ServerV1PortType")]
    public interface CS8ServerV1PortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerException), Action="", Name="ServerException", Namespace="CS8ServerV0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getApplicationsResponse getApplications(getApplicationsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<getApplicationsResponse> getApplicationsAsync(getApplicationsRequest request);
    }
    
    // The task variants run the synchronous operation: Mono's channel does not read message contracts in task-based operations.
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CS8ServerV1PortTypeClient : System.ServiceModel.ClientBase<CS8ServerV1PortType>, CS8ServerV1PortType {
        
        public CS8ServerV1PortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getApplicationsResponse CS8ServerV1PortType.getApplications(getApplicationsRequest request) {
            return base.Channel.getApplications(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getApplicationsResponse> CS8ServerV1PortType.getApplicationsAsync(getApplicationsRequest request) {
            return System.Threading.Tasks.Task.Run(() => base.Channel.getApplications(request));
        }
        
        public System.Threading.Tasks.Task<getApplicationsResponse> getApplicationsAsync(int sessionId) {
            getApplicationsRequest inValue = new getApplicationsRequest();
            inValue.sessionId = sessionId;
            return ((CS8ServerV1PortType)(this)).getApplicationsAsync(inValue);
        }
    }
}
