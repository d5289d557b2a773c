namespace com.obrotro.wi.authservice.aspnetproxy.generated {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.26")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetAccessInformationResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LogoutResult))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://obrotro.com/SecureAccessManager/AuthenticationService/V3.0")]
    public abstract class Result {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.26")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://obrotro.com/SecureAccessManager/AuthenticationService/V3.0")]
    public class GetAccessInformationResult : Result {
        
        private int statusCodeField;
        
        private string statusStringField;
        
        private string clientAddressField;
        
        private string farmNameField;

        private string farmIdField;
 
        private string mpsAccessModeField;
        
        private string mpsClientNameField;
        
        private string[] smartAccessConditionsField;
        
        /// <remarks/>
        public int StatusCode {
            get {
                return this.statusCodeField;
            }
            set {
                this.statusCodeField = value;
            }
        }
        
        /// <remarks/>
        public string StatusString {
            get {
                return this.statusStringField;
            }
            set {
                this.statusStringField = value;
            }
        }
        
        /// <remarks/>
        public string ClientAddress {
            get {
                return this.clientAddressField;
            }
            set {
                this.clientAddressField = value;
            }
        }
        
        /// <remarks/>
        public string FarmName {
            get {
                return this.farmNameField;
            }
            set {
                this.farmNameField = value;
            }
        }
        
        /// <remarks/>
        public string FarmId {
            get {
                return this.farmIdField;
            }
            set {
                this.farmIdField = value;
            }
        }

        /// <remarks/>
        public string MpsAccessMode {
            get {
                return this.mpsAccessModeField;
            }
            set {
                this.mpsAccessModeField = value;
            }
        }
        
        /// <remarks/>
        public string MpsClientName {
            get {
                return this.mpsClientNameField;
            }
            set {
                this.mpsClientNameField = value;
            }
        }
        
        /// <remarks/>
        public string[] SmartAccessConditions {
            get {
                return this.smartAccessConditionsField;
            }
            set {
                this.smartAccessConditionsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.26")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://obrotro.com/SecureAccessManager/AuthenticationService/V3.0")]
    public class LogoutResult : Result {
        
        private int statusCodeField;
        
        private string statusStringField;
        
        /// <remarks/>
        public int StatusCode {
            get {
                return this.statusCodeField;
            }
            set {
                this.statusCodeField = value;
            }
        }
        
        /// <remarks/>
        public string StatusString {
            get {
                return this.statusStringField;
            }
            set {
                this.statusStringField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.26")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AuthenticationServiceSoap", Namespace="http://obrotro.com/SecureAccessManager/AuthenticationService/V3.0")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Result))]
    public class AuthenticationServiceSoap : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetAccessInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback LogoutOperationCompleted;
        
        /// <remarks/>
        public AuthenticationServiceSoap() {
        }
        
        /// <remarks/>
        public event GetAccessInformationCompletedEventHandler GetAccessInformationCompleted;
        
        /// <remarks/>
        public event LogoutCompletedEventHandler LogoutCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://obrotro.com/SecureAccessManager/AuthenticationService/V3.0/GetAccessInf" +
            "ormation", RequestNamespace="http://obrotro.com/SecureAccessManager/AuthenticationService/V3.0", ResponseNamespace="http://obrotro.com/SecureAccessManager/AuthenticationService/V3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetAccessInformationResult GetAccessInformation(string sessionId, string username, string domain) {
            object[] results = this.Invoke("GetAccessInformation", new object[] {
                        sessionId,
                        username,
                        domain});
            return ((GetAccessInformationResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAccessInformation(string sessionId, string username, string domain, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAccessInformation", new object[] {
                        sessionId,
                        username,
                        domain}, callback, asyncState);
        }
        
        /// <remarks/>
        public GetAccessInformationResult EndGetAccessInformation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetAccessInformationResult)(results[0]));
        }
        
        /// <remarks/>
        public void GetAccessInformationAsync(string sessionId, string username, string domain) {
            this.GetAccessInformationAsync(sessionId, username, domain, null);
        }
        
        /// <remarks/>
        public void GetAccessInformationAsync(string sessionId, string username, string domain, object userState) {
            if ((this.GetAccessInformationOperationCompleted == null)) {
                this.GetAccessInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAccessInformationOperationCompleted);
            }
            this.InvokeAsync("GetAccessInformation", new object[] {
                        sessionId,
                        username,
                        domain}, this.GetAccessInformationOperationCompleted, userState);
        }
        
        private void OnGetAccessInformationOperationCompleted(object arg) {
            if ((this.GetAccessInformationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAccessInformationCompleted(this, new GetAccessInformationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://obrotro.com/SecureAccessManager/AuthenticationService/V3.0/Logout", RequestNamespace="http://obrotro.com/SecureAccessManager/AuthenticationService/V3.0", ResponseNamespace="http://obrotro.com/SecureAccessManager/AuthenticationService/V3.0", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LogoutResult Logout(string sessionId, string username, string domain) {
            object[] results = this.Invoke("Logout", new object[] {
                        sessionId,
                        username,
                        domain});
            return ((LogoutResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLogout(string sessionId, string username, string domain, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Logout", new object[] {
                        sessionId,
                        username,
                        domain}, callback, asyncState);
        }
        
        /// <remarks/>
        public LogoutResult EndLogout(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LogoutResult)(results[0]));
        }
        
        /// <remarks/>
        public void LogoutAsync(string sessionId, string username, string domain) {
            this.LogoutAsync(sessionId, username, domain, null);
        }
        
        /// <remarks/>
        public void LogoutAsync(string sessionId, string username, string domain, object userState) {
            if ((this.LogoutOperationCompleted == null)) {
                this.LogoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogoutOperationCompleted);
            }
            this.InvokeAsync("Logout", new object[] {
                        sessionId,
                        username,
                        domain}, this.LogoutOperationCompleted, userState);
        }
        
        private void OnLogoutOperationCompleted(object arg) {
            if ((this.LogoutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LogoutCompleted(this, new LogoutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.26")]
    public delegate void GetAccessInformationCompletedEventHandler(object sender, GetAccessInformationCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.26")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetAccessInformationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetAccessInformationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public GetAccessInformationResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetAccessInformationResult)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.26")]
    public delegate void LogoutCompletedEventHandler(object sender, LogoutCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.26")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LogoutCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal LogoutCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public LogoutResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LogoutResult)(this.results[0]));
            }
        }
    }
}
