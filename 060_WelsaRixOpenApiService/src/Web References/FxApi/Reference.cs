//------------------------------------------------------------------------------
// The client of the WelsaRix fax server's fax API (web reference "fxAPI", service wfApi), written by hand in the
// style of a generated web-reference proxy; only the operations this service calls.
//------------------------------------------------------------------------------

namespace WelsaRix.OpenApi.Service.FxApi {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="wfApiSoap", Namespace="http://tempuri.org/")]
    public partial class wfApi : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public wfApi() {
            // The endpoint is read from the application settings when the proxy is built, so every
            // new instance starts at the configured fax API address; setting Url afterwards moves
            // only that one instance.
            this.Url = global::WelsaRix.OpenApi.Service.Properties.Settings.Default.WelsaRix_OAPI37_Service_fxAPI_wfApi;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUserDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetUserDetails(int apiID, string userName) {
            // Invoke sends the GetUserDetails action as a wrapped literal body in the tempuri.org
            // namespace, with the arguments written in the order of this array, and blocks until
            // the reply arrives; a SOAP fault from the server surfaces as a SoapException thrown
            // from here.
            object[] results = this.Invoke("GetUserDetails", new object[] {
                        apiID,
                        userName});
            // The wrapped response holds one return value, which the serializer has already turned
            // into a string from the method's declared return type; its content is whatever the
            // fax server sends back.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SendMessage", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendMessage(long userID, string senderName, string senderCompany, string subject, string notes, string billing, string tracking, int priority, bool isOnHold, bool mss, bool msf, string[] msgHeaders, string[] msgTags, string[] recpNames, string[] recpNotes, string[] recpFaxNumbers, bool[] isRaw, string[] emailToNotify, bool[] canceled, bool[] mergeCp, string[] coverPageNames, string[] previewFiles, object[] contentAsByte, bool[] metaData) {
            // The serializer maps these values to the request elements by position, so this order
            // must stay the same as the parameter order of the SendMessage operation. No argument,
            // array or element is checked or changed here. That includes contentAsByte, whose
            // objects are serialized as they are.
            object[] results = this.Invoke("SendMessage", new object[] {
                        userID,
                        senderName,
                        senderCompany,
                        subject,
                        notes,
                        billing,
                        tracking,
                        priority,
                        isOnHold,
                        mss,
                        msf,
                        msgHeaders,
                        msgTags,
                        recpNames,
                        recpNotes,
                        recpFaxNumbers,
                        isRaw,
                        emailToNotify,
                        canceled,
                        mergeCp,
                        coverPageNames,
                        previewFiles,
                        contentAsByte,
                        metaData});
            // As with GetUserDetails, the single result element is the string the server returns
            // for the message.
            return ((string)(results[0]));
        }
    }
}
