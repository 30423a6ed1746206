namespace IP查询小助手.IPServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://WebXml.com.cn/", ConfigurationName="IPServiceReference.IpAddressSearchWebServiceSoap")]
    public interface IpAddressSearchWebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://WebXml.com.cn/getCountryCityByIp", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BegingetCountryCityByIp(string theIpAddress, System.AsyncCallback callback, object asyncState);
        
        string[] EndgetCountryCityByIp(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://WebXml.com.cn/getGeoIPContext", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BegingetGeoIPContext(System.AsyncCallback callback, object asyncState);
        
        string[] EndgetGeoIPContext(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://WebXml.com.cn/getVersionTime", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BegingetVersionTime(System.AsyncCallback callback, object asyncState);
        
        string EndgetVersionTime(System.IAsyncResult result);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class getCountryCityByIpCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public getCountryCityByIpCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string[] Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class IpAddressSearchWebServiceSoapClient : System.ServiceModel.ClientBase<IP查询小助手.IPServiceReference.IpAddressSearchWebServiceSoap> {
        
        private BeginOperationDelegate onBegingetCountryCityByIpDelegate;
        
        private EndOperationDelegate onEndgetCountryCityByIpDelegate;
        
        private System.Threading.SendOrPostCallback ongetCountryCityByIpCompletedDelegate;
        
        public IpAddressSearchWebServiceSoapClient() : 
                base(new System.ServiceModel.BasicHttpBinding(), IpAddressSearchWebServiceSoapClient.GetEndpointAddress()) {
        }
        
        public event System.EventHandler<getCountryCityByIpCompletedEventArgs> getCountryCityByIpCompleted;
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress() {
            System.Xml.Linq.XDocument config = System.Xml.Linq.XDocument.Load(System.IO.Path.Combine(System.AppContext.BaseDirectory, "ServiceReferences.ClientConfig"));
            System.Xml.Linq.XElement endpoint = System.Linq.Enumerable.First(config.Descendants("endpoint"), e => ((string)(e.Attribute("name")) == "IpAddressSearchWebServiceSoap"));
            return new System.ServiceModel.EndpointAddress((string)(endpoint.Attribute("address")));
        }
        
        private System.IAsyncResult OnBegingetCountryCityByIp(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string theIpAddress = ((string)(inValues[0]));
            return base.Channel.BegingetCountryCityByIp(theIpAddress, callback, asyncState);
        }
        
        private object[] OnEndgetCountryCityByIp(System.IAsyncResult result) {
            string[] retVal = base.Channel.EndgetCountryCityByIp(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetCountryCityByIpCompleted(object state) {
            if ((this.getCountryCityByIpCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.getCountryCityByIpCompleted(this, new getCountryCityByIpCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getCountryCityByIpAsync(string theIpAddress) {
            if ((this.onBegingetCountryCityByIpDelegate == null)) {
                this.onBegingetCountryCityByIpDelegate = new BeginOperationDelegate(this.OnBegingetCountryCityByIp);
            }
            if ((this.onEndgetCountryCityByIpDelegate == null)) {
                this.onEndgetCountryCityByIpDelegate = new EndOperationDelegate(this.OnEndgetCountryCityByIp);
            }
            if ((this.ongetCountryCityByIpCompletedDelegate == null)) {
                this.ongetCountryCityByIpCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetCountryCityByIpCompleted);
            }
            base.InvokeAsync(this.onBegingetCountryCityByIpDelegate, new object[] {
                        theIpAddress}, this.onEndgetCountryCityByIpDelegate, this.ongetCountryCityByIpCompletedDelegate, null);
        }
    }
}
