/*
 * SOAP client proxy for a device's smart authentication endpoint, offering three operations that
 * each run either blocking or as a Begin/End pair. Every call goes through the
 * SoapHttpClientProtocol Invoke, BeginInvoke or EndInvoke methods, keyed by operation name. The
 * request object is sent as the bare body element, and the single returned element is cast to the
 * expected type. The constructor also changes process-wide ServicePointManager settings for
 * certificate validation and TLS protocols, so creating a proxy affects other HTTPS connections in
 * the same process.
 */
namespace xrxDevice {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SmartAuthDevice", Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")]
    public class SmartAuthDeviceService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Created on the first construction and reused afterwards, so every instance passes the
        /// same delegate object.
        /// </summary>
        private static System.Net.Security.RemoteCertificateValidationCallback s_acceptDeviceCertificate;

        public SmartAuthDeviceService() {
            // Default endpoint; SmartAuthDeviceClientHelper replaces Url with the device address
            // right after constructing the proxy.
            this.Url = "http://localhost/webservices/office/smart_auth/1";
            // Whatever callback is already installed process-wide is read here so that it is
            // combined with, not replaced by, the device callback.
            System.Net.Security.RemoteCertificateValidationCallback prevRemoteValidation = System.Net.ServicePointManager.ServerCertificateValidationCallback;
            if (s_acceptDeviceCertificate == null)
            {
                s_acceptDeviceCertificate = new System.Net.Security.RemoteCertificateValidationCallback(AcceptDeviceCertificate);
            }
            System.Net.ServicePointManager.ServerCertificateValidationCallback = (System.Net.Security.RemoteCertificateValidationCallback)System.Delegate.Combine(prevRemoteValidation, s_acceptDeviceCertificate);
                
                // ServicePointManager settings are static, so this set of protocols applies to
                // every later connection the process opens, not only this proxy's, and it is
                // assigned again on each construction.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;

            MirrorPlus.FrameWork.LogManagement.LogManager.Trace("SmartAuthDeviceService.SecurityProtocol:" + System.Net.ServicePointManager.SecurityProtocol);
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("VoidResponse", Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")]
        public VoidResponse InitiateLogin([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")] InitiateLoginRequest InitiateLoginRequest) {
            // With bare parameter style the request object becomes the SOAP body itself, and
            // results[0] holds the deserialized VoidResponse element.
            object[] results = this.Invoke("InitiateLogin", new object[] {
                        InitiateLoginRequest});
            return ((VoidResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInitiateLogin(InitiateLoginRequest InitiateLoginRequest, System.AsyncCallback callback, object asyncState) {
            // Returns immediately; the IAsyncResult handed to callback or returned here must be
            // passed to EndInitiateLogin to get the response or the fault.
            return this.BeginInvoke("InitiateLogin", new object[] {
                        InitiateLoginRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public VoidResponse EndInitiateLogin(System.IAsyncResult asyncResult) {
            // Waits for the call begun by BeginInitiateLogin if it is still running, and rethrows
            // any exception the call raised.
            object[] results = this.EndInvoke(asyncResult);
            return ((VoidResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("VoidResponse", Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")]
        public VoidResponse ForceLogout([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")] ForceLogoutRequest ForceLogoutRequest) {
            // Same pattern as InitiateLogin: a SOAP fault from the device surfaces here as a
            // SoapException.
            object[] results = this.Invoke("ForceLogout", new object[] {
                        ForceLogoutRequest});
            return ((VoidResponse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginForceLogout(ForceLogoutRequest ForceLogoutRequest, System.AsyncCallback callback, object asyncState) {
            // Must be paired with EndForceLogout on the same IAsyncResult.
            return this.BeginInvoke("ForceLogout", new object[] {
                        ForceLogoutRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public VoidResponse EndForceLogout(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VoidResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("InterfaceVersion", Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")]
        public InterfaceVersion GetInterfaceVersion([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")] GetInterfaceVersionRequest GetInterfaceVersionRequest) {
            // Unlike the other two operations, the response here is an InterfaceVersion element
            // rather than a VoidResponse.
            object[] results = this.Invoke("GetInterfaceVersion", new object[] {
                        GetInterfaceVersionRequest});
            return ((InterfaceVersion)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetInterfaceVersion(GetInterfaceVersionRequest GetInterfaceVersionRequest, System.AsyncCallback callback, object asyncState) {
            // Must be paired with EndGetInterfaceVersion on the same IAsyncResult.
            return this.BeginInvoke("GetInterfaceVersion", new object[] {
                        GetInterfaceVersionRequest}, callback, asyncState);
        }
        
        /// <remarks/>
        public InterfaceVersion EndGetInterfaceVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((InterfaceVersion)(results[0]));
        }
        
        private static bool AcceptDeviceCertificate(object sender, 
                System.Security.Cryptography.X509Certificates.X509Certificate certificate, 
                System.Security.Cryptography.X509Certificates.X509Chain chain, 
                System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return true;
        }
    }
    
}
