// The Obrefen CUI registration web service proxy (cuiregistration/1, a device's app registry), in the
// form wsdl.exe generates for a WSE 3 client; the first commit holds its enum and delegates
// (RegistrationTypes.cs) and its callers (EIPRegistrationHelper in AbacusBGCodeBehind.cs). Its message
// types are those of the MpsClientMfpHost's CUI registration proxy (103's CuiRegistrationTypes.cs).
namespace Abacus.Security.AbacusProxyServer {
    using Mps.Client.Mfp.Obrefen.Deployment.CuiRegistrationServiceProxy;
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CUIRegistrationBinding", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class CUIRegistrationService : Microsoft.Web.Services3.WebServicesClientProtocol {
        
        /// <remarks/>
        public CUIRegistrationService() {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.obrefen.com/webservices/office/cuiregistration/1/GetInterfaceVersion", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetInterfaceVersionResponse", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
        public InterfaceVersion GetInterfaceVersion([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")] GetInterfaceVersionRequest GetInterfaceVersionRequest) {
            object[] results = this.Invoke("GetInterfaceVersion", new object[] {
                        GetInterfaceVersionRequest});
            return ((InterfaceVersion)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.obrefen.com/webservices/office/cuiregistration/1/ListRegistrations", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlArrayAttribute("ListRegistrationsResponse", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("Registration", IsNullable=false)]
        public ListRegistrationsResponseElement[] ListRegistrations([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")] ListRegistrationsRequest ListRegistrationsRequest) {
            object[] results = this.Invoke("ListRegistrations", new object[] {
                        ListRegistrationsRequest});
            return ((ListRegistrationsResponseElement[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.obrefen.com/webservices/office/cuiregistration/1/GetRegistration", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetRegistrationResponse", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
        public GetRegistrationResponse GetRegistration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")] GetRegistrationRequest GetRegistrationRequest) {
            object[] results = this.Invoke("GetRegistration", new object[] {
                        GetRegistrationRequest});
            return ((GetRegistrationResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.obrefen.com/webservices/office/cuiregistration/1/DeleteRegistration", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeleteRegistrationResponse", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
        public DeleteRegistrationResponse DeleteRegistration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")] DeleteRegistrationRequest DeleteRegistrationRequest) {
            object[] results = this.Invoke("DeleteRegistration", new object[] {
                        DeleteRegistrationRequest});
            return ((DeleteRegistrationResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.obrefen.com/webservices/office/cuiregistration/1/PutRegistration", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("PutRegistrationResponse", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
        public ChecksumResponse PutRegistration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")] PutRegistrationRequest PutRegistrationRequest) {
            object[] results = this.Invoke("PutRegistration", new object[] {
                        PutRegistrationRequest});
            return ((ChecksumResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.obrefen.com/webservices/office/cuiregistration/1/UpdateRegistration", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateRegistrationResponse", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
        public ChecksumResponse UpdateRegistration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")] UpdateRegistrationRequest UpdateRegistrationRequest) {
            object[] results = this.Invoke("UpdateRegistration", new object[] {
                        UpdateRegistrationRequest});
            return ((ChecksumResponse)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetInterfaceVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetInterfaceVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public InterfaceVersion Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((InterfaceVersion)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ListRegistrationsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ListRegistrationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ListRegistrationsResponseElement[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ListRegistrationsResponseElement[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetRegistrationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetRegistrationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public GetRegistrationResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetRegistrationResponse)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DeleteRegistrationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeleteRegistrationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public DeleteRegistrationResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DeleteRegistrationResponse)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PutRegistrationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal PutRegistrationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ChecksumResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ChecksumResponse)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateRegistrationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateRegistrationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ChecksumResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ChecksumResponse)(this.results[0]));
            }
        }
    }
}
