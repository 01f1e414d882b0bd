/*
 * Drives a device's AccessConfig SOAP service over one generated proxy. It turns job-based
 * accounting (JBA) on or off, locks or unlocks the device's "Services" pathway, and reads or sets
 * per-application access display. Enabling JBA first queries the device's accounting configuration
 * to learn whether job limits are supported. The answer is cached in two flags that every later
 * enable call reads. Each operation builds a schema object, serializes it to an XML string and
 * sends it. Set calls also carry a UsernameToken security header. Failures are caught, logged and
 * recorded in the inherited _lastError, and the method returns false, null or an empty result
 * rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Mps.Client.Mfp.Obrefen.Utils;
using Mps.Client.Mfp.Obrefen.Utils.DeviceHandler;

using Mps.Client.Mfp.Obrefen.Deployment.AccessConfigServiceProxy;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Xml;

using Mps.Client.Mfp.Obrefen.Deployment.Schema;
using System.IO;
using System.Xml.Serialization;


namespace Mps.Client.Mfp.Obrefen.Deployment.ServiceClient
{
    /// <summary>
    /// Every call in this class goes through the single _client. A caller that gets false back
    /// should read _lastError, which is overwritten by each failing operation and never cleared on
    /// success.
    /// </summary>
    public class AccessConfigClient : ServiceClientBase
    {
        /// <summary>
        /// Generated AccessConfig proxy; its endpoint is replaced in the constructor before any
        /// request is made.
        /// </summary>
        AccessConfigPortClient _client;

        /// <summary>
        /// Cached device answer; it is only meaningful once _jobLimitsSupportChecked is true, and
        /// both are written together only after a successful support query.
        /// </summary>
        bool _jobLimitsSupported = false;
        /// <summary>
        /// Stays false if the support query fails, so the next enable call repeats the query
        /// instead of trusting a stale false.
        /// </summary>
        bool _jobLimitsSupportChecked = false;
        /// <summary>
        /// Used only by the public enable path with job limits, where it becomes
        /// JobLimitsSettings.ServerURL.
        /// </summary>
        string _accountingServiceAddress = "";

        /// <summary>
        /// Connection details and credentials go to the base class; only the accounting service
        /// address is kept here.
        /// </summary>
        public AccessConfigClient(ILogProvider logger, string address, string user, string password, int httpPort, int httpsPort, bool usePasswordDigest, string accountingServiceAddress)
            : base(logger, address, user, password, httpPort, httpsPort, usePasswordDigest)
        {
            _client = new AccessConfigPortClient();
            // The proxy's configured endpoint is swapped for whatever the base class's
            // CreateDeviceEndpoint derives from it, so requests go to this client's device rather
            // than the proxy default.
            _client.Endpoint.Address = CreateDeviceEndpoint(_client.Endpoint);
            _accountingServiceAddress = accountingServiceAddress;

            System.ServiceModel.Security.X509ServiceCertificateAuthentication certPolicy = new System.ServiceModel.Security.X509ServiceCertificateAuthentication();
            certPolicy.CertificateValidationMode = System.ServiceModel.Security.X509CertificateValidationMode.None;
            _client.ClientCredentials.ServiceCertificate.SslCertificateAuthentication = certPolicy;
        }

        /// <summary>
        /// Public entry point for enabling JBA. It checks job-limits support first, if not already
        /// known. For example, if the query fails or reports false, JBA is set up through the
        /// workaround without job limits. If it reports true, JBA is sent with job limits and the
        /// copy pre-authorization is pointed at _accountingServiceAddress. Returns true only when
        /// the device accepted the request.
        /// </summary>
        public bool SetAccountingMethodConfiguration_Enable()
        {
            bool result = false;

            try
            {
                // if JobLimitsSupport hasn't been checked, verify it is supported (on the device)
                if (!_jobLimitsSupportChecked)
                {
                    _logger.Deployment.Log(Vendor.Common, "[AccessConfigClient.SetAccountingMethodConfiguration_Enable] Job limits support was not checked. Verify now.");

                    bool supported = false;
                    // Short-circuit: when the query itself fails, the out value is not examined
                    // and the workaround is used directly.
                    if (!SendGetAccountingMethodConfiguration_JobLimitsSupported(out supported) || !supported)
                    {
                        _logger.Deployment.LogVerbose(Vendor.Common, "[AccessConfigClient.SetAccountingMethodConfiguration_Enable] Job Limits are not supported on device " + _address + " or support could not be verified. Setup JBA without Job Limits");
                        // The workaround catches its own errors, so its result is returned as is
                        // and the catch blocks below never see them.
                        return SetAccountingMethodConfiguration_EnableWithWorkaround();
                    }
                }

                // if not supported by the device don't include it in the configuration
                if (!_jobLimitsSupported)
                {
                    _logger.Deployment.LogVerbose(Vendor.Common, "[AccessConfigClient.SetAccountingMethodConfiguration_Enable] Job Limits are not supported on device " + _address + ". Setup JBA without Job Limits");
                    return SetAccountingMethodConfiguration_EnableWithWorkaround();
                }

                // device supports Job Limits, so enable it
                AccountingMethodConfigurationPayload payload = CreateBaseJBAEnablePayload();
                // Passing true sets CopyJob to "PreAuth"; print, scan and e-mail authorization
                // stay "None".
                payload = AddBasicJobLimitsConfiguration(payload, true);


                // Must come after AddBasicJobLimitsConfiguration, which resets ServerURL to an
                // empty string.
                payload.JobLimitsSettings.ServerURL = _accountingServiceAddress;

                _logger.Deployment.Log(Vendor.Common, "[AccessConfigClient.SetAccountingMethodConfiguration_Enable] Enabling JBA on device " + _address + " with Job Limits. Check cost against: " + payload.JobLimitsSettings.ServerURL);

                SetAccountingMethodConfigurationRequestType request = new SetAccountingMethodConfigurationRequestType();
                request.AccessConfig_AccountingMethodConfigurationPayload = SerializePayload_AccountingMethodConfigurationPayload(payload);

                // A new security header is built for every request; any failure here leaves result
                // false.
                _client.SetAccountingMethodConfiguration(CreateSecurityHeader(), request);
                result = true;
            }
            catch (FaultException exc)
            {
                _logger.Deployment.LogError(Vendor.Common, exc, "[AccessConfigClient.SetAccountingMethodConfiguration_Enable] Device threw error while trying to enable JBA");
                this._lastError = "Could not enable JBA on device " + _address + ": " + exc.Message;
            }
            catch (Exception exc)
            {
                _logger.Deployment.LogError(Vendor.Common, exc, "[AccessConfigClient.SetAccountingMethodConfiguration_Enable] Error enabling JBA");
                this._lastError = "Could not enable JBA on device " + _address + ": Unexpected Error";
            }

            return result;
        }

        /// <summary>
        /// First tries the enable payload with the four per-service prompt options. If the device
        /// rejects it, the payload is resent without them. When the retry succeeds, _lastError
        /// still holds the text from the first failure.
        /// </summary>
        public bool SetAccountingMethodConfiguration_EnableWithWorkaround()
        {
            bool success = SetAccountingMethodConfiguration_Enable(true);
            if (!success)
            {
                _logger.Deployment.Log(Vendor.Common, "[AccessConfigClient.SetAccountingMethodConfiguration_EnableWithWorkaround] Resending the configuration message without specific service prompts included");
                success = SetAccountingMethodConfiguration_Enable(false);
            }
            return success;
        }

        /// <summary>
        /// Sends a payload containing only the JBA element with AccountingMethodEnabled false; no
        /// job-limits settings or prompts are included.
        /// </summary>
        public bool SetAccountingMethodConfiguration_Disable()
        {
            bool result = false;

            try
            {
                // Create a payload that disables JBA
                AccountingMethodConfigurationPayload payload = new AccountingMethodConfigurationPayload();
                payload.AccountingMethods = new AccountingMethods();
                payload.AccountingMethods.JBA = new JBA();
                payload.AccountingMethods.JBA.AccountingMethodEnabled = false;
                // XmlSerializer writes a value-type field only when its Specified flag is true;
                // without this line the false value would not be sent at all.
                payload.AccountingMethods.JBA.AccountingMethodEnabledSpecified = true;

                _logger.Deployment.Log(Vendor.Common, "[AccessConfigClient.SetAccountingMethodConfiguration_Disable] Disabling JBA on device " + _address);

                SetAccountingMethodConfigurationRequestType request = new SetAccountingMethodConfigurationRequestType();
                request.AccessConfig_AccountingMethodConfigurationPayload = SerializePayload_AccountingMethodConfigurationPayload(payload);

                _client.SetAccountingMethodConfiguration(CreateSecurityHeader(), request);
                result = true;
            }
            catch (FaultException exc)
            {
                _logger.Deployment.LogError(Vendor.Common, exc, "[AccessConfigClient.SetAccountingMethodConfiguration_Disable] Device threw error while trying to disable JBA");
                this._lastError = "Could not disable JBA on device " + _address + ": " + exc.Message;
            }
            catch (Exception exc)
            {
                _logger.Deployment.LogError(Vendor.Common, exc, "[AccessConfigClient.SetAccountingMethodConfiguration_Disable] Error disabling JBA");
                this._lastError = "Could not disable JBA on device " + _address + ": Unexpected Error";
            }

            return result;
        }

        /// <summary>
        /// Returns null on any failure and, unlike the other operations, leaves _lastError
        /// untouched.
        /// </summary>
        public ServiceInterfaceVersion SendGetInterfaceVersionRequest()
        {
            const string logTag = "AccessConfigClient." + "SendGetInterfaceVersionRequest";

            ServiceInterfaceVersion response = null;
            try
            {
                InterfaceVersion iv = _client.GetInterfaceVersion(new GetInterfaceVersionRequest());
                // The device's version fields are narrowed to int for ServiceInterfaceVersion.
                response = new ServiceInterfaceVersion((int)iv.MajorVersion, (int)iv.MinorVersion, (int)iv.Revision);

                _logger.Deployment.Log(Vendor.Common, string.Format("[{0}] AccessConfig service version: {1}.{2}.{3}",
                    logTag, response.MajorVersion, response.MinorVersion, response.RevisionVersion));
            }
            catch (Exception exc)
            {
                _logger.Deployment.LogError(Vendor.Common, exc, "[AccessConfigClient.SendGetInterfaceVersionRequest] Error getting AccessConfig service interface version");
            }
            return response;
        }

        /// <summary>
        /// Returns true when the configuration was read and parsed, whatever the answer. supported
        /// is true only when AccountingMethods, JBA and AccountingMethodInfoReadOnly are all
        /// present and supportsJobLimits is set. This is the only place the two cached flags are
        /// written.
        /// </summary>
        public bool SendGetAccountingMethodConfiguration_JobLimitsSupported(out bool supported)
        {
            const string logTag = "AccessConfigClient." + "SendGetAccountingMethodConfiguration_JobLimitsSupported";

            bool result = false;
            supported = false;

            try
            {
                _logger.Deployment.Log(Vendor.Common, "[AccessConfigClient.SendGetAccountingMethodConfiguration_JobLimitsSupported] Getting current Accounting configuration");
                // This read request is sent without a security header.
                GetAccountingMethodConfigurationResponseType response = _client.GetAccountingMethodConfiguration(new VoidRequest());

                string payload = response.AccessConfigSchema_AccountingMethodConfigurationPayload;
                // An exact prefix match on this declaration text. A null payload throws here and
                // ends in the general catch with "Unexpected Error".
                if (!payload.StartsWith("<?xml version=\"1.0\" encoding=\"UTF-8\"?>"))
                {
                    _logger.Deployment.LogVerbose(Vendor.Common, "[AccessConfigClient.SendGetAccountingMethodConfiguration_JobLimitsSupported] Accounting Configuration XML was missing XML root element. Adding XML root element.");
                    payload = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + payload;
                }

                XmlSerializer xmlSerializer = new XmlSerializer(typeof(AccountingMethodConfigurationPayload));
                // Parsing the device's XML into the same schema type used for sending; malformed
                // XML throws and is handled by the catch blocks.
                AccountingMethodConfigurationPayload payload_accountingMethodsConfig = (AccountingMethodConfigurationPayload)xmlSerializer.Deserialize(new StringReader(payload));
                // Any missing element in the chain yields false rather than an exception, and the
                // call still counts as successful.
                supported = payload_accountingMethodsConfig.AccountingMethods != null &&
                    payload_accountingMethodsConfig.AccountingMethods.JBA != null &&
                    payload_accountingMethodsConfig.AccountingMethods.JBA.AccountingMethodInfoReadOnly != null && payload_accountingMethodsConfig.AccountingMethods.JBA.AccountingMethodInfoReadOnly.supportsJobLimits;

                result = true;

                _logger.Deployment.Log(Vendor.Common, string.Format("[{0}] Job Limits supported: {1}", logTag, supported));

                // The cache is written only after a successful parse, so failures leave
                // _jobLimitsSupportChecked false.
                _jobLimitsSupported = supported;
                _jobLimitsSupportChecked = true;
            }
            catch (FaultException exc)
            {
                _logger.Deployment.LogError(Vendor.Common, exc, "[AccessConfigClient.SendGetAccountingMethodConfiguration_JobLimitsSupported] Error getting accounting config");
                _lastError = "Could not get current accounting configuration for device " + _address + ": " + exc.Message;
            }
            catch (Exception exc)
            {
                _logger.Deployment.LogError(Vendor.Common, exc, "[AccessConfigClient.SendGetAccountingMethodConfiguration_JobLimitsSupported] Error getting accounting config");
                _lastError = "Could not get current accounting configuration for device " + _address + ": Unexpected Error";
            }

            return result;
        }

        /// <summary>
        /// Set whether the application on the device is enabled or locked.
        /// </summary>
        /// <param name="appName"></param>
        /// <param name="accessType"></param>
        /// <returns></returns>
        public bool SendSetAccessConfigInfo(string appName, AccessDisplayType accessType)
        {
            const string logTag = "AccessConfigClient." + "SendSetAccessConfigInfo";

            bool result = false;

            try
            {
                SetAccessConfigInfoRequest request = new SetAccessConfigInfoRequest();
                request.ApplicationName = appName;
                request.AccessInfo = new AccessConfigInfo();
                request.AccessInfo.AccessDisplay = accessType;
                request.AccessInfo.AllowUserList = string.Empty;

                _client.SetAccessConfigInfo(CreateSecurityHeader(), request);
                result = true;
            }
            catch (FaultException exc)
            {
                _logger.Deployment.LogError(Vendor.Common, exc, "[AccessConfigClient.SendSetAccessConfigInfo] Error setting device access config");
                this._lastError = "Could not lock down Evritro application on device " + _address + ": " + exc.Message;
            }
            catch (Exception exc)
            {
                _logger.Deployment.LogError(Vendor.Common, exc, "[AccessConfigClient.SendSetAccessConfigInfo] Error setting device access config");
                this._lastError = "Could not lock down Evritro application on device " + _address + ": Unexpected Error";
            }

            return result;
        }

        /// <summary>
        /// Enable/disable access to the device home screen and all administration screens.
        /// </summary>
        /// <param name="lockDevice">Set true to lock access. False to unlock</param>
        /// <returns></returns>
        public bool SendSetAccessConfiguration(bool lockDevice)
        {
            const string logTag = "AccessConfigClient." + "SendSetAccessConfiguration";

            bool result = false;

            try
            {
                Pathway pathway = new Pathway()
                {
                    AccessType = lockDevice ? "Locked" : "Open",
                    PathwayName = "Services", // use hard coded value for "Services" here to make it easier to read
                };

                // Read the config from the printer before setting it to prevent setting values
                //   that we don't care about.
                AccessConfigurationPayload accessSetup = GetAccessConfiguration();
                // GetAccessConfiguration returns null on any read or parse problem, so this branch
                // covers every failure to read.
                if (accessSetup == null)
                {
                    // oh, dear: no configuration from the printer -- something is wrong
                    //   let's build the defaults
                    _logger.Deployment.Log(Vendor.Common, "[AccessConfigClient.SendSetAccessConfiguration] There was a problem reading the device access config settings. Using reasonable defaults.");
                    accessSetup = new AccessConfigurationPayload();
                    accessSetup.Scanning = new Scanning();
                    accessSetup.Scanning.RemoteStartEnabled = false;
                    accessSetup.Scanning.RemoteStartEnabledSpecified = true;
                    accessSetup.Timers = new Timers();
                    accessSetup.Timers.JobHoldTimeout = 30;
                    accessSetup.Timers.JobHoldTimeoutSpecified = true;
                    accessSetup.Weblets = new Weblets()
                    {
                        InstallAndUpdateAllowed = "AllUsers"
                    };
                    accessSetup.Pathways = new Pathways();
                    // The default payload carries exactly one pathway, the one being set.
                    accessSetup.Pathways.Pathway = new Pathway[1];
                    accessSetup.Pathways.Pathway[0] = pathway;
                    accessSetup.RemoteUI = new RemoteUI()
                    {
                        RemoteUIEnabled = "AllUsers"
                    };
                }
                else
                {
                    _logger.Deployment.Log(Vendor.Common, "[AccessConfigClient.SendSetAccessConfiguration] Using device access config settings read from the printer.");

                    _logger.Deployment.Log(Vendor.Common, "[AccessConfigClient.SendSetAccessConfiguration] Access Config Values read from printer: ");
                    // These log lines read Scanning, Timers, Weblets and RemoteUI directly; if the
                    // device's payload lacks any of them, a NullReferenceException ends the call
                    // in the general catch with result false.
                    _logger.Deployment.Log(Vendor.Common, string.Format("[{0}] accessSetup.Scanning.RemoteStartEnabled = {1}", logTag, accessSetup.Scanning.RemoteStartEnabled));
                    _logger.Deployment.Log(Vendor.Common, string.Format("[{0}] accessSetup.Scanning.RemoteStartEnabledSpecified = {1}", logTag, accessSetup.Scanning.RemoteStartEnabledSpecified));
                    _logger.Deployment.Log(Vendor.Common, string.Format("[{0}] accessSetup.Timers.JobHoldTimeout = {1}", logTag, accessSetup.Timers.JobHoldTimeout));
                    _logger.Deployment.Log(Vendor.Common, string.Format("[{0}] accessSetup.Timers.JobHoldTimeoutSpecified = {1}", logTag, accessSetup.Timers.JobHoldTimeoutSpecified));
                    _logger.Deployment.Log(Vendor.Common, "[AccessConfigClient.SendSetAccessConfiguration] accessSetup.Weblets.InstallAndUpdateAllowed = " + accessSetup.Weblets.InstallAndUpdateAllowed);
                    _logger.Deployment.Log(Vendor.Common, "[AccessConfigClient.SendSetAccessConfiguration] accessSetup.RemoteUI.RemoteUIEnabled = " + accessSetup.RemoteUI.RemoteUIEnabled);


                    // Only index 0 is overwritten, whatever pathway the device had there. Any
                    // further pathways are sent back as read.
                    if (accessSetup.Pathways != null && accessSetup.Pathways.Pathway != null && accessSetup.Pathways.Pathway.Length >= 1)
                    {
                        accessSetup.Pathways.Pathway[0] = pathway;
                    }
                    else
                    {
                        accessSetup.Pathways = new Pathways();
                        accessSetup.Pathways.Pathway = new Pathway[1];
                        accessSetup.Pathways.Pathway[0] = pathway;
                    }
                }

                string accessStatus = lockDevice ? "Enabling" : "Disabling";
                _logger.Deployment.Log(Vendor.Common, "[AccessConfigClient.SendSetAccessConfiguration] " + accessStatus + " access to all device features");

                SetAccessConfigurationRequestType request = new SetAccessConfigurationRequestType();
                // The whole payload, device values plus the new pathway, is serialized and sent in
                // one request.
                request.AccessConfig_AccessConfigurationPayload = SerializePayload_AccessConfigurationPayload(accessSetup);

                _client.SetAccessConfiguration(CreateSecurityHeader(), request);
                result = true;
            }
            catch (FaultException exc)
            {
                _logger.Deployment.LogError(Vendor.Common, exc, "[AccessConfigClient.SendSetAccessConfiguration] Device threw error while trying to " + (lockDevice ? "lock" : "unlock") + " the device");
                this._lastError = "Could not " + (lockDevice ? "lock" : "unlock") + " the device " + _address + ": " + exc.Message;
            }
            catch (Exception exc)
            {
                _logger.Deployment.LogError(Vendor.Common, exc, "[AccessConfigClient.SendSetAccessConfiguration] Error " + (lockDevice ? "locking" : "unlocking") + " device");
                this._lastError = "Could not " + (lockDevice ? "lock" : "unlock") + " the device " + _address + ": Unexpected Error";
            }

            return result;
        }

        /// <summary>
        /// Read core access configuration settings from the device's current access configuration data.
        /// </summary>
        /// <returns></returns>
        AccessConfigurationPayload GetAccessConfiguration()
        {
            try
            {
                // This read is sent without a security header.
                GetAccessConfigurationResponseType response = _client.GetAccessConfiguration(new VoidRequest());

                if (response != null && response.AccessConfigSchema_AccessConfigurationPayload != null)
                {
                    StringReader sr = new StringReader(response.AccessConfigSchema_AccessConfigurationPayload);
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(AccessConfigurationPayload));
                    return (AccessConfigurationPayload)xmlSerializer.Deserialize(sr);
                }
            }
            catch (Exception exc)
            {
                _logger.Deployment.LogError(Vendor.Common, exc, "[AccessConfigClient.GetAccessConfiguration] Error getting access configuration from device");
            }

            return null;
        }

        /// <summary>
        /// Get application device access setup status
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, AccessDisplayType> SendGetAccessConfigInfo()
        {
            Dictionary<string, AccessDisplayType> apps = new Dictionary<string, AccessDisplayType>();

            try
            {
                GetAccessConfigInfoResponseElement[] responses = _client.GetAccessConfigInfo(new GetAccessConfigInfoRequest());

                // A null response array throws here and is handled by the general catch.
                foreach (GetAccessConfigInfoResponseElement response in responses)
                {
                    // Dictionary.Add throws on a duplicate application name, so a repeated name
                    // stops the loop and keeps only earlier entries.
                    apps.Add(response.ApplicationName, response.AccessInfo.AccessDisplay);
                }
            }
            catch (FaultException exc)
            {
                _logger.Deployment.LogError(Vendor.Common, exc, "[AccessConfigClient.SendGetAccessConfigInfo] Error setting device access config");
                this._lastError = "Could not lock down Evritro application on device " + _address + ": " + exc.Message;
            }
            catch (Exception exc)
            {
                _logger.Deployment.LogError(Vendor.Common, exc, "[AccessConfigClient.SendGetAccessConfigInfo] Error setting device access config");
                this._lastError = "Could not lock down Evritro application on device " + _address + ": Unexpected Error";
            }

            return apps;
        }

        /// <summary>
        /// Parses the base class's security header XML and keeps only the first UsernameToken
        /// element in the WS-Security secext namespace as the header's single child. Only the Set
        /// operations send this header.
        /// </summary>
        private SecurityHeaderType CreateSecurityHeader()
        {
            string securityHeader = GetSecurityHeaderXml();

            SecurityHeaderType header = new SecurityHeaderType();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(securityHeader);
            header.Any = new XmlElement[1];
            header.Any.SetValue(xmlDoc.GetElementsByTagName("UsernameToken", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")[0], 0);

            return header;
        }

        /// <summary>
        /// Serializes the payload through an XmlTextWriter over a MemoryStream in UTF-8, decodes
        /// the bytes back to a string, and strips anything before the first '&lt;'. The result is
        /// the string placed into the request field.
        /// </summary>
        string SerializePayload_AccountingMethodConfigurationPayload(AccountingMethodConfigurationPayload payload)
        {
            MemoryStream ms = new MemoryStream();
            XmlTextWriter xtw = new XmlTextWriter(ms, Encoding.UTF8);

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = new UnicodeEncoding(false, false);
            settings.Indent = false;
            settings.OmitXmlDeclaration = false;
            settings.CloseOutput = true;

            XmlWriter xmlWriter = XmlWriter.Create(xtw, settings);

            XmlSerializer xmlSerializer = new XmlSerializer(typeof(AccountingMethodConfigurationPayload));
            xmlSerializer.Serialize(xtw, payload);

            // Encoding.UTF8 writes a byte-order mark, which decodes to a character in front of the
            // XML declaration.
            string retval = Encoding.UTF8.GetString(ms.ToArray());

            // fix for tomcat incorrectly handling xml encoding.  This will avoid 400 errors during
            //   printer config setting, which will prevent the associated bug entry from cropping up again.
            int idx = retval.IndexOf('<');
            // For example, a leading mark gives idx 1 and the string is cut to start at '<'. idx 0
            // or -1 (no '<') leaves the string unchanged.
            if (idx > 0)
                retval = retval.Substring(idx, retval.Length - idx);

            // The full XML, including any prompts and ServerURL, goes to the verbose log.
            _logger.Deployment.LogVerbose(Vendor.Common, "[AccessConfigClient.SerializePayload_AccountingMethodConfigurationPayload] Serialized Payload: " + retval);

            return retval;
        }

        /// <summary>
        /// Same serialization steps and leading-character trimming as for the accounting payload,
        /// applied to the access configuration type.
        /// </summary>
        string SerializePayload_AccessConfigurationPayload(AccessConfigurationPayload payload)
        {
            MemoryStream ms = new MemoryStream();
            XmlTextWriter xtw = new XmlTextWriter(ms, Encoding.UTF8);

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = new UnicodeEncoding(false, false);
            settings.Indent = false;
            settings.OmitXmlDeclaration = false;
            settings.CloseOutput = true;

            XmlWriter xmlWriter = XmlWriter.Create(xtw, settings);

            XmlSerializer xmlSerializer = new XmlSerializer(typeof(AccessConfigurationPayload));
            xmlSerializer.Serialize(xtw, payload);

            // The decoded string starts with the byte-order mark character, which the trimming
            // below removes.
            string retval = Encoding.UTF8.GetString(ms.ToArray());

            // fix for tomcat incorrectly handling xml encoding.  This will avoid 400 errors during
            //   printer config setting, which will prevent the associated bug entry from cropping up again.
            int idx = retval.IndexOf('<');
            if (idx > 0)
                retval = retval.Substring(idx, retval.Length - idx);

            _logger.Deployment.LogVerbose(Vendor.Common, "[AccessConfigClient.SerializePayload_AccessConfigurationPayload] Serialized Payload: " + retval);

            return retval;
        }

        /// <summary>
        /// Builds the JBA part shared by both enable paths. JBA is enabled with Validation off, and
        /// two visible, unmasked prompts are added with empty defaults. Every value-type field has
        /// its Specified flag set so it is serialized.
        /// </summary>
        AccountingMethodConfigurationPayload CreateBaseJBAEnablePayload()
        {
            AccountingMethodConfigurationPayload payload = new AccountingMethodConfigurationPayload();
            payload.AccountingMethods = new AccountingMethods();
            payload.AccountingMethods.JBA = new JBA();
            payload.AccountingMethods.JBA.AccountingMethodEnabled = true;
            payload.AccountingMethods.JBA.AccountingMethodEnabledSpecified = true;
            payload.AccountingMethods.JBA.Validation = false;
            payload.AccountingMethods.JBA.ValidationSpecified = true;
            payload.AccountingMethods.JBA.JBAPromptDetails = new JBAPromptDetails[2] { new JBAPromptDetails(), new JBAPromptDetails() };
            // A short counter is used because it is assigned directly to PromptIndex.
            for (short i = 0; i < 2; i++)
            {
                payload.AccountingMethods.JBA.JBAPromptDetails[i].PromptIndex = i;
                payload.AccountingMethods.JBA.JBAPromptDetails[i].PromptIndexSpecified = true;
                payload.AccountingMethods.JBA.JBAPromptDetails[i].DisplayPrompt = true;
                payload.AccountingMethods.JBA.JBAPromptDetails[i].DisplayPromptSpecified = true;
                // Labels are 1-based: i = 0 gives "User ID 1" and i = 1 gives "User ID 2".
                payload.AccountingMethods.JBA.JBAPromptDetails[i].Label = "User ID " + (i + 1);
                payload.AccountingMethods.JBA.JBAPromptDetails[i].DefaultValue = "";
                payload.AccountingMethods.JBA.JBAPromptDetails[i].MaskEntries = false;
                payload.AccountingMethods.JBA.JBAPromptDetails[i].MaskEntriesSpecified = true;
            }

            return payload;
        }

        /// <summary>
        /// Replaces any existing JobLimitsSettings on the given payload and returns that same
        /// instance. enableJobLimits changes only CopyJob ("PreAuth" or "None"); print, scan and
        /// e-mail authorization are always "None". The timeout is fixed at 180, and ServerURL
        /// starts empty, so a caller needing a server must set it afterwards.
        /// </summary>
        AccountingMethodConfigurationPayload AddBasicJobLimitsConfiguration(
            AccountingMethodConfigurationPayload payload,
            bool enableJobLimits)
        {
            payload.JobLimitsSettings = new JobLimitsSettings();
            payload.JobLimitsSettings.JobLimitsMethodSelected = "JobBasedAccounting";

            string copyAuthValue = enableJobLimits ? "PreAuth" : "None";

            payload.JobLimitsSettings.AuthorizationType = new AuthorizationType();
            payload.JobLimitsSettings.AuthorizationType.CopyJob = copyAuthValue;
            payload.JobLimitsSettings.AuthorizationType.PrintJob = "None";

            // Scan and e-mail authorization go in the additional-types list as name/value pairs
            // rather than as fields of AuthorizationType.
            payload.JobLimitsSettings.AdditionalAuthorizationTypes = new AdditionalAuthorizationType[2] { new AdditionalAuthorizationType(), new AdditionalAuthorizationType() };
            payload.JobLimitsSettings.AdditionalAuthorizationTypes[0].AuthorizationName = "ScanJob";
            payload.JobLimitsSettings.AdditionalAuthorizationTypes[0].AuthorizationValue = "None";
            payload.JobLimitsSettings.AdditionalAuthorizationTypes[1].AuthorizationName = "EMailJob";
            payload.JobLimitsSettings.AdditionalAuthorizationTypes[1].AuthorizationValue = "None";

            payload.JobLimitsSettings.ServerURL = "";
            payload.JobLimitsSettings.Timeout = 180;
            payload.JobLimitsSettings.TimeoutSpecified = true;

            return payload;
        }

        /// <summary>
        /// Enables JBA without job limits. It runs the support check if needed and optionally adds
        /// per-service prompts. When the cache says job limits are supported, it attaches a
        /// job-limits block with CopyJob "None" and an empty ServerURL. It is called once with
        /// prompts and once without by the workaround.
        /// </summary>
        bool SetAccountingMethodConfiguration_Enable(bool addServicePromptsConfig)
        {
            bool result = false;

            try
            {
                // if JobLimitsSupport hasn't been checked, verify it is supported (on the device)
                if (!_jobLimitsSupportChecked)
                {
                    _logger.Deployment.Log(Vendor.Common, "[AccessConfigClient.SetAccountingMethodConfiguration_Enable] Job limits support was not checked. Verify now.");
                    bool supported = false;
                    // The return value and out value are ignored; a failed query leaves
                    // _jobLimitsSupported false, so no job-limits block is added below.
                    SendGetAccountingMethodConfiguration_JobLimitsSupported(out supported);
                }

                AccountingMethodConfigurationPayload payload = CreateBaseJBAEnablePayload();

                if (addServicePromptsConfig)
                {
                    // Four prompt options, for copy, print, scan and fax, all set to "Prompt".
                    payload.AccountingMethods.JBA.JBAByService = new JBAByService();
                    payload.AccountingMethods.JBA.JBAByService.JBAPromptsByService = new PromptOptionType[4] { new PromptOptionType(), new PromptOptionType(), new PromptOptionType(), new PromptOptionType() };
                    payload.AccountingMethods.JBA.JBAByService.JBAPromptsByService[0].PromptOptionName = "CopyServicePrompt";
                    payload.AccountingMethods.JBA.JBAByService.JBAPromptsByService[0].PromptOptionValue = "Prompt";

                    payload.AccountingMethods.JBA.JBAByService.JBAPromptsByService[1].PromptOptionName = "PrintServicePrompt";
                    payload.AccountingMethods.JBA.JBAByService.JBAPromptsByService[1].PromptOptionValue = "Prompt";

                    payload.AccountingMethods.JBA.JBAByService.JBAPromptsByService[2].PromptOptionName = "ScanServicePrompt";
                    payload.AccountingMethods.JBA.JBAByService.JBAPromptsByService[2].PromptOptionValue = "Prompt";

                    payload.AccountingMethods.JBA.JBAByService.JBAPromptsByService[3].PromptOptionName = "FaxServicePrompt";
                    payload.AccountingMethods.JBA.JBAByService.JBAPromptsByService[3].PromptOptionValue = "Prompt";
                }


                // Reads the cached flag as it stands after the check above; a device known to
                // support job limits gets the block with pre-authorization turned off.
                if (_jobLimitsSupported)
                {
                    payload = AddBasicJobLimitsConfiguration(payload, false);
                }


                _logger.Deployment.Log(Vendor.Common, "[AccessConfigClient.SetAccountingMethodConfiguration_Enable] Enabling JBA on device " + _address + " without Job Limits.");

                SetAccountingMethodConfigurationRequestType request = new SetAccountingMethodConfigurationRequestType();
                request.AccessConfig_AccountingMethodConfigurationPayload = SerializePayload_AccountingMethodConfigurationPayload(payload);

                // The caller decides on a retry from result alone; _lastError keeps this attempt's
                // failure text.
                _client.SetAccountingMethodConfiguration(CreateSecurityHeader(), request);
                result = true;
            }
            catch (FaultException exc)
            {
                _logger.Deployment.LogError(Vendor.Common, exc, "[AccessConfigClient.SetAccountingMethodConfiguration_Enable] Device threw error while trying to enable JBA");
                this._lastError = "Could not enable JBA on device " + _address + ": " + exc.Message;
            }
            catch (Exception exc)
            {
                _logger.Deployment.LogError(Vendor.Common, exc, "[AccessConfigClient.SetAccountingMethodConfiguration_Enable] Error enabling JBA");
                this._lastError = "Could not enable JBA on device " + _address + ": Unexpected Error";
            }

            return result;
        }
    }
}
