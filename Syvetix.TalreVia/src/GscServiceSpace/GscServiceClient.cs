namespace Syvetix.TalreVia.GscServiceSpace {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GscServiceClient : System.ServiceModel.ClientBase<IGscService>, IGscService {
        
        public GscServiceClient(string clientUsername, string clientPassword, bool notUsed) {
            this.ClientCredentials.UserName.UserName = clientUsername;
            this.ClientCredentials.UserName.Password = clientPassword;
        }
        
        public GscServiceClient() { 
        }
        
        public GscServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GscServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GscServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GscServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string HelloWorld() {
            return base.Channel.HelloWorld();
        }
        
        public Syvetix.TalreVia.GscServiceSpace.ServiceRegistrationInfo GetRegistrationInfo(out string error, string companyname, string regkey, string theirID) {
            return base.Channel.GetRegistrationInfo(out error, companyname, regkey, theirID);
        }
    }
}
