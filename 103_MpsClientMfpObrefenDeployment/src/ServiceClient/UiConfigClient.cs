/*
 * Wraps the device's UI configuration SOAP service in three calls: reading its interface version,
 * setting the default application of the "Services" pathway, and reading that default back. The
 * constructor builds one proxy, points it at the device endpoint and turns off validation of the
 * device's TLS certificate; every later call reuses that proxy. The pathway calls add
 * WS-Addressing MessageID and To headers plus a WS-Security header to the outgoing message inside
 * an OperationContextScope. Failures are caught and logged rather than thrown, and the pathway
 * calls record the outcome in _lastError.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Xml;

using ElteLix.Mps.Client.Mfp.Interfaces;

using Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy;
using Mps.Client.Mfp.Obrefen.Utils.DeviceHandler;

namespace Mps.Client.Mfp.Obrefen.Deployment.ServiceClient
{
    /// <summary>
    /// Connection details, credentials, logging and the security-header helpers come from
    /// ServiceClientBase; this class only adds the proxy and the operations.
    /// </summary>
    public class UiConfigClient : ServiceClientBase
    {
       #region Private fields

        /// <summary>
        /// Created once in the constructor and shared by every call, so all requests go to the same
        /// endpoint with the same credential settings.
        /// </summary>
        private XConfigUITypeClient _client = null;
		
		#endregion

        #region Constructors

        public UiConfigClient(
            ILogProvider logger,
            string address,
            string user,
            string password,
            int httpPort,
            int httpsPort,
            bool usePasswordDigest)
        : base(logger, address, user, password, httpPort, httpsPort, usePasswordDigest)
        {
            // Init service proxy
			
			_client = new XConfigUITypeClient();
            // The proxy's configured address is replaced before any call, so requests go to the
            // device built from the constructor's address and ports rather than the configured
            // one.
            _client.Endpoint.Address = CreateDeviceEndpoint(_client.Endpoint);
            
            // With validation mode None the server certificate is not checked, so the HTTPS
            // connection proceeds whatever certificate the device presents.
            X509ServiceCertificateAuthentication certificateAuthentication = new X509ServiceCertificateAuthentication()
            {
                CertificateValidationMode = X509CertificateValidationMode.None
            };
            _client.ClientCredentials.ServiceCertificate.SslCertificateAuthentication = certificateAuthentication;
        }

        #endregion

        #region Public methods
		
		/// <summary>
		/// Returns null whenever the call or the reading of its response throws, including when the
		/// response carries no Version; callers must check for null. _lastError is not touched
		/// here.
		/// </summary>
		public ServiceInterfaceVersion GetInterfaceVersion()
        {
            ServiceInterfaceVersion installerUiInterfaceVersion = null;

            try
            {
                // This operation takes the addressing values as ref parameters instead of scoped
                // headers, and no security header is sent with it.
                ToType to = new ToType()
                {
                    Value = _client.Endpoint.Address.Uri.ToString()
                };

                MessageIdType messageId = new MessageIdType()
                {
                    Value = Guid.NewGuid().ToString()
                };

                GetInterfaceVersionRequestType request = new GetInterfaceVersionRequestType();
                GetInterfaceVersionResponseType response = null;

                _client.GetInterfaceVersion(ref to, ref messageId, request, out response);

                InterfaceVersionType version = response.Version;

                // The version parts are cast to int; for example, a reply of 2, 1 and 0 gives a
                // ServiceInterfaceVersion of 2.1.0, logged as "UI Configuration service version:
                // 2.1.0".
                installerUiInterfaceVersion = new ServiceInterfaceVersion(
                    (int)version.MajorVersion,
                    (int)version.MinorVersion,
                    (int)version.Revision);

                _logger.Deployment.Log(
                    ElteLix.Mps.Client.Mfp.Constants.Vendor.Obrefen,
                    string.Format("[{0}.{1}] UI Configuration service version: {2}.{3}.{4}",
                        "UiConfigClient",
                        "GetInterfaceVersion",
                        installerUiInterfaceVersion.MajorVersion,
                        installerUiInterfaceVersion.MinorVersion,
                        installerUiInterfaceVersion.RevisionVersion));
            }
            catch (Exception e)
            {
                _logger.Deployment.LogError(
                    ElteLix.Mps.Client.Mfp.Constants.Vendor.Obrefen,
                    e,
                    "[UiConfigClient.GetInterfaceVersion] Error getting UI configuration service interface version");
            }

            return installerUiInterfaceVersion;
        }
		
		/// <summary>
		/// Returns true only if the service call completes without throwing; on any failure it
		/// returns false and leaves the reason in _lastError, which is cleared only on success.
		/// </summary>
		public bool SetDefaultPathway(string initialFunctionName)
        {
            bool result = false;

            try
            {
                // Headers added to OperationContext.Current apply only to calls made on this
                // channel while the scope is open, so the service call must stay inside this using
                // block.
                using (new OperationContextScope(_client.InnerChannel))
                {
                    // A fresh GUID gives each request its own MessageID.
                    MessageHeader<string> messageId = new MessageHeader<string>(
                        Guid.NewGuid().ToString());

                    MessageHeader<string> toId = new MessageHeader<string>(
                        _client.Endpoint.Address.Uri.ToString());

                    // The token is an element: Mono's serializer writes an XmlElement, not an XmlNode, as a header's content.
                    MessageHeader<XmlElement> securityHeader = new MessageHeader<XmlElement>(
                        (XmlElement)GetSecurityHeaderXmlNode());

                    // The namespaces and local names of these three headers are fixed strings;
                    // changing either makes the header a different element on the wire.
                    OperationContext.Current.OutgoingMessageHeaders.Add(
                        messageId.GetUntypedHeader(
                            "MessageID",
                            "http://schemas.xmlsoap.org/ws/2004/08/addressing"));
                    OperationContext.Current.OutgoingMessageHeaders.Add(
                        toId.GetUntypedHeader(
                            "To",
                            "http://schemas.xmlsoap.org/ws/2004/08/addressing"));
                    OperationContext.Current.OutgoingMessageHeaders.Add(
                        securityHeader.GetUntypedHeader(
                            "Security",
                            "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd"));

                    // Left null because the addressing values already travel as the scoped headers
                    // added above.
                    ToType to = null;
                    MessageIdType messageId2 = null;

                    SetPathwayDefaultApplicationRequestType request =
                        new SetPathwayDefaultApplicationRequestType();

                    // The pathway name is always "Services" and the vendor is always "temp"; only
                    // the application name comes from the caller.
                    request.Pathway = new PathwayType()
                    {
                        Name = "Services"
                    };
                    request.Application = new ApplicationType()
                    {
                        Name = initialFunctionName,
                        Vendor = "temp"
                    };

                    SetPathwayDefaultApplicationResponseType response = null;

                    _logger.Deployment.Log(
                        ElteLix.Mps.Client.Mfp.Constants.Vendor.Obrefen,
                        "[UiConfigClient.SetDefaultPathway] Setting default application to " +
                        request.Application.Name);

                    // The leading argument is passed as null; the Security header added to the
                    // scope is what carries the credentials.
                    _client.SetPathwayDefaultApplication(
                        null,
                        ref to,
                        ref messageId2,
                        request,
                        out response);

                    // Set before the success log and the clearing of _lastError, so result is
                    // already true by the time those steps run.
                    result = true;

                    _logger.Deployment.Log(
                        ElteLix.Mps.Client.Mfp.Constants.Vendor.Obrefen,
                        "[UiConfigClient.SetDefaultPathway] Default application set up successfully");

                    _lastError = string.Empty;
                }
            }
            catch (FaultException fe)
            {
                // A SOAP fault is logged as an expected outcome for some devices, unlike the
                // general catch below, but both branches return false and set _lastError.
                _logger.Deployment.Log(
                    ElteLix.Mps.Client.Mfp.Constants.Vendor.Obrefen,
                    "Failed to set the default application to " + initialFunctionName);

                _logger.Deployment.Log(
                    ElteLix.Mps.Client.Mfp.Constants.Vendor.Obrefen,
                    "The error returned is " + fe.Message);
                _logger.Deployment.Log(
                    ElteLix.Mps.Client.Mfp.Constants.Vendor.Obrefen,
                    "This is expected and normal for some MFPs.");

                _lastError = 
                    "[UiConfigClient.SetDefaultPathway] Error setting default application to " + initialFunctionName +
                    ". Error message is " + fe.Message;
            }
            catch (Exception e)
            {
                // Also reached when GetSecurityHeaderXmlNode returns a node that is not an
                // XmlElement, since the cast above throws InvalidCastException.
                _logger.Deployment.Log(
                    ElteLix.Mps.Client.Mfp.Constants.Vendor.Obrefen,
                    "Failed to set the default application to " + initialFunctionName);

                _logger.Deployment.Log(
                    ElteLix.Mps.Client.Mfp.Constants.Vendor.Obrefen,
                    "The error returned is " + e.Message);
                _logger.Deployment.Log(
                    ElteLix.Mps.Client.Mfp.Constants.Vendor.Obrefen,
                    "This is an unexpected failure.");

                _lastError = 
                    "[UiConfigClient.SetDefaultPathway] Error setting default application to " + initialFunctionName +
                    ". Error message is " + e.Message;
            }

            return result;
        }
		
		/// <summary>
		/// On failure the out value stays null and false is returned; on success it holds the name
		/// reported by the device, with _lastError cleared.
		/// </summary>
		public bool GetDefaultPathway(out string initialFunctionName)
        {
            bool result = false;
            initialFunctionName = null;

            try
            {
                // Uses the same scoped MessageID, To and Security headers as SetDefaultPathway, so
                // the same ordering rule applies: the call must be made inside this block.
                using (new OperationContextScope(_client.InnerChannel))
                {
                    MessageHeader<string> messageId = new MessageHeader<string>(
                        Guid.NewGuid().ToString());

                    MessageHeader<string> toId = new MessageHeader<string>(
                        _client.Endpoint.Address.Uri.ToString());

                    // The token is an element: Mono's serializer writes an XmlElement, not an XmlNode, as a header's content.
                    MessageHeader<XmlElement> securityHeader = new MessageHeader<XmlElement>(
                        (XmlElement)GetSecurityHeaderXmlNode());

                    OperationContext.Current.OutgoingMessageHeaders.Add(
                        messageId.GetUntypedHeader(
                            "MessageID",
                            "http://schemas.xmlsoap.org/ws/2004/08/addressing"));
                    OperationContext.Current.OutgoingMessageHeaders.Add(
                        toId.GetUntypedHeader(
                            "To",
                            "http://schemas.xmlsoap.org/ws/2004/08/addressing"));
                    OperationContext.Current.OutgoingMessageHeaders.Add(
                        securityHeader.GetUntypedHeader(
                            "Security",
                            "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd"));

                    ToType to = null;
                    MessageIdType messageId2 = null;

                    GetPathwayDefaultApplicationRequestType request =
                        new GetPathwayDefaultApplicationRequestType();

                    // Only the pathway is named here; the application is read from the response.
                    request.Pathway = new PathwayType()
                    {
                        Name = "Services"
                    };

                    GetPathwayDefaultApplicationResponseType response = null;

                    _logger.Deployment.Log(
                        ElteLix.Mps.Client.Mfp.Constants.Vendor.Obrefen,
                        "[UiConfigClient.GetDefaultPathway] Getting default application ");

                    _client.GetPathwayDefaultApplication(
                        null,
                        ref to,
                        ref messageId2,
                        request,
                        out response);

                    // If the response has no Application, this throws NullReferenceException,
                    // which the general catch turns into a false result.
                    initialFunctionName = response.Application.Name;

                    result = true;

                    _logger.Deployment.Log(
                        ElteLix.Mps.Client.Mfp.Constants.Vendor.Obrefen,
                        "[UiConfigClient.GetDefaultPathway] Default application retrieved: " + initialFunctionName);

                    _lastError = string.Empty;
                }
            }
            catch (FaultException fe)
            {
                _logger.Deployment.Log(
                    ElteLix.Mps.Client.Mfp.Constants.Vendor.Obrefen,
                    "[UiConfigClient.GetDefaultPathway] Failed to get the default application. Error message: " +
                    fe.Message);

                // Unlike the other methods, this message has no class and method prefix.
                _lastError = "Error getting default application. Error message is " + fe.Message; 
            }
            catch (Exception e)
            {
                _logger.Deployment.Log(
                    ElteLix.Mps.Client.Mfp.Constants.Vendor.Obrefen,
                    "[UiConfigClient.GetDefaultPathway] Failed to get the default application. Error message: " +
                    e.Message);

                _lastError = "Error getting default application. Error message is " + e.Message; 
            } 

            return result;
        }
		
		#endregion
		
		#region Private methods

        /// <summary>
        /// Builds a SecurityHeaderType whose only child is the first wsse UsernameToken element
        /// parsed from the base class's header XML.
        /// </summary>
        private SecurityHeaderType CreateSecurityHeader2()
        {
            string securityHeaderXml = GetSecurityHeaderXml();

            SecurityHeaderType securityHeader = new SecurityHeaderType();

            XmlDocument xml = new XmlDocument();
            // LoadXml throws XmlException if the text is not well formed; nothing here catches it.
            xml.LoadXml(securityHeaderXml);

            // A one-element array is made before SetValue stores the token at index 0.
            securityHeader.Any = new XmlElement[1];
            // If no UsernameToken in the WS-Security namespace exists, the XmlNodeList indexer
            // returns null and the array slot stays null.
            securityHeader.Any.SetValue(
                xml.GetElementsByTagName("UsernameToken", 
                    "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")[0],
                0);

            return securityHeader;
        }
		#endregion
    }
}
