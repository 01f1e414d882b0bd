//------------------------------------------------------------------------------
// The client of the companion OpenApi web service (web reference "FxOpenApiWebservice", service OAPIService), which
// starts and stops the three OpenAPI browser services; written by hand in the style of a generated web-reference
// proxy, with only the operations this service calls.
//------------------------------------------------------------------------------

namespace WelsaRix.OpenApi.Service.FxOpenApiWebservice {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="OAPIServiceSoap", Namespace="http://tempuri.org/")]
    public partial class OAPIService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public OAPIService() {
            // The address is taken from the application settings at construction time. Each
            // instance can then be moved on its own by setting Url.
            this.Url = global::WelsaRix.OpenApi.Service.Properties.Settings.Default.WelsaRix_OpenApi_Service_FxOpenApiWebservice_OAPIService;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/StopAllService", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] StopAllService() {
            // The operation has no parameters, so the empty array sends StopAllService with an
            // empty wrapped request element.
            object[] results = this.Invoke("StopAllService", new object[0]);
            // The single return element is already deserialized as a string array, because this
            // method declares that return type.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IsServiceRunning", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsServiceRunning(string serviceName) {
            // The service name is the only request element. The server decides what names it
            // recognises; nothing here checks the name.
            object[] results = this.Invoke("IsServiceRunning", new object[] {
                        serviceName});
            // The reply is one boolean, unboxed from the result array.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/StartService", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string StartService(string serviceName) {
            // This call blocks until the companion service answers. A SOAP fault becomes an
            // exception rather than a returned string.
            object[] results = this.Invoke("StartService", new object[] {
                        serviceName});
            // The string reply is passed back unchanged, and the caller reads its meaning.
            return ((string)(results[0]));
        }
    }
}
