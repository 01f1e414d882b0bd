/*
 * Talks to the device's network configuration service to read its interface version and to switch
 * off its proxy setting. Every call to this proxy needs addressing header values as well as the
 * security header: a To value taken from the endpoint URI and a message id made from a new GUID,
 * both passed by ref. Failures are only logged and are reported as null or false, so `_lastError`
 * is never set here.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Security;
using ElteLix.Mps.Client.Mfp;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ServiceInterfaceVersion = Mps.Client.Mfp.Obrefen.Utils.DeviceHandler.ServiceInterfaceVersion;
using Vendor = ElteLix.Mps.Client.Mfp.Constants.Vendor;

namespace Mps.Client.Mfp.Obrefen.Deployment.ServiceClient
{ 
    public class NetworkConfigClient : ServiceClientBase
    {
        /// <summary>
        /// One proxy per instance, pointed at the device endpoint by the constructor below.
        /// </summary>
        private NetworkConfigServiceProxy.XConfigNetworkTypeClient _client;

        public NetworkConfigClient(ILogProvider logger, string address, string user, string password, int httpPort, int httpsPort, bool usePasswordDigest)
            : base(logger, address, user, password, httpPort, httpsPort, usePasswordDigest)
        {
            _client = new NetworkConfigServiceProxy.XConfigNetworkTypeClient();
            _client.Endpoint.Address = CreateDeviceEndpoint(_client.Endpoint);
            X509ServiceCertificateAuthentication cert = new X509ServiceCertificateAuthentication();
            cert.CertificateValidationMode = X509CertificateValidationMode.None;
            _client.ClientCredentials.ServiceCertificate.SslCertificateAuthentication = cert;
        }

        /// <summary>
        /// Returns the service's major, minor and revision numbers, or null if any step throws.
        /// </summary>
        public ServiceInterfaceVersion GetInterfaceVersion()
        {
            ServiceInterfaceVersion versionResponse = null;
            const string methodName = nameof(GetInterfaceVersion);
            try
            {
                NetworkConfigServiceProxy.ToType to = new NetworkConfigServiceProxy.ToType();
                // The To value repeats the URI assigned to the proxy in the constructor, so it
                // always names the device being called.
                to.Value = _client.Endpoint.Address.Uri.ToString();
                NetworkConfigServiceProxy.MessageIdType msgId = new NetworkConfigServiceProxy.MessageIdType();
                // A new GUID per request keeps message ids from repeating between calls.
                msgId.Value = System.Guid.NewGuid().ToString();
                NetworkConfigServiceProxy.GetInterfaceVersionResponseType responseType;
                // The proxy may overwrite to and msgId through ref, but the method never reads
                // them again, and only the out response is used.
                _client.GetInterfaceVersion(CreateSecurityHeader(), ref to, ref msgId, new NetworkConfigServiceProxy.GetInterfaceVersionRequestType(), out responseType);
                NetworkConfigServiceProxy.InterfaceVersionType response = responseType.Version;
                versionResponse = new ServiceInterfaceVersion((int)response.MajorVersion, (int)response.MinorVersion, (int)response.Revision);
                _logger.Deployment.Log(Vendor.Obrefen, $"[{nameof(NetworkConfigClient)}.{methodName}] Network Configuration service version: {versionResponse.MajorVersion}.{versionResponse.MinorVersion}.{versionResponse.RevisionVersion}");
            }
            catch (Exception ex)
            {
                _logger.Deployment.LogError(Vendor.Obrefen, ex, $"[{nameof(NetworkConfigClient)}.{methodName}] Error getting network configuration service interface version");
            }

            return versionResponse;
        }

        /// <summary>
        /// Asks the device to disable its proxy by sending Enabled false with the Manual
        /// configuration method. Returns true once the call completes without throwing; the
        /// response content is never checked.
        /// </summary>
        public bool DisableProxy()
        {
            bool retVal = false;
           
            try
            {
                _logger.Deployment.Log(Vendor.Obrefen, "Disabling device proxy");

                NetworkConfigServiceProxy.ToType to = new NetworkConfigServiceProxy.ToType();
                to.Value = _client.Endpoint.Address.Uri.ToString();
                NetworkConfigServiceProxy.MessageIdType msgId = new NetworkConfigServiceProxy.MessageIdType();
                msgId.Value = System.Guid.NewGuid().ToString();

                NetworkConfigServiceProxy.SetProxyRequestType request = new NetworkConfigServiceProxy.SetProxyRequestType();
                request.Config = new NetworkConfigServiceProxy.ProxyType();
                request.Config.Enabled = false;
                // Without these Specified flags the serializer would leave out Enabled and
                // ConfigMethod, and the request would carry neither value.
                request.Config.EnabledSpecified = true;
                request.Config.ConfigMethod = NetworkConfigServiceProxy.ProxyConfigMethodWKVType.Manual;
                request.Config.ConfigMethodSpecified = true;
              
                NetworkConfigServiceProxy.SetProxyResponseType response;

                _client.SetProxy(CreateSecurityHeader(), ref to, ref msgId, request, out response);

                retVal = true;
            }
            catch (FaultException ex)
            {
                // A SOAP fault from the device is written as an ordinary log entry with its
                // message, and the method still returns false.
                _logger.Deployment.Log(Vendor.Obrefen, "[NetworkConfigClient.GetInterfaceVersion] Could not disable device proxy: " + ex.Message);
            }
            catch (Exception ex)
            {
                _logger.Deployment.LogError(Vendor.Obrefen, ex, $"[NetworkConfigClient.GetInterfaceVersion] Error disabling the device proxy setting");
            }
         
            return retVal;
        }

        /// <summary>
        /// Builds the header the same way as the registration client but returns this proxy's own
        /// SecurityHeaderType, a separate generated type, so the two builders cannot share a return
        /// type.
        /// </summary>
        private NetworkConfigServiceProxy.SecurityHeaderType CreateSecurityHeader()
        {
            string header = GetSecurityHeaderXml();
            NetworkConfigServiceProxy.SecurityHeaderType parsedHeader = new NetworkConfigServiceProxy.SecurityHeaderType();
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.LoadXml(header);
            parsedHeader.Any = new System.Xml.XmlElement[1];
            parsedHeader.Any.SetValue(xmlDoc.GetElementsByTagName("UsernameToken", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")[0], 0);
            return parsedHeader;
        }            
   }
}
