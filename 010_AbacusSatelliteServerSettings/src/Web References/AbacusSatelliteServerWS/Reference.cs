// Client proxy of the satellite server's web service (AbacusSatelliteServer.asmx of the AbacusAuth site),
// in the form wsdl.exe gives for the operations this application calls.
namespace AbacusSatelliteServerSettings.AbacusSatelliteServerWS {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AbacusSatelliteServerSoap", Namespace="http://tempuri.org/")]
    public partial class AbacusSatelliteServer : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Completion callback for CheckStatusAsync, created on first use and reused by later calls
        /// on the same proxy.
        /// </summary>
        private System.Threading.SendOrPostCallback CheckStatusOperationCompleted;
        
        /// <summary>
        /// Same role for RegisterAsync.
        /// </summary>
        private System.Threading.SendOrPostCallback RegisterOperationCompleted;
        
        /// <summary>
        /// Url comes from the application settings, whose default is the localhost AbacusAuth
        /// address, so a config-file value changes the target without a rebuild.
        /// </summary>
        public AbacusSatelliteServer() {
            this.Url = global::AbacusSatelliteServerSettings.Properties.Settings.Default.AbacusSatelliteServerSettings_AbacusSatelliteServerWS_AbacusSatelliteServer;
        }
        
        /// <summary>
        /// Raised when a CheckStatusAsync call finishes, whether it failed or not; without a
        /// subscriber the outcome is dropped.
        /// </summary>
        public event CheckStatusCompletedEventHandler CheckStatusCompleted;
        
        public event RegisterCompletedEventHandler RegisterCompleted;
        
        /// <summary>
        /// A synchronous SOAP call with no arguments; Invoke returns the response's values in an
        /// array whose first element is the return value, cast here to bool.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateCache", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateCache() {
            object[] results = this.Invoke("UpdateCache", new object[0]);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// The response element is nullable, so a nil reply reaches the caller as a null
        /// SatelliteWSResponse.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", IsNullable=true)]
        public SatelliteWSResponse CheckStatus(string strdata) {
            object[] results = this.Invoke("CheckStatus", new object[] {
                        strdata});
            return ((SatelliteWSResponse)(results[0]));
        }
        
        /// <summary>
        /// Passes a null user state, so the completion arguments carry null in UserState.
        /// </summary>
        public void CheckStatusAsync(string strdata) {
            this.CheckStatusAsync(strdata, null);
        }
        
        public void CheckStatusAsync(string strdata, object userState) {
            if ((this.CheckStatusOperationCompleted == null)) {
                this.CheckStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckStatusOperationCompleted);
            }
            // InvokeAsync returns at once; when the call ends, the callback is posted through the
            // proxy's async operation, normally to the synchronization context of the starting
            // thread, such as a form's UI thread.
            this.InvokeAsync("CheckStatus", new object[] {
                        strdata}, this.CheckStatusOperationCompleted, userState);
        }
        
        private void OnCheckStatusOperationCompleted(object arg) {
            if ((this.CheckStatusCompleted != null)) {
                // The posted argument is the InvokeCompletedEventArgs holding the results array,
                // any error, the cancel flag and the user state, all passed on into the typed
                // event arguments.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckStatusCompleted(this, new CheckStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes no arguments; like CheckStatus, its nullable response can come back null.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Register", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", IsNullable=true)]
        public SatelliteWSResponse Register() {
            object[] results = this.Invoke("Register", new object[0]);
            return ((SatelliteWSResponse)(results[0]));
        }
        
        /// <summary>
        /// Null user state, as with CheckStatusAsync.
        /// </summary>
        public void RegisterAsync() {
            this.RegisterAsync(null);
        }
        
        public void RegisterAsync(object userState) {
            if ((this.RegisterOperationCompleted == null)) {
                this.RegisterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterOperationCompleted);
            }
            this.InvokeAsync("Register", new object[0], this.RegisterOperationCompleted, userState);
        }
        
        private void OnRegisterOperationCompleted(object arg) {
            if ((this.RegisterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterCompleted(this, new RegisterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The request goes on the wire as an element named VerifyCacheRequest, not under its
        /// parameter name; VerifySatelliteData is the caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/LookupData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", IsNullable=true)]
        public SatelliteWSResponse LookupData([System.Xml.Serialization.XmlElementAttribute("VerifyCacheRequest", IsNullable=true)] LookupDataRequest oRequest) {
            object[] results = this.Invoke("LookupData", new object[] {
                        oRequest});
            return ((SatelliteWSResponse)(results[0]));
        }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SatelliteWSResponse {
        
        /// <summary>
        /// All four response fields travel as XML attributes of the response element;
        /// VerifySatelliteData reads errormessage as the record ID when status is true and as the
        /// reason otherwise.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string errormessage;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string info;
        
        /// <summary>
        /// A missing status attribute deserializes as false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool status;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string errornumber;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class LookupDataRequest {
        
        /// <summary>
        /// The field name datattype is also the attribute name on the wire.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bellaVia datattype;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public eSourceType sourcetype;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value;
    }
    
    /// <summary>
    /// XmlSerializer writes enum members by name, so the service matches on these names, and their
    /// order matters only inside this program; the dialog lists User_Name before User_Pin
    /// regardless.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum bellaVia {
        DataType_Unknown,
        User_Pin,
        User_Name,
        Device_Serial,
        Device_IPAddress,
        Device_Name,
    }
    
    /// <summary>
    /// Lookup source; the dialog always sends Source_Database.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum eSourceType {
        Source_Unknown,
        Source_Cache,
        Source_Database,
    }
    
    public delegate void CheckStatusCompletedEventHandler(object sender, CheckStatusCompletedEventArgs e);
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CheckStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Raw results array from InvokeCompletedEventArgs; element 0 is the SOAP return value.
        /// </summary>
        private object[] results;
        
        internal CheckStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// RaiseExceptionIfNecessary throws a TargetInvocationException wrapping Error when the
        /// call failed and an InvalidOperationException when it was cancelled, so read Result only
        /// after checking Error and Cancelled, or inside a try.
        /// </summary>
        public SatelliteWSResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SatelliteWSResponse)(this.results[0]));
            }
        }
    }
    
    public delegate void RegisterCompletedEventHandler(object sender, RegisterCompletedEventArgs e);
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RegisterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Same shape as in CheckStatusCompletedEventArgs.
        /// </summary>
        private object[] results;
        
        internal RegisterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Same failure rules as CheckStatusCompletedEventArgs.Result.
        /// </summary>
        public SatelliteWSResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SatelliteWSResponse)(this.results[0]));
            }
        }
    }
}
