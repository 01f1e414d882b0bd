/*
 * Exposes three SOAP operations (interface version, setup and validation) as document/literal web
 * methods with bare parameters, by overriding XrxValidationService, with every element in the
 * validation namespace. Every call logs a debug trace line, builds a fresh
 * ObrefenEIPWebServiceImpl and returns whatever its matching Handle_ method produces, so this
 * object keeps no request state between calls. Routing by request element means the root element
 * of the SOAP body selects the method, not a SOAPAction header, which is why each
 * SoapDocumentMethod gives an empty action.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Abacus.Embedded.ObrefenEIP;

using MirrorPlus.FrameWork.LogManagement;
namespace AbacusAuth
{
    /// <summary>
    /// Obrefen EIP Web Service for Abacus
    /// </summary>
    [SoapDocumentService(SoapBindingUse.Literal, SoapParameterStyle.Bare, RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
    public class ObrefenEIPWebService : XrxValidationService
    {
        private static string BASEAPPDIR = ""; //application folder name on IIS (application folder of this project)
        private static bool GLOBALDEBUG = false;
        /// <summary>
        /// Date and time pattern with the month before the day and a 24-hour clock.
        /// </summary>
        private static string TIMEFORMAT = "MM/dd/yyyy HH:mm:ss";

        /// <summary>
        /// Container for designer components; Dispose releases it only when it has been assigned.
        /// </summary>
        private IContainer components;
        
        /// <summary>
        /// Required Constructor
        /// </summary>
        public ObrefenEIPWebService() : base()
        {
            // Left empty, so construction does nothing beyond the base class setup.
            InitializeComponent();
        }
        /// <summary>
        /// Required Method
        /// </summary>
        private void InitializeComponent()
        {
            
             
        }

        /// <summary>
        /// Method to Cleanup Resources 
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose (disposing true); the base
            // call below runs in either case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region web methods
        /// <summary>
        /// Implementation of GetInterfaceVersion
        /// </summary>
        /// <param name="GetInterfaceVersionRequest"></param>
        /// <returns></returns>
        [WebMethod]
        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("InterfaceVersion", Namespace = "http://www.obrefen.com/webservices/office/validation/1/")]
        public override InterfaceVersion GetInterfaceVersion([XmlElement(Namespace = "http://www.obrefen.com/webservices/office/validation/1/")] GetInterfaceVersionRequest GetInterfaceVersionRequest)
        {
            // Label that tags this request's trace entry in the log.
            string functionName = "ObrefenWebServices.GetInterfaceVersion";
            LogManager.Trace(functionName, TraceCategoryType.Debug, "--New Request Recived--");
            // A new handler is made for each request, so handler instances are never shared
            // between concurrent calls.
            ObrefenEIPWebServiceImpl xrxWSImpl = new ObrefenEIPWebServiceImpl();
            // The handler's result is serialized as the InterfaceVersion element named by the
            // return attribute.
            return xrxWSImpl.Handle_GetInterfaceVersion(GetInterfaceVersionRequest);
        }
        /// <summary>
        /// Implementation of Setup
        /// </summary>
        /// <param name="SetupRequest"></param>
        /// <returns></returns>
        [WebMethod]
        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("SetupResponse", Namespace = "http://www.obrefen.com/webservices/office/validation/1/")]
        public override SetupResponse Setup([XmlElement(Namespace = "http://www.obrefen.com/webservices/office/validation/1/")] SetupRequest SetupRequest)
        {
            // Trace label under which Setup requests appear in the log.
            string functionName = "XeroWebService.Setup";
            LogManager.Trace(functionName, TraceCategoryType.Debug, "--new request received");
            ObrefenEIPWebServiceImpl xrxWSImpl = new ObrefenEIPWebServiceImpl();
            // The result becomes the SetupResponse element in the validation namespace.
            return xrxWSImpl.Handle_Setup(SetupRequest);
        }

        /// <summary>
        /// Implementation of XrxValidation         
        /// </summary>
        /// <param name="XrxValidationRequest"></param>
        /// <returns></returns>
        [WebMethod]
        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("XrxValidationResponse", Namespace = "http://www.obrefen.com/webservices/office/validation/1/")]
        public override XrxValidationResponse XrxValidation([XmlElement(Namespace = "http://www.obrefen.com/webservices/office/validation/1/")] XrxValidationRequest XrxValidationRequest)
        {
            string functionName = "XeroWebService.XrxValidation";
            LogManager.Trace(functionName, TraceCategoryType.Debug, "--new request received");
            ObrefenEIPWebServiceImpl xrxWSImpl = new ObrefenEIPWebServiceImpl();
            // Same delegation pattern: a fresh handler, whose response is returned as the
            // XrxValidationResponse element.
            return xrxWSImpl.Handle_XrxValidation(XrxValidationRequest);
        }
        #endregion web methods
    }
}
