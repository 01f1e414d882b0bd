/*
 * Reads descriptive information from the device configuration service. The service returns that
 * information as an XML string, which is deserialized into the schema class DeviceInformation; on
 * failure the method returns null and records a reason in `_lastError`.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Xml.Serialization;
using DeviceConfigServiceProxy = Mps.Client.Mfp.Obrefen.Deployment.DeviceConfigServiceProxy;
using Mps.Client.Mfp.Obrefen.Deployment.Schema;
using ElteLix.Mps.Client.Mfp;
using ElteLix.Mps.Client.Mfp.Interfaces;
using System.ServiceModel.Security;
using Vendor = ElteLix.Mps.Client.Mfp.Constants.Vendor;


namespace Mps.Client.Mfp.Obrefen.Deployment.ServiceClient
{
    public class DeviceConfigClient : ServiceClientBase
    {
        private DeviceConfigServiceProxy.DeviceConfigurationPortClient _client;

        public DeviceConfigClient(ILogProvider logger, string address, string user, string password, int httpPort, int httpsPort, bool usePasswordDigest)
            : base(logger, address, user, password, httpPort, httpsPort, usePasswordDigest)
        {
            // The proxy is created and then redirected to the device endpoint in the same order as
            // in the other service clients.
            _client = new DeviceConfigServiceProxy.DeviceConfigurationPortClient();
            _client.Endpoint.Address = CreateDeviceEndpoint(_client.Endpoint);
            X509ServiceCertificateAuthentication cert = new X509ServiceCertificateAuthentication();
            cert.CertificateValidationMode = X509CertificateValidationMode.None;
            _client.ClientCredentials.ServiceCertificate.SslCertificateAuthentication = cert;
        }

        /// <summary>
        /// Retrieves a <see cref="Schema.DeviceInformation"/> instance from the MFP
        /// </summary>
        /// <returns>A <see cref="Schema.DeviceInformation"/> instance containing the information from the MFP</returns>
        public DeviceInformation SendGetDeviceInformationRequest()
        {
            // Remains null unless both the service call and the deserialization succeed.
            DeviceInformation deviceInformation = null;
            
            try
            {
                _logger.Deployment.Log(Vendor.Obrefen, $"[DeviceConfigClient.SendGetDeviceInformationRequest] Getting device information for device " + _address);

                // This request is sent without a per-call security header, unlike the registration
                // and network calls.
                DeviceConfigServiceProxy.DeviceInformationResponse response = _client.GetDeviceInformation(new DeviceConfigServiceProxy.GetDeviceInformationRequest());

                XmlSerializer serializer = new XmlSerializer(typeof(DeviceInformation));
                // XmlSerializer reports malformed XML as an InvalidOperationException whose inner
                // exception carries the parser's detail, which is why the first catch prefers the
                // inner message.
                deviceInformation = (DeviceInformation)serializer.Deserialize(new StringReader(response.Information));
            }
            catch (InvalidOperationException ex)
            {
                string errorMsg = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                _logger.Deployment.LogError(Vendor.Obrefen, ex, $"[DeviceConfigClient.SendGetDeviceInformationRequest] Could not deserialize DeviceInfo XML: " + errorMsg);
                _lastError = "Could not deserialize DeviceInfo XML: " + errorMsg;
            }
            catch (Exception ex)
            {
                _logger.Deployment.LogError(Vendor.Obrefen, ex, $"[DeviceConfigClient.SendGetDeviceInformationRequest] Could not retreive configuration information from device");
                _lastError = "Could not retreive configuration information from device: Server Error";
            }

            return deviceInformation;
        }
    }
}
