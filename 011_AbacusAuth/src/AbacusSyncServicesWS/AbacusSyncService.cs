using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace AbacusSyncServicesWS
{
    /// <summary>
    /// Client proxy of the central Abacus server's sync service. The Url carries the
    /// [$$$ABACUSSERVER$$$] and [$$$ABACUSSERVERPORT$$$] placeholders that the satellite server fills in
    /// from its settings before each call; it is kept here, since the protocol's own Url is a Uri on Mono
    /// and takes no placeholder.
    /// </summary>
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "AbacusSyncServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class AbacusSyncService : SoapHttpClientProtocol
    {
        private string url = "http://[$$$ABACUSSERVER$$$]:[$$$ABACUSSERVERPORT$$$]/AbacusPCR/SyncServices/AbacusSyncServices.asmx";

        public new string Url
        {
            get { return url; }
            set { url = value; base.Url = value; }
        }

        [SoapDocumentMethod("http://tempuri.org/RegisterSatelliteServer", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public SyncResult RegisterSatelliteServer(SatelliteServerInfo info)
        {
            object[] results = this.Invoke("RegisterSatelliteServer", new object[] { info });
            return ((SyncResult)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/GetDataForSatelliteServer", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] GetDataForSatelliteServer(string servername)
        {
            object[] results = this.Invoke("GetDataForSatelliteServer", new object[] { servername });
            return ((byte[])(results[0]));
        }
    }

    [Serializable()]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class SatelliteServerInfo
    {
        public string name;
        public string ipaddress;
        public string port;
        public string version;
    }

    [Serializable()]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class SyncResult
    {
        public bool Success;
        public string ErrorMessage;
    }
}
