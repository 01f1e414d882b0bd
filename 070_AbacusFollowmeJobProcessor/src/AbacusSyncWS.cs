/*
 * Holds the SOAP proxy for the central server's ChangeDocumentStatus operation and the SyncResult
 * type it returns. The proxy blocks while it sends a store id and an action as a wrapped literal
 * request.
 */
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Abacus.FollowmeJobProcessor.AbacusSyncWS
{
    /// <summary>
    /// Web-service client of the central Abacus server's sync service
    /// (/AbacusPCR/SyncServices/AbacusSyncServices.asmx, namespace http://tempuri.org/). A satellite
    /// reports through it what became of a follow-me job.
    /// </summary>
    [WebServiceBinding(Name = "AbacusSyncServiceSoap", Namespace = "http://tempuri.org/")]
    [DesignerCategory("code")]
    public class AbacusSyncService : SoapHttpClientProtocol
    {
        public AbacusSyncService()
        {
            // The service address comes from the application settings; setting Url afterwards
            // changes only this instance.
            Url = Properties.Settings.Default.Abacus_FollowmeJobProcessor_AbacusSyncWS_AbacusSyncService;
        }

        [SoapDocumentMethod("http://tempuri.org/ChangeDocumentStatus", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public SyncResult ChangeDocumentStatus(string storeid, string action)
        {
            // The arguments must stay in this order, storeid then action, to match the operation's
            // request elements.
            object[] results = Invoke("ChangeDocumentStatus", new object[] { storeid, action });
            return (SyncResult)results[0];
        }
    }

    /// <summary>
    /// The XML type namespace has to match the reply's tempuri.org namespace, or the result's
    /// fields will not be read.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class SyncResult
    {
        /// <summary>
        /// These are public fields because XmlSerializer maps them. If the reply leaves them out,
        /// they stay false and null.
        /// </summary>
        public bool Success;
        public string ErrorMessage;
    }
}
