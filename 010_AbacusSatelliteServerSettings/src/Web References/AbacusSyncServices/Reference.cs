// Client proxy of the central Abacus server's sync service (/AbacusPCR/SyncServices/AbacusSyncServices.asmx),
// in the form wsdl.exe gives for what this application uses. The caller sets Url from its settings.
namespace AbacusSatelliteServerSettings.AbacusSyncServices {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AbacusSyncServiceSoap", Namespace="http://tempuri.org/")]
    public partial class AbacusSyncService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The hard-coded localhost address holds only until the caller replaces Url.
        /// </summary>
        public AbacusSyncService() {
            this.Url = "http://localhost/AbacusPCR/SyncServices/AbacusSyncServices.asmx";
        }
        
        /// <summary>
        /// The return element is base64Binary, which XmlSerializer decodes into the byte array, so
        /// the caller receives raw bytes and decides how to read them.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDataForSatelliteServer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetDataForSatelliteServer(string servername) {
            object[] results = this.Invoke("GetDataForSatelliteServer", new object[] {
                        servername});
            return ((byte[])(results[0]));
        }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SyncResult {
        
        /// <summary>
        /// Public fields without attribute markup serialize as child elements named Success and
        /// ErrorMessage.
        /// </summary>
        public bool Success;
        
        public string ErrorMessage;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PublishDataToSatelliteServerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal PublishDataToSatelliteServerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Throws when the asynchronous call failed or was cancelled, as in the other
        /// completed-event argument types, and otherwise casts element 0 of the results to
        /// SyncResult.
        /// </summary>
        public SyncResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SyncResult)(this.results[0]));
            }
        }
    }
}
