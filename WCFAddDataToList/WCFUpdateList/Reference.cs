namespace WCFAddDataToList.WCFUpdateList {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WCFUpdateList.ISPListService")]
    public interface ISPListService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISPListService/updateBlog", ReplyAction="http://tempuri.org/ISPListService/updateBlogResponse")]
        void updateBlog(string SPSite, string blogTitle, string blogContent, string blogAuthor);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SPListServiceClient : System.ServiceModel.ClientBase<WCFAddDataToList.WCFUpdateList.ISPListService>, WCFAddDataToList.WCFUpdateList.ISPListService {
        
        public SPListServiceClient() {
        }
        
        public SPListServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SPListServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SPListServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SPListServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void updateBlog(string SPSite, string blogTitle, string blogContent, string blogAuthor) {
            base.Channel.updateBlog(SPSite, blogTitle, blogContent, blogAuthor);
        }
    }
}
