/*
 * Wraps the device's registration service so a deployer can add, update, remove and list a browser
 * application entry, using a generated SOAP proxy that is created once per instance and aimed at
 * the device endpoint built by the base class. Every call except the list and version queries
 * carries a security header that is built fresh for that call. Put and Update exchange a checksum
 * with the device: Put returns the checksum the device assigned, while Update and Delete must be
 * given one, and ListRegistrations maps each entry name to its checksum. No failure leaves a
 * method as an exception: each one is logged, recorded in `_lastError` and reported as 0, false or
 * null.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Security;
using Mps.Client.Mfp.Obrefen.Deployment.CuiRegistrationServiceProxy;
using ElteLix.Mps.Client.Mfp;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ServiceInterfaceVersion = Mps.Client.Mfp.Obrefen.Utils.DeviceHandler.ServiceInterfaceVersion;
using Vendor = ElteLix.Mps.Client.Mfp.Constants.Vendor;

namespace Mps.Client.Mfp.Obrefen.Deployment.ServiceClient
{
    /// <summary>
    /// Each instance serves the single device address passed to the constructor, and its one proxy
    /// is reused by every operation.
    /// </summary>
    class CuiRegistrationClient : ServiceClientBase
    {
        private CUIRegistrationPortClient _client;

        public CuiRegistrationClient(ILogProvider logger, string address, string user, string password,
            int httpPort, int httpsPort, bool usePasswordDigest)
            : base(logger, address, user, password, httpPort, httpsPort, usePasswordDigest)
        {
            _client = new CUIRegistrationPortClient();
            // Replaces the address from the proxy's configuration with one derived from the device
            // address and ports, so the proxy has to exist first to hand over its endpoint, and
            // this must happen before any call.
            _client.Endpoint.Address = CreateDeviceEndpoint(_client.Endpoint);
            X509ServiceCertificateAuthentication cert = new X509ServiceCertificateAuthentication();
            cert.CertificateValidationMode = X509CertificateValidationMode.None;
            _client.ClientCredentials.ServiceCertificate.SslCertificateAuthentication = cert;
        }

        /// <summary>
        /// Sends a complete replacement entry together with the caller's checksum and returns the
        /// checksum reported by the device; 0 means the call failed and LastError holds the reason.
        /// </summary>
        public int UpdateRegistration(string pullPrintUrl, int checkSum, string iconURL, string descriptionURL)
        {
            // Left at 0 whenever any step of the try block throws, which is how the caller detects
            // failure.
            int newChecksum = 0;

            try
            {
                CuiRegistrationServiceProxy.Registration reg = new Registration();
                reg.Name = "Secure Print";
                reg.Description = "Sentry Print Secure Release";
                reg.VendorName = "Evritro Systems";
                reg.Url = pullPrintUrl;
                reg.SmallIconUrl = iconURL;
                reg.ToolsIconUrl = iconURL;
                reg.DescriptionUrl = descriptionURL;
                reg.AllowSoftKeypad = false;
                // XML serialization omits an optional value unless its Specified flag is true, so
                // without this line the false above would never reach the device.
                reg.AllowSoftKeypadSpecified = true;

                _logger.Deployment.Log(Vendor.Obrefen, $"[{nameof(CuiRegistrationClient)}.{nameof(UpdateRegistration)}] " + "Updating Evritro at device " + _address + ": " + reg.Name + " at " + reg.Url);

                UpdateRegistrationRequest registrationRequest = new UpdateRegistrationRequest();
                registrationRequest.entry = reg;
                // Put sends the same browser type string, so both operations target the same kind
                // of entry.
                registrationRequest.BrowserType = "secondGenEIPBrowser";
                // The checksum is passed through unchanged; in this class it can only come from
                // ListRegistrations or from an earlier Put or Update.
                registrationRequest.checksum = checkSum;

                // The header is built for each call, so every request carries its own nonce and
                // creation time.
                newChecksum = _client.UpdateRegistration(CreateSecurityHeader(), registrationRequest).Checksum;
            }
            catch (FaultException ex)
            {
                _logger.Deployment.LogError(Vendor.Obrefen, ex, $"[{nameof(CuiRegistrationClient)}.{nameof(UpdateRegistration)}] " + "Device threw error while trying to update print software");
                _lastError = "Could not Update Evritro at device " + _address + ": " + ex.Message;
            }
            catch (Exception ex)
            {
                _logger.Deployment.LogError(Vendor.Obrefen, ex, $"[{nameof(CuiRegistrationClient)}.{nameof(UpdateRegistration)}] " + "Error updating print software");
                _lastError = "Could not Update Evritro at device " + _address + ": " + "Unexpected Error";
            }

            return newChecksum;
        }

        /// <summary>
        /// Creates the entry without any checksum and returns the checksum the device assigns, or 0
        /// on failure. Unlike Update, it leaves AllowSoftKeypad unset, so that value is not sent.
        /// </summary>
        public int PutRegistration(string pullPrintUrl, string iconURL, string descriptionURL)
        {
            int checksum = 0;

            try
            {
                CuiRegistrationServiceProxy.Registration reg = new Registration();
                reg.Name = "Secure Print";
                reg.Description = "Secure Print";
                reg.VendorName = "Evritro Systems";
                reg.Url = pullPrintUrl;
                reg.SmallIconUrl = iconURL;
                reg.ToolsIconUrl = iconURL;
                reg.DescriptionUrl = descriptionURL;

                _logger.Deployment.Log(Vendor.Obrefen, $"[{nameof(CuiRegistrationClient)}.{nameof(PutRegistration)}] " + "Installing Secure Print at device " + _address + ": " + reg.Name + " at " + reg.Url);

                PutRegistrationRequest registrationRequest = new PutRegistrationRequest();
                registrationRequest.entry = reg;
                registrationRequest.BrowserType = "secondGenEIPBrowser";

                checksum = _client.PutRegistration(CreateSecurityHeader(), registrationRequest).Checksum;
            }
            catch (FaultException ex)
            {
                _logger.Deployment.LogError(Vendor.Obrefen, ex, $"[{nameof(CuiRegistrationClient)}.{nameof(PutRegistration)}] " + "Device threw error while trying to register print software");
                _lastError = "Could not Register Evritro at device " + _address + ": " + ex.Message;
            }
            catch (Exception ex)
            {
                _logger.Deployment.LogError(Vendor.Obrefen, ex, $"[{nameof(CuiRegistrationClient)}.{nameof(PutRegistration)}] " + "Error pushing print software");
                _lastError = "Could not Register Evritro at device " + _address + "Unexpected Error";
            }

            return checksum;
        }

        /// <summary>
        /// Returns true only when the device call completes without throwing. On false, LastError
        /// holds the exception message whether the failure was a SOAP fault or any other error.
        /// </summary>
        public bool DeleteRegistration(string appName, int checksum)
        {
            bool retValue = false;

            DeleteRegistrationRequest request = new DeleteRegistrationRequest();
            request.name = appName;
            request.checksum = checksum;

            _logger.Deployment.Log(Vendor.Obrefen, $"[{nameof(CuiRegistrationClient)}.{nameof(DeleteRegistration)}] " + "Uninstalling Secure Print from device " + _address + ": " + request.name);

            try
            {
                _client.DeleteRegistration(CreateSecurityHeader(), request);
                retValue = true;
            }
            catch (FaultException ex)
            {
                _lastError = "Could not Remove Secure Print from device " + _address + ": " + ex.Message;
                _logger.Deployment.LogError(Vendor.Obrefen, ex, $"[{nameof(CuiRegistrationClient)}.{nameof(DeleteRegistration)}] " + "Could not Remove Secure Print from device " + _address);
            }
            catch (Exception ex)
            {
                _lastError = "Could not Remove Secure Print from device " + _address + ": " + ex.Message;
                _logger.Deployment.LogError(Vendor.Obrefen, ex, $"[{nameof(CuiRegistrationClient)}.{nameof(DeleteRegistration)}] " + "Could not Remove Secure Print from device " + _address);
            }

            return retValue;
        }

        /// <summary>
        /// Returns null on failure, which is distinct from an empty dictionary returned when the
        /// device lists no entries.
        /// </summary>
        public Dictionary<string, int> ListRegistrations()
        {
            Dictionary<string, int> list = null;

            try
            {
                _logger.Deployment.Log(Vendor.Obrefen, $"[{nameof(CuiRegistrationClient)}.{nameof(DeleteRegistration)}] " + "Getting registered applications from device " + _address);
                var result = _client.ListRegistrations(new ListRegistrationsRequest());

                // The dictionary is assigned before the loop, so an exception raised during the
                // loop still returns whatever had been added up to that point.
                list = new Dictionary<string, int>();
                foreach (var item in result)
                {
                    // Add throws on a repeated name; the general catch below then records the
                    // error, and the partly filled dictionary is returned.
                    list.Add(item.name, item.checksum);
                }
            }
            catch (FaultException ex)
            {
                _lastError = "Could not get application list from device " + _address + ": " + ex.Message;
                _logger.Deployment.LogError(Vendor.Obrefen, ex, $"[{nameof(CuiRegistrationClient)}.{nameof(DeleteRegistration)}] " + $"Fault Exception: Error getting registered applications");
            }
            catch (Exception ex)
            {
                _lastError = "Could not get application list from device " + _address + ": " + ex.Message;
                _logger.Deployment.LogError(Vendor.Obrefen, ex, $"[{nameof(CuiRegistrationClient)}.{nameof(DeleteRegistration)}] " + $"Exception: Error getting registered applications");
            }

            return list;
        }

        /// <summary>
        /// Returns null on failure, and that failure is only logged, so `_lastError` is left
        /// unchanged.
        /// </summary>
        public ServiceInterfaceVersion GetInterfaceVersion()
        {
            ServiceInterfaceVersion versionResponse = null;
            const string methodName = nameof(GetInterfaceVersion);
            try
            {
                var response = _client.GetInterfaceVersion(new GetInterfaceVersionRequest());
                // Each numeric field of the proxy response is cast to int to build the shared
                // version type.
                versionResponse = new ServiceInterfaceVersion((int)response.MajorVersion, (int)response.MinorVersion, (int)response.Revision);
                _logger.Deployment.Log(Vendor.Obrefen, $"[{nameof(CuiRegistrationClient)}.{methodName}] Registration service version: {versionResponse.MajorVersion}.{versionResponse.MinorVersion}.{versionResponse.RevisionVersion}");
            }
            catch (Exception ex)
            {
                _logger.Deployment.LogError(Vendor.Obrefen, ex, $"[{nameof(CuiRegistrationClient)}.{methodName}] Error getting registration service interface version");
            }

            return versionResponse;
        }

        /// <summary>
        /// Parses the text header from the base class and keeps only its UsernameToken element as
        /// the single entry of Any; the enclosing Security element in that text is not copied into
        /// the result.
        /// </summary>
        private SecurityHeaderType CreateSecurityHeader()
        {
            string header = GetSecurityHeaderXml();
            SecurityHeaderType parsedHeader = new SecurityHeaderType();
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.LoadXml(header);
            parsedHeader.Any = new System.Xml.XmlElement[1];
            // The lookup matches on local name plus the WS-Security namespace rather than on the
            // "h:" prefix, and index 0 is the one token that GetSecurityHeaderXml always writes.
            parsedHeader.Any.SetValue(xmlDoc.GetElementsByTagName("UsernameToken", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")[0], 0);
            return parsedHeader;
        }
    }
}
