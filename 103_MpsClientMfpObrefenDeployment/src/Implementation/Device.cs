/*
 * Configures one multifunction printer over SNMP and several device web-service clients, so that
 * users log in through a remote web application and the device's features are locked behind that
 * login. The constructor opens and tests the SNMP connection and switches the device's web
 * services on. It then reads the ports, admin name, logon type, display language, model and
 * service interface versions, and keeps them in fields that later steps share. Manage and Unmanage
 * each look up the installed app's registration checksum first. They then chain step methods
 * through UnwindableSteps, where a successful step may carry a delegate that reverses its change.
 * Several steps read the current device value and only write, and only offer an undo, when that
 * value must change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Resources;
using System.Text;
using System.Threading;
using Mps.Client.Mfp.Obrefen.Deployment.Interface;
using Mps.Client.Mfp.Obrefen.Deployment.Schema;
using Mps.Client.Mfp.Obrefen.Deployment.ServiceClient;
using Mps.Client.Mfp.Obrefen.Utils;
using Mps.Client.Mfp.Obrefen.Utils.DeviceHandler;
using Mps.Client.Mfp.Obrefen.Utils.Enum;
using Mps.Client.Mfp.Obrefen.Utils.Implementation;
using Mps.Client.Mfp.Obrefen.Utils.Interface;
using MPSResourceResolver;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace Mps.Client.Mfp.Obrefen.Deployment.Implementation
{
    public partial class Device : IDevice
    {
        private readonly ILogProvider _logger;
        private readonly IObrefenEnvironment _obrefenEnvironment;
        private readonly IResourceResolver _resourceResolver;
        private readonly IWebServiceEnvironment _webServiceEnvironment;
        private readonly IObrefenDeviceSetupDetails _obrefenDeviceSetupDetails;
        /// <summary>
        /// Created once in the constructor by InitializeSnmpClient and reused by every SNMP step.
        /// The constructor cannot finish without it, because InitializeSnmpClient throws when the
        /// connection test fails.
        /// </summary>
        private readonly SnmpClient _snmpClient;

        /// <summary>
        /// These two versions are mutable. The constructor fills them from the device-information
        /// reply. SetupInitialFunction and SetupJBA can fill them later by querying the service
        /// when they are still unknown. ConfigureAllFeatureAccess only reads the access version, so
        /// it depends on one of the earlier steps having set it.
        /// </summary>
        private ServiceInterfaceVersion _uiConfigInterfaceVersion;
        private ServiceInterfaceVersion _accessConfigInterfaceVersion;

        private readonly string _deviceAdmin;
        private readonly string _devicePass;
        private readonly string _ipAddress;
        private readonly string _model;
        private readonly ResourceSet _resourceSet;
        private readonly int _httpPort;
        private readonly int _httpsPort;
        private readonly bool _usePasswordDigest;

        /// <summary>
        /// Fixed in the constructor from the two workflow switches. GetAuthenticationPrompt uses it
        /// to choose the prompt text.
        /// </summary>
        private readonly LogonType _logonType;

        // Path to the icon. The icon itself exists in the root folder of the beam output.
        // When loading via URL, it uses the name as the path
        // When loading, it is stored in the 'Cache' folder of the beam output e.g. EvritroMPSDeployment\Cache\evritro_256x192.png on the MFP.
        private readonly string iconFileName = "evritro_256x192.png";

        /// <summary>
        /// Construction does network work and is ordered. The SNMP client comes first because the
        /// port, language and service queries all use it. Web services are switched on before the
        /// device-information request is built. The HTTP and HTTPS ports are read before any
        /// web-service client is created, since each client takes both ports. Only resourceResolver
        /// is checked for null here.
        /// </summary>
        public Device(ILogProvider logger, IObrefenEnvironment obrefenEnvironment, IResourceResolver resourceResolver, IWebServiceEnvironment webServiceEnvironment, IObrefenDeviceSetupDetails obrefenDeviceSetupDetails)
        {
            _resourceResolver = resourceResolver ?? throw new ArgumentNullException(nameof(resourceResolver));
            _logger = logger;
            _obrefenEnvironment = obrefenEnvironment;
            _webServiceEnvironment = webServiceEnvironment;
            _obrefenDeviceSetupDetails = obrefenDeviceSetupDetails;

            // defaults
            _model = string.Empty;
            _ipAddress = string.Empty;
            // Marks the access version as unknown until a device-information reply carries a
            // value. With that default, SetupJBA queries the service itself, and
            // ConfigureAllFeatureAccess refuses to lock the device.
            _accessConfigInterfaceVersion = ServiceInterfaceVersion.UnknownServiceVersion;

            _devicePass = _obrefenDeviceSetupDetails.DevicePassword;
            _ipAddress = _obrefenDeviceSetupDetails.DeviceAddress;

            // Throws if the SNMP connection test fails, so no Device object is created for an
            // unreachable printer.
            _snmpClient = InitializeSnmpClient(_ipAddress, _devicePass, _obrefenEnvironment, _logger);

            EnableDeviceWebServices();

            // Each port falls back to the environment's value when the SNMP query fails, so both
            // fields always hold a number.
            _httpPort = QueryHttpDevicePort();
            _httpsPort = QueryHttpsDevicePort();

            // A blank or whitespace-only username becomes "admin". The result is passed, together
            // with the device password, to every web-service client below.
            _deviceAdmin = GetDeviceAdmin();
            _usePasswordDigest = _obrefenEnvironment.UsePasswordDigest;
            _logonType = GetLogonType();

            // The language string reported by the device is sanitized into a culture.
            // GetResourceSet, called with createIfNotExists and tryParents both true, loads the
            // resources for that culture and falls back to parent cultures. The prompt text comes
            // from this set.
            _snmpClient.getDeviceLanguage(out string language);
            var culture = _resourceResolver.SanitizeCulture(language);
            _resourceSet = App_GlobalResources.GlobalResource.ResourceManager.GetResourceSet(culture, true, true);

            // Sends a device-information request over the web services that were just enabled. The
            // reply gives the model used by IsAlta, IsVersa and the reboot check, and the
            // interface versions used by the UI and access steps.
            var deviceConfigClient = new DeviceConfigClient(_logger, _ipAddress, _deviceAdmin, _devicePass, _httpPort, _httpsPort, _usePasswordDigest);
            DeviceInformation deviceInfo = deviceConfigClient.SendGetDeviceInformationRequest();

            // Each part of the reply is optional. When a part is missing, the related field keeps
            // its default: an empty model makes IsAlta and IsVersa false, and an unknown access
            // version stays unknown.
            if (deviceInfo != null)
            {
                if (deviceInfo.device != null)
                    _model = deviceInfo.device.model;

                if (deviceInfo.version != null)
                {
                    _accessConfigInterfaceVersion = ConvertInterfaceVersion(deviceInfo.version.accessConfigWS);
                    _uiConfigInterfaceVersion = ConvertInterfaceVersion(deviceInfo.version.uiConfigWS);
                }
            }
        }

        /// <summary>
        /// Installs the login app on the device and returns the outcome and message that
        /// UnwindableSteps produces. If the registration list cannot be read, the steps are not
        /// started and a generic error is returned.
        /// </summary>
        public bool Manage(out string msg)
        {
            // A checksum of 0 means no matching app is registered, so RegisterSecureReleaseApp
            // makes a new registration. Any other value is passed to it so that the existing
            // registration is updated instead.
            if (!GetEvritroInstallChecksum(out var checksum))
            {
                msg = App_GlobalResources.GlobalResource.generic_error_unknown;
                return false;
            }

            // The order matters. SSL is checked before anything is changed. The default pathway is
            // first set to a home screen, and is only pointed at "Secure Print" near the end,
            // after the app has been registered. The keyboard flag drives two steps: with
            // WorkflowCredentials "on", keyboard login is enabled and SetCardOnly(false) allows
            // use without a card reader; otherwise keyboard login is disabled and card-only use is
            // switched on. The reboot waits for the device to restart before the JBA log is
            // purged.
            var finalResult = UnwindableSteps.Start()
                .Add(() => VerifySslEnabled())
                .Add(() => SetupInitialFunction(true, false))
                .Add(() => RegisterSecureReleaseApp(checksum))
                .Add(() => SetupJBA(true, true))
                .Add(() => EnableConvAuth(true))
                .Add(() => SetAuthAppPath())
                .Add(() => SetServerConnection())
                .Add(() => SetTitle())
                .Add(() => SetPrompt())
                .Add(() => EnableKeyboardLogin(UseKeyboard))
                .Add(() => SetAccountingCodeAccess(true))
                .Add(() => DisableEmbeddedCardReader())
                .Add(() => SetCardOnly(!UseKeyboard))
                .Add(() => SetupInitialFunction(false, true))
                .Add(() => ConfigureAllFeatureAccess(true))
                .Add(() => Reboot(true))
                .Add(() => PurgeJbaLog())
                .Execute();
            // The message and the result come from the chained steps, not from the checksum lookup
            // above.
            msg = finalResult.Message;
            return finalResult.Result;
        }

        /// <summary>
        /// Removes the login setup and unregisters the app, using the checksum found by the
        /// registration lookup. The reboot here does not wait for the device to come back.
        /// </summary>
        public bool Unmanage(out string msg)
        {
            if (!GetEvritroInstallChecksum(out var checksum))
            {
                msg = App_GlobalResources.GlobalResource.generic_error_unknown;
                return false;
            }

            // Returns the default pathway to a home screen first, then disables convenience
            // authentication, unlocks feature access and disables JBA. The app registration is
            // deleted after these steps, and the reboot runs last.
            var finalResult = UnwindableSteps.Start()
                .Add(() => SetupInitialFunction(true, false))
                .Add(() => RemoveEvritroAuthentication())
                .Add(() => ConfigureAllFeatureAccess(false))
                .Add(() => SetupJBA(false, false))
                .Add(() => UnregisterSecureReleaseApp(checksum))
                .Add(() => Reboot(false))
                .Execute();

            msg = finalResult.Message;
            return finalResult.Result;
        }

        /// <summary>
        /// Turns a flag into the word used in the log lines of the SNMP toggle steps: true gives
        /// "enable" and false gives "disable".
        /// </summary>
        private string BoolToEnable(bool value)
        {
            return value ? "enable" : "disable";
        }

        /// <summary>
        /// A missing version element maps to UnknownServiceVersion, which the version checks in
        /// SetupInitialFunction, SetupJBA and ConfigureAllFeatureAccess treat as unsupported.
        /// </summary>
        private static ServiceInterfaceVersion ConvertInterfaceVersion(InterfaceVersionType version)
        {
            if (version != null)
                return new ServiceInterfaceVersion(version.majorVersion, version.minorVersion, version.revision);
            return ServiceInterfaceVersion.UnknownServiceVersion;
        }

        private string GetDeviceAdmin()
        {
            string admin = "admin";
            if (!string.IsNullOrWhiteSpace(_obrefenDeviceSetupDetails.DeviceUsername))
                admin = _obrefenDeviceSetupDetails.DeviceUsername;
            return admin;
        }

        /// <summary>
        /// Maps the two workflow switches to a logon type. For example, card "on" with credentials
        /// "off" gives USB_ONLY, and both "on" gives USB_AND_KEYBOARD.
        /// </summary>
        private LogonType GetLogonType()
        {
            // With neither workflow switched on, the result is LogonType.INVALID_TYPE_VALUE, which leads to
            // an empty login prompt.
            if (UseCard && UseKeyboard)
                return LogonType.USB_AND_KEYBOARD;
            if (UseCard && !UseKeyboard)
                return LogonType.USB_ONLY;
            if (!UseCard && UseKeyboard)
                return LogonType.KEYBOARD_ONLY;
            return LogonType.INVALID_TYPE_VALUE;
        }

        /// <summary>
        /// Only the exact text "on", in any letter case, counts as switched on. "ON" gives true,
        /// while "yes", an empty string or null give false.
        /// </summary>
        private bool UseKeyboard => string.Equals(_obrefenDeviceSetupDetails.WorkflowCredentials, "on", StringComparison.InvariantCultureIgnoreCase);
        private bool UseCard => string.Equals(_obrefenDeviceSetupDetails.WorkflowCard, "on", StringComparison.InvariantCultureIgnoreCase);

        /// <summary>
        /// Matches model substrings case-insensitively, so the empty default model makes all three
        /// properties false.
        /// </summary>
        private bool IsAltaOrVersa => IsAlta || IsVersa;
        private bool IsVersa => _model.ToLower().Contains("versa");
        private bool IsAlta => _model.ToLower().Contains("alta");

        /// <summary>
        /// This method retrieves all of the registrations on the MFP. If the evritro secure release app is there, then the checksum is returned as a non-zero value. Otherwise the checksum is set to zero and
        /// the method returns true in this case if success.
        /// </summary>
        /// <param name="checksum"></param>
        /// <returns>True if success (including no object instance exists). False if there was an error.</returns>
        private bool GetEvritroInstallChecksum(out int checksum)
        {
            // Each call builds a new registration client from the shared credentials and ports.
            // The clients in this class are created per step and not kept.
            var regClient = new CuiRegistrationClient(_logger, _ipAddress, _deviceAdmin, _devicePass, _httpPort, _httpsPort, _usePasswordDigest);

            Dictionary<string, int> apps = regClient.ListRegistrations();
            if (apps != null)
            {
                // The name test is a case-sensitive substring match on "Secure Print". If several
                // names match, the checksum of the first entry enumerated is used.
                var evritroApps = apps.Where(app => app.Key.Contains("Secure Print"));

                // Only one application with a name containing 'Secure Print'
                if (evritroApps.Any())
                {
                    _logger.Deployment.Log(Vendor.Obrefen, "[Device.GetEvritroInstallChecksum] App found");
                    checksum = evritroApps.First().Value;
                    return true;
                }

                // No Evritro Applications registered on the MFP
                _logger.Deployment.Log(Vendor.Obrefen, "[Device.GetEvritroInstallChecksum] No app found");
                // Finding no app is still a success. The caller tells this case apart from an
                // existing install by the zero checksum.
                checksum = 0;
                return true;
            }

            // A null list means the registration call failed. The client's LastError is logged,
            // and the false result stops Manage and Unmanage before any step runs.
            _logger.Deployment.LogError(Vendor.Obrefen, "[Device.GetEvritroInstallChecksum] Error in regClient.ListRegistrations: " + regClient.LastError);
            checksum = 0;
            return false;
        }

        /// <summary>
        /// Register MPSWeb as a new application on the device.
        /// </summary>
        /// <param name="checksum">If a checksum of a pre-existing install of MPSWeb exists this value is passed in to replace it- otherwise 0.</param>
        /// <returns>StepResult object containing the result and an Action that undoes the actions of this step</returns>
        private StepResult RegisterSecureReleaseApp(int checksum)
        {
            // newChecksum is captured by the undo delegate, so a rollback deletes the registration
            // this step created or updated, not the checksum that was passed in.
            int newChecksum;
            bool success = true;

            var registrationClient = new CuiRegistrationClient(_logger, _ipAddress, _deviceAdmin, _devicePass, _httpPort, _httpsPort, _usePasswordDigest);
            // The device ID is URL-encoded with WebUtility.UrlEncode, so a value such as "dev 1"
            // is sent as "dev+1" in the token parameter.
            var token = WebUtility.UrlEncode(_obrefenDeviceSetupDetails.DeviceId);
            var vendorApi = "/obrefen/";
            // "/obrefen/" is seven UTF-8 bytes and becomes the 12-character Base64 value
            // "L3hlcm94Lw==", padding included. Unlike the token, it is appended without URL
            // encoding.
            string base64Api = Convert.ToBase64String(Encoding.UTF8.GetBytes(vendorApi));
            // BaseUrl is joined by plain string concatenation. The icon and description paths
            // therefore rely on it ending with a slash, since "images/obrefen/" and "assets/obrefen/"
            // are appended directly.
            var url = _webServiceEnvironment.BaseUrl + "?token=" + token + "&vendorApi=" + base64Api + "&vendor=obrefen";
            // The icon and description URLs are served from the same base address as the app URL.
            var urlIcon = _webServiceEnvironment.BaseUrl + "images/obrefen/" + iconFileName;
            var descriptionFile = _webServiceEnvironment.BaseUrl + "assets/obrefen/description.xsd";

            // The client signals failure with a zero checksum on both the update and the
            // new-registration path. That is why the same test follows each call.
            if (checksum != 0)
            {
                // Update existing install
                newChecksum = registrationClient.UpdateRegistration(url, checksum, urlIcon, descriptionFile);
                if (newChecksum == 0)
                {
                    success = false;
                    _logger.Deployment.LogError(Vendor.Obrefen, "[Device.RegisterSecureReleaseApp] Error calling regClient.UpdateRegistration: " + registrationClient.LastError);
                }
            }
            else
            {
                // New install
                newChecksum = registrationClient.PutRegistration(url, urlIcon, descriptionFile);
                if (newChecksum == 0)
                {
                    success = false;
                    _logger.Deployment.LogError(Vendor.Obrefen, "[Device.RegisterSecureReleaseApp] Error calling regClient.PutRegistration: " + registrationClient.LastError);
                }
            }

            if (success)
            {
                // The undo unregisters the app under the new checksum. The step fails with a
                // registration error when the device returned 0.
                return StepResult.Success(() =>
                {
                    UnregisterSecureReleaseApp(newChecksum);
                });
            }
            return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_could_not_register);
        }

        /// <summary>
        /// Deletes the registration named "Secure Print" with the given checksum. It reports
        /// success only when the client confirms the delete, and it offers no undo.
        /// </summary>
        private StepResult UnregisterSecureReleaseApp(int checksum)
        {
            var registrationClient = new CuiRegistrationClient(_logger, _ipAddress, _deviceAdmin, _devicePass, _httpPort, _httpsPort, _usePasswordDigest);
            // In Unmanage this checksum comes from the lookup, so it is 0 when no app was found.
            var deleteSucceeded = registrationClient.DeleteRegistration("Secure Print", checksum);
            if (deleteSucceeded)
                return StepResult.Success();
            return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_could_not_unregister);
        }

        /// <summary>
        /// Sets the screen the device shows after login. With useDefault true it tries home-screen
        /// names; with useDefault false it uses "Secure Print". The previous pathway is read first,
        /// so the undo can restore it.
        /// </summary>
        private StepResult SetupInitialFunction(bool useDefault, bool verifyUIConfigInterfaceVersion)
        {
            _logger.Deployment.LogVerbose(Vendor.Obrefen, "+[Device.SetupInitialFunction");
            string oldValue;

            UiConfigClient uiConfigClient = new UiConfigClient(_logger, _ipAddress, _deviceAdmin, _devicePass, _httpPort, _httpsPort, _usePasswordDigest);

            // The UI service is only queried when the caller asks for verification and the version
            // is still unknown. A version learned here is stored for later calls.
            if (_uiConfigInterfaceVersion == ServiceInterfaceVersion.UnknownServiceVersion && verifyUIConfigInterfaceVersion)
            {
                ServiceInterfaceVersion version = uiConfigClient.GetInterfaceVersion();

                if (version == null)
                {
                    _logger.Deployment.Log(Vendor.Obrefen, "[Device.SetupInitialFunction] Device " + _obrefenDeviceSetupDetails.DeviceAddress +
                                                          " does not support UI configuration");

                    _logger.Deployment.LogVerbose(Vendor.Obrefen, "-[Device.SetupInitialFunction] Success: false");
                    return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_ui_config_version);
                }

                _uiConfigInterfaceVersion = version;
            }

            // This second check also runs when verification was not requested. So the first call
            // in Manage and Unmanage fails if the constructor did not learn a UI version.
            if (_uiConfigInterfaceVersion == ServiceInterfaceVersion.UnknownServiceVersion)
            {
                _logger.Deployment.Log(Vendor.Obrefen, "[Device.SetupInitialFunction] Device " + _obrefenDeviceSetupDetails.DeviceAddress +
                                                      " does not support UI configuration");

                _logger.Deployment.LogVerbose(Vendor.Obrefen, "-[Device.SetupInitialFunction] Success: false");
                return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_ui_config_version);
            }

            // If the current pathway cannot be read, no new pathway is written and the step fails.
            // The undo needs this old value.
            var success = uiConfigClient.GetDefaultPathway(out oldValue);
            if (success)
            {
                if (useDefault)
                {
                    // The home-screen names are tried in turn: "Services Home", then
                    // "ServicesHome", then "Home". The first name the device accepts ends the
                    // attempts, and the step fails only if all three are refused.
                    success = uiConfigClient.SetDefaultPathway("Services Home");

                    if (!success && useDefault)
                        success = uiConfigClient.SetDefaultPathway("ServicesHome");

                    if (!success && useDefault)
                        success = uiConfigClient.SetDefaultPathway("Home");
                }
                else
                {
                    // "Secure Print" is the same name the app is registered and titled under.
                    success = uiConfigClient.SetDefaultPathway("Secure Print");
                }               
            }
            if (success)
            {
                _logger.Deployment.LogVerbose(Vendor.Obrefen, $"-[{nameof(Device)}.{nameof(SetupInitialFunction)}] Success: {success}");
                // The undo writes back the pathway read before the change, using the same client
                // instance.
                return StepResult.Success(() =>
                {
                    uiConfigClient.SetDefaultPathway(oldValue);
                });
            }

            _logger.Deployment.LogError(Vendor.Obrefen, "[Device.SetupInitialFunction] Could not setup default application after login.");

            _logger.Deployment.LogVerbose(Vendor.Obrefen, $"-[{nameof(Device)}.{nameof(SetupInitialFunction)}] Success: {success}");
            return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_intial_function);
        }

        /// <summary>
        /// Switches the accounting method configuration on or off through the access-configuration
        /// service. It requires a known access interface version other than 1.0.0. The undo calls
        /// this method again with the opposite flag and without verification.
        /// </summary>
        private StepResult SetupJBA(bool enableJBA, bool verifyAccessConfigInterfaceVersion)
        {
            _logger.Deployment.LogVerbose(Vendor.Obrefen, "+[Device.SetupJBA");

            var accessConfigClient = new AccessConfigClient(_logger, _ipAddress, _deviceAdmin, _devicePass, _httpPort, _httpsPort, _usePasswordDigest, _obrefenEnvironment.AccountingServiceAddress);

            var success = false;
            // The access service is queried only when verification is requested and the version is
            // still unknown. Manage asks for verification; Unmanage does not, so Unmanage relies
            // on a version that is already known.
            if (_accessConfigInterfaceVersion.Equals(ServiceInterfaceVersion.UnknownServiceVersion) && verifyAccessConfigInterfaceVersion)
            {
                ServiceInterfaceVersion version = accessConfigClient.SendGetInterfaceVersionRequest();

                if (version == null)
                {
                    _logger.Deployment.Log(Vendor.Obrefen, "[Device.SetupJBA] Device " + _obrefenDeviceSetupDetails.DeviceAddress +
                                                          " does not support the AccessConfig service");

                    return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_access_config_version);
                }

                // A version learned here is stored, so the later call to ConfigureAllFeatureAccess
                // in Manage no longer sees the version as unknown.
                _accessConfigInterfaceVersion = version;
            }

            // Note : Obrefen Support recommmended to check the version 1.0.0 used in this method.
            if (_accessConfigInterfaceVersion.Equals(ServiceInterfaceVersion.UnknownServiceVersion) || _accessConfigInterfaceVersion.Equals(new ServiceInterfaceVersion(1, 0, 0)))
            {
                // Both an unknown version and exactly 1.0.0 end the step here without a change.
                // For example, a device reporting 1.0.0 fails Manage at this step.
                _logger.Deployment.Log(Vendor.Obrefen, "[Device.SetupJBA] Device " + _obrefenDeviceSetupDetails.DeviceAddress +
                                                      " does not support the AccessConfiguration service or JBA configuration");

                return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_access_config_version);
            }
            //UPD TT25124 | Convenience Authentication and Accounting Configure for WorkFlows
            if (enableJBA)
            {
                // Enabling and disabling use separate client calls. Only their boolean results
                // decide whether the step succeeds.
                success = accessConfigClient.SetAccountingMethodConfiguration_EnableWithWorkaround();
            }
            else
            {
                success = accessConfigClient.SetAccountingMethodConfiguration_Disable();
            }
            if (success)
            {
                _logger.Deployment.Log(Vendor.Obrefen, "[Device.SetupJBA] JBA is enabled on device " + _obrefenDeviceSetupDetails.DeviceAddress);
            }
            else
            {
                _logger.Deployment.Log(Vendor.Obrefen, "[Device.SetupJBA] Failed to enable JBA on device " + _obrefenDeviceSetupDetails.DeviceAddress);
            }

            _logger.Deployment.LogVerbose(Vendor.Obrefen, $"+[{nameof(Device)}.{nameof(SetupJBA)}] Success: {success}");
            // The undo passes false for verification, so it only depends on the version already
            // stored by this step.
            return success
               ? StepResult.Success(() => SetupJBA(!enableJBA, false))
                : StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_access_config_jba);
        }

        /// <summary>
        /// Connects to the JBA interface on the device address and the HTTPS port and purges its
        /// records. The step succeeds even when the connection fails; that case is only logged. It
        /// offers no undo.
        /// </summary>
        private StepResult PurgeJbaLog()
        {
            JbaClient jbaClient = new JbaClient(_logger, _obrefenDeviceSetupDetails.DeviceAddress, _httpsPort);

            if (jbaClient.Connect())
            {
                _logger.Deployment.Log(Vendor.Obrefen, "[Device.PurgeJbaLog] Purging JBA records on device " + _obrefenDeviceSetupDetails.DeviceAddress);
                //UPD TT25124 | Convenience Authentication and Accounting Configure for Workflows
                jbaClient.GetAcct(out string _);
                // The account query before the purge discards its result.
                jbaClient.Purge();
            }
            else
            {
                _logger.Deployment.LogError(Vendor.Obrefen, "[Device.PurgeJbaLog] Failed to connect to JBA on device " + _obrefenDeviceSetupDetails.DeviceAddress);
            }
            return StepResult.Success();
        }

        /// <summary>
        /// Lock features to require authentication via the Access Config Interface
        /// </summary>
        /// <param name="lockDevice">true/false for lock/unlock</param>
        /// <returns>Success if the access configuration was applied</returns>
        private StepResult ConfigureAllFeatureAccess(bool lockDevice)
        {
            // Applies or removes the feature lock through the access-configuration service, and
            // offers the opposite call as its undo.
            _logger.Deployment.LogVerbose(Vendor.Obrefen, "+[Device.ConfigureAllFeatureAccess");

            var success = false;
            // With an unknown access version no request is sent, success stays false, and the step
            // fails with the lock error.
            if (!_accessConfigInterfaceVersion.Equals(ServiceInterfaceVersion.UnknownServiceVersion))
            {
                _logger.Deployment.Log(Vendor.Obrefen, "[Device.ConfigureAllFeatureAccess] Attempting to lock the MFP using the Access Config Interface");

                var accessConfigClient = new AccessConfigClient(_logger, _ipAddress, _deviceAdmin, _devicePass, _httpPort, _httpsPort, _usePasswordDigest, _obrefenEnvironment.AccountingServiceAddress);
                success = accessConfigClient.SendSetAccessConfiguration(lockDevice);
            }

            if (!success)
                _logger.Deployment.Log(Vendor.Obrefen, "[Device.ConfigureAllFeatureAccess] Failed to lock the MFP using the Access Config Interface");

            _logger.Deployment.LogVerbose(Vendor.Obrefen, "-[Device.ConfigureAllFeatureAccess");

            // The undo calls this method again with the flag inverted, so a rolled-back lock is
            // removed and a rolled-back unlock is reapplied.
            return success ? StepResult.Success(() => ConfigureAllFeatureAccess(!lockDevice)) :
                StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_access_config_lock);
        }

        /// <summary>
        /// Determines if SSL is enabled via SNMP and returns false if SSL is not enabled and/or an error occurs in the snmp call.
        /// </summary>
        /// <returns>True if SSL is enabled.</returns>
        private StepResult VerifySslEnabled()
        {
            // The SNMP read fills this value by reference. Only a value of 1 lets the step pass;
            // any other value read back fails it with the SSL-disabled error.
            var sslEnabled = 1;

            // A failed read fails the step too, so Manage stops before any change when the SSL
            // state cannot be confirmed.
            if (!_snmpClient.getSSLEnabled(ref sslEnabled))
            {
                var errMsg = "[Device.VerifySslEnabled] Could not determine SSL enabled status. Verify that SSL is enabled manually if setup failed.";
                _logger.Deployment.LogError(Vendor.Obrefen, errMsg);
                return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_generic_snmp);
            }

            if(sslEnabled != 1)
            {
                _logger.Deployment.LogError(Vendor.Obrefen, "[Device.VerifySslEnabled] SSL is disabled on the device.");
                return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_ssl_disabled);
            }

            _logger.Deployment.Log(Vendor.Obrefen, string.Format("[{0}.{1}] SSL status on device {2}: {3}",
                nameof(Device), nameof(VerifySslEnabled), _ipAddress, sslEnabled == 1));

            return StepResult.Success();
        }

        /// <summary>
        /// Sets whether the device can be used without a card reader. A device value of 1 means
        /// that use is prevented. No change is made, and success is returned, when the state
        /// already matches or when IsVersa is true.
        /// </summary>
        private StepResult SetCardOnly(bool desiredState)
        {
            _logger.Deployment.Log(Vendor.Obrefen, $"[{nameof(Device)}.{nameof(SetCardOnly)}] Setting Convenience Authentication Card Reader to allow/deny device usage without reader (if applicaple)");

            // This early return gives no undo, so a rollback leaves the setting as it was.
            if (IsVersa)
            {
                string msg = $"[{nameof(Device)}.{nameof(SetCardOnly)}] {_model} does not support setting allow/deny device usage without reader.";
                _logger.Deployment.Log(Vendor.Obrefen, msg);
                return StepResult.Success();
            }

            if (!_snmpClient.getPreventDeviceUseWithoutCardReader(out int status))
            {

                _logger.Deployment.LogError(Vendor.Obrefen, $"[{nameof(Device)}.{nameof(SetCardOnly)}] Unable to retrieve PreventDeviceUseWithoutCardReader status");
                return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_generic_snmp);
            }

            // Only a status of exactly 1 counts as prevented. For example, 0 or 2 are both read as
            // allowed.
            bool currentState = status == 1;

            // No undo is returned when nothing changes, so a rollback cannot flip a setting that
            // this run did not touch.
            if (currentState == desiredState)
            {
                _logger.Deployment.Log(Vendor.Obrefen, $"[{nameof(Device)}.{nameof(SetCardOnly)}] PreventDeviceUseWithoutCardReader code access was already {BoolToEnable(desiredState)}. Nothing more to do.");
                return StepResult.Success();
            }

            _logger.Deployment.Log(Vendor.Obrefen, $"[{nameof(Device)}.{nameof(SetCardOnly)}] PreventDeviceUseWithoutCardReader was {BoolToEnable(currentState)}. Attempting to {BoolToEnable(desiredState)}.");
            if (!_snmpClient.setPreventDeviceUseWithoutCardReader(desiredState))
            {
                string errMsg = $"[{nameof(Device)}.{nameof(SetCardOnly)}] Could not {BoolToEnable(!desiredState)} device usage without card reader.";
                _logger.Deployment.LogError(Vendor.Obrefen, errMsg);
                return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_generic_snmp);
            }

            // The undo calls the method with the opposite state, and that call reads the device
            // value again before writing.
            return StepResult.Success(() => SetCardOnly(!desiredState));
        }

        /// <summary>
        /// Turns off the embedded card reader setting only when the device reports it enabled. A
        /// failed read, or any value other than 1, is treated as nothing to do and succeeds without
        /// an undo.
        /// </summary>
        private StepResult DisableEmbeddedCardReader()
        {
            _logger.Deployment.LogVerbose(Vendor.Obrefen, "[Device.DisableEmbeddedCardReader] Unchecking Embedded enabled checkbox (if available)");


            if(_snmpClient.getEmbeddedCardReaderEnabled(out var embeddedEnabled) && embeddedEnabled == 1)
            {
                // The undo re-enables the setting directly over SNMP, without reading it first.
                if (_snmpClient.setEmbeddedCardReaderEnabled(false))
                    return StepResult.Success(()=> _snmpClient.setEmbeddedCardReaderEnabled(true));

                var errMsg = "[Device.DisableEmbeddedCardReader] Could not uncheck Embedded enabled checkbox.";
                _logger.Deployment.LogError(Vendor.Obrefen, errMsg);
                return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_generic_snmp);
            }

            return StepResult.Success();
        }

        /// <summary>
        /// Reads the accounting-code access flag as a string and writes it only when it differs
        /// from the desired state. The undo restores the opposite state only when a write happened.
        /// </summary>
        private StepResult SetAccountingCodeAccess(bool desiredState)
        {
            _logger.Deployment.LogVerbose(Vendor.Obrefen, "[Device.SetAccountingCodeAccess] Getting Accounting code access status");

            if (!_snmpClient.getAllowAuthCodeSetting(out string oldValue))
            {
                _logger.Deployment.LogError(Vendor.Obrefen, "[Device.SetAccountingCodeAccess] Unable to retrieve Accounting code access status");
                return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_generic_snmp);
            }

            // Only the text "1" counts as enabled. Any other text, such as "0" or "true", counts
            // as disabled.
            bool currentState = oldValue.Equals("1");

            _logger.Deployment.Log(Vendor.Obrefen, "[Device.SetAccountingCodeAccess] Configure Accounting code access");

            if (currentState == desiredState)
            {
                _logger.Deployment.Log(Vendor.Obrefen, $"[Device.SetAccountingCodeAccess] Accounting code access was already {BoolToEnable(desiredState)}. Nothing more to do.");
                return StepResult.Success();
            }

            _logger.Deployment.Log(Vendor.Obrefen, $"[Device.SetAccountingCodeAccess] Accounting code access was {BoolToEnable(currentState)}. Attempting to {BoolToEnable(desiredState)}.");

            if (!_snmpClient.setAllowAuthCodeSetting(desiredState))
            {
                string errMsg = $"[Device.SetAccountingCodeAccess] Could not {BoolToEnable(desiredState)} accounting code access. Some MFPs require SNMPv3 in order to enable accounting code access.";
                _logger.Deployment.LogError(Vendor.Obrefen, errMsg);
                return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_generic_snmp);
            }

            // The undo reruns this method with the inverted flag, which reads the device value
            // again and writes only if it differs.
            return StepResult.Success(() => SetAccountingCodeAccess(!(desiredState)));
        }

        /// <summary>
        /// The same read-compare-write pattern as SetAccountingCodeAccess, applied to local
        /// keyboard login. "1" counts as enabled, and an undo is offered only after an actual
        /// write.
        /// </summary>
        private StepResult EnableKeyboardLogin(bool desiredState)
        {
            _logger.Deployment.LogVerbose(Vendor.Obrefen, "[Device.EnableKeyboardLogin] Setting Keyboard login");

            if (!_snmpClient.getLocalLogin(out string oldValue))
            {
                _logger.Deployment.LogError(Vendor.Obrefen, "[Device.EnableKeyboardLogin] Unable to retrieve local login status");
                return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_generic_snmp);
            }

            bool currentState = oldValue.Equals("1");

            if (currentState == desiredState)
            {
                _logger.Deployment.Log(Vendor.Obrefen, $"[Device.EnableKeyboardLogin] Keyboard login was already {BoolToEnable(desiredState)}. Nothing more to do.");
                return StepResult.Success();
            }

            _logger.Deployment.Log(Vendor.Obrefen, $"[Device.EnableKeyboardLogin] Keyboard login was {BoolToEnable(currentState)}. Attempting to {BoolToEnable(desiredState)}.");
            if (!_snmpClient.setLocalLogin(desiredState))
            {
                _logger.Deployment.LogError(Vendor.Obrefen, $"[Device.EnableKeyboardLogin] Could not {BoolToEnable(desiredState)} keyboard login access.");
                return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_generic_snmp);
            }

            return StepResult.Success(() => EnableKeyboardLogin(!desiredState));
        }
      
        /// <summary>
        /// Set the prompt the user sees when they log in.
        /// </summary>
        /// <returns>True if call successful.</returns>
        private StepResult SetPrompt()
        {
            // With LogonType.INVALID_TYPE_VALUE the prompt is an empty string. Title, prompt, server host and
            // path have no undo, so a rollback leaves the new values on the device.
            _logger.Deployment.Log(Vendor.Obrefen, "[Device.SetPrompt] Setting Instruction Prompt");


            // The prompt text is chosen from the logon type and the device-language resources, and
            // is written in a single SNMP call.
            if (!_snmpClient.setPrompt(GetAuthenticationPrompt()))
            {
                var errMsg = "[Device.SetPrompt] Could not set Obrefen Secure Access Instructions Text.";
                _logger.Deployment.LogError(Vendor.Obrefen, errMsg);
                return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_generic_snmp);
            }

            return StepResult.Success();
        }

        /// <summary>
        /// Writes the fixed title "Secure Print" over SNMP. A failure fails the step, and there is
        /// no undo.
        /// </summary>
        private StepResult SetTitle()
        {
            _logger.Deployment.Log(Vendor.Obrefen, "[Device.SetTitle] Setting Instruction Title");

            if (!_snmpClient.setTitle("Secure Print"))
            {
                var errMsg = "[Device.SetTitle] Could not set Obrefen Secure Access Instructions Title.";
                _logger.Deployment.LogError(Vendor.Obrefen, errMsg);
                return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_generic_snmp);
            }

            return StepResult.Success();
        }

        /// <summary>
        /// Build a url to tell the MFP where to find the ObrefenMpsWeb app in the MPSWeb app.
        /// </summary>
        /// <returns>True if call is successful.</returns>
        private StepResult SetServerConnection()
        {
            // The Uri constructor throws UriFormatException for a BaseUrl that is not an absolute
            // URI. That exception escapes the step instead of becoming a failure result.
            var url = new Uri(_webServiceEnvironment.BaseUrl);
            var hostname = url.DnsSafeHost;
            var port = url.Port.ToString();

            _logger.Deployment.Log(Vendor.Obrefen, $"[{nameof(Device)}.{nameof(SetServerConnection)}] setting server host name: {hostname}:{port}");

            // The host and the port are written together. The same base address also builds the
            // registration URLs in RegisterSecureReleaseApp.
            if (!_snmpClient.setHostname(hostname, port)) 
            {
                var errMsg = "[Device.SetServerConnection] Could not set Obrefen Secure Access Server Communication Host name and Port.";
                _logger.Deployment.LogError(Vendor.Obrefen, errMsg);
                return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_generic_snmp);
            }

            return StepResult.Success();
        }

        /// <summary>
        /// Writes the authentication path for the device: the environment's service path, followed
        /// by "?" and a query built from the device ID, the workflow and the HTTPS port.
        /// </summary>
        private StepResult SetAuthAppPath()
        {
            _logger.Deployment.Log(Vendor.Obrefen, "[Device.SetAuthAppPath] Setting Server Path: " + _obrefenEnvironment.ConvAuthServicePath);

            var args = ConvAuthQueryParams.CreateString(_obrefenDeviceSetupDetails.DeviceId, _obrefenDeviceSetupDetails.Workflow, _httpsPort);
            var path = _obrefenEnvironment.ConvAuthServicePath + "?" + args;
        
            if (!_snmpClient.setServerPath(path)) //assign the path in the start attribute property
            {
                _logger.Deployment.LogError(Vendor.Obrefen, $"[Device.SetAuthAppPath] Could not set Obrefen Secure Access Server Communication Path.");
                return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_generic_snmp);
            }

            return StepResult.Success();
        }

        /// <summary>
        /// Writes the convenience-authentication switch. The undo always disables it, whatever
        /// value was passed in.
        /// </summary>
        private StepResult EnableConvAuth(bool enable)
        {
            _logger.Deployment.Log(Vendor.Obrefen, "[Device.EnableConvAuth] Enabling Obrefen Secure Access (Convenience Auth)");

            if (!_snmpClient.setConvAuthEnabled(enable)) 
            {
                var errMsg = "[Device.EnableConvAuth] Could not enable Obrefen Secure Access.";
                _logger.Deployment.LogError(Vendor.Obrefen, errMsg);
                return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_generic_snmp);
            }

            return StepResult.Success(() => EnableConvAuth(false));
        }

        /// <summary>
        /// Disables convenience authentication without an undo. Unmanage calls it, and it returns
        /// the generic SNMP error when the write fails.
        /// </summary>
        public StepResult RemoveEvritroAuthentication()
        {
            _logger.Deployment.LogVerbose(Vendor.Obrefen, $"[Device.RemoveEvritroAuthentication] Removing Convenience Authentication from device {_ipAddress}");

            if (_snmpClient.setConvAuthEnabled(false))
                return StepResult.Success();
            return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_generic_snmp);
        }

        /// <summary>
        /// Activate web services on the MFP's embedded web server.
        /// </summary>
        public void EnableDeviceWebServices()
        {
            // Tries to make sure that eight device web services are enabled. A service already
            // reporting 1 is left alone; otherwise it is switched on. Read or write failures are
            // only logged, never thrown or returned, so construction goes on regardless.
            _logger.Deployment.LogVerbose(Vendor.Obrefen, "[Device.EnableDeviceWebServices] Enabling web services on device " + _ipAddress);

            // One variable is reused for all eight reads. After a successful read it holds that
            // service's reported value, which decides whether the matching write is skipped.
            int status = 0;   // free parameter status value

            // Registration service
            if (_snmpClient.getRegistrationServiceEnabled(ref status))
            {
                // The short-circuit skips the SNMP write when the service is already on. For
                // example, status 1 logs success with no write, and status 0 triggers the write.
                if (status == 1 || _snmpClient.setRegistrationServiceEnabled(true))
                    _logger.Deployment.Log(Vendor.Obrefen, "[Device.EnableDeviceWebServices] Registration Service enabled");
                else
                    _logger.Deployment.LogError(Vendor.Obrefen, "[Device.EnableDeviceWebServices] Registration Service could not be enabled. Enable manually.");
            }
            else
            { _logger.Deployment.LogError(Vendor.Obrefen, "[Device.EnableDeviceWebServices] Could not determine Registration Service enabled status"); }

            // Device configuration service
            if (_snmpClient.getDeviceConfigurationServiceEnabled(ref status))
            {
                if (status == 1 || _snmpClient.setDeviceConfigurationServiceEnabled(true))
                    _logger.Deployment.Log(Vendor.Obrefen, "[Device.EnableDeviceWebServices] Device Configuration Service enabled");
                else
                    _logger.Deployment.LogError(Vendor.Obrefen, "[Device.EnableDeviceWebServices] Device Configuration Service could not be enabled. Enable manually.");
            }
            else
            { _logger.Deployment.LogError(Vendor.Obrefen, "[Device.EnableDeviceWebServices] Could not determine Device Configuration Service enabled status"); }

            // UI Configuration service
            if (_snmpClient.getUIConfigurationServiceEnabled(ref status))
            {
                if (status == 1 || _snmpClient.setUIConfigurationServiceEnabled(true))
                    _logger.Deployment.Log(Vendor.Obrefen, "[Device.EnableDeviceWebServices] UI Configuration Service enabled");
                else
                    _logger.Deployment.LogError(Vendor.Obrefen, "[Device.EnableDeviceWebServices] UI Configuration Service could not be enabled. Enable manually.");
            }
            else
            { _logger.Deployment.LogError(Vendor.Obrefen, "[Device.EnableDeviceWebServices] Could not determine UI Configuration Service enabled status"); }


            // Security Configuration service
            if (_snmpClient.getSecurityConfigServiceEnabled(ref status))
            {
                if (status == 1 || _snmpClient.setSecurityConfigServiceEnabled(true))
                    _logger.Deployment.Log(Vendor.Obrefen, "[Device.EnableDeviceWebServices] Security Configuration Service enabled");
                else
                    _logger.Deployment.LogError(Vendor.Obrefen, "[Device.EnableDeviceWebServices] Security Configuration Service could not be enabled. Enable manually.");
            }
            else
            { _logger.Deployment.LogError(Vendor.Obrefen, "[Device.EnableDeviceWebServices] Could not determine Security Configuration Service enabled status"); }


            // Obrefen Secure Access (Convenience Auth) service
            if (_snmpClient.getObrefenSecureAccessServiceEnabled(ref status))
            {
                if (status == 1 || _snmpClient.setObrefenSecureAccessServiceEnabled(true))
                    _logger.Deployment.Log(Vendor.Obrefen, "[Device.EnableDeviceWebServices] Obrefen Secure Access Service enabled");
                else
                    _logger.Deployment.LogError(Vendor.Obrefen, "[Device.EnableDeviceWebServices] Obrefen Secure Access could not be enabled. Enable manually.");
            }
            else
            { _logger.Deployment.LogError(Vendor.Obrefen, "[Device.EnableDeviceWebServices] Could not determine Obrefen Secure Access Service enabled status"); }


            // AccessConfig service
            if (_snmpClient.getAccessConfigServiceEnabled(ref status))
            {
                if (status == 1 || _snmpClient.setAccessConfigServiceEnabled(true))
                    _logger.Deployment.Log(Vendor.Obrefen, "[Device.EnableDeviceWebServices] AccessConfig Service enabled");
                else
                    _logger.Deployment.LogError(Vendor.Obrefen, "[Device.EnableDeviceWebServices] AccessConfig service could not be enabled. Enable manually.");
            }
            else
            { _logger.Deployment.LogError(Vendor.Obrefen, "[Device.EnableDeviceWebServices] Could not determine AccessConfig Service enabled status"); }


            // Network Config service
            if (_snmpClient.getNetworkConfigServiceEnabled(ref status))
            {
                if (status == 1 || _snmpClient.setNetworkConfigServiceEnabled(true))
                    _logger.Deployment.Log(Vendor.Obrefen, "[Device.EnableDeviceWebServices] Network Config Service enabled");
                else
                    _logger.Deployment.LogError(Vendor.Obrefen, "[Device.EnableDeviceWebServices] Network Config service could not be enabled. Enable manually.");
            }
            else
            { _logger.Deployment.LogError(Vendor.Obrefen, "[Device.EnableDeviceWebServices] Could not determine Network Config Service enabled status"); }


            // Job Limits Service
            if (_snmpClient.getJobLimitsServiceEnabled(ref status))
            {
                if (status == 1 || _snmpClient.setJobLimitsServiceEnabled(true))
                    _logger.Deployment.Log(Vendor.Obrefen, "[Device.EnableDeviceWebServices] Job Limits Service enabled");
                else
                    _logger.Deployment.LogError(Vendor.Obrefen, "[Device.EnableDeviceWebServices] Job Limits service could not be enabled. Enable manually.");
            }
            else
            { _logger.Deployment.LogError(Vendor.Obrefen, "[Device.EnableDeviceWebServices] Could not determine Job Limits Service enabled status"); }


            _logger.Deployment.LogVerbose(Vendor.Obrefen, "-[Device.EnableDeviceWebServices");
        }

        /// <summary>
        /// Reboots only models that the reboot list file marks as needing it; all other models
        /// return success at once. waitForRestart controls whether the step blocks until the device
        /// is reachable again.
        /// </summary>
        private StepResult Reboot(bool waitForRestart)
        {
            _logger.Deployment.Log(Vendor.Obrefen, "[Device.Reboot] Checking reboot requirement for " + _ipAddress + ", model " + _model);

            // The helper reads the file at RequireRebootDeviceFilePath and is asked about the
            // model string read at construction. An empty model is passed as it is.
            var rebootHelper = new RebootHelper(_obrefenEnvironment.RequireRebootDeviceFilePath, _logger);

            if (!rebootHelper.RequiresReboot(_model))
            {
                _logger.Deployment.Log(Vendor.Obrefen, "[Device.Reboot] Reboot is not required for " + _ipAddress + " model " + _model);
                return StepResult.Success();
            }
            
            _logger.Deployment.Log(Vendor.Obrefen, "[Device.Reboot] Reboot is required for " + _ipAddress + " model " + _model);

            // A failed reboot command fails the step with the reboot error. The reboot has no
            // undo.
            if (!_snmpClient.rebootDevice())
                return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_could_not_reboot);

            // The step fails only when the device was seen going offline and then did not come
            // back. If it never goes offline within the shutdown timeout, the startup wait is
            // skipped and the step succeeds.
            if (waitForRestart && WaitForShutdown() && !WaitForStartup())
                return StepResult.Failure(App_GlobalResources.GlobalResource.generic_error_device_not_found);

            return StepResult.Success();

        }

        /// <summary>
        /// Polls the SNMP connection until it fails, which is taken as the device going offline. It
        /// returns false if the device stays reachable for the whole timeout.
        /// </summary>
        private bool WaitForShutdown()
        {
            // With 5 minutes and a 15-second interval, the loop makes about 20 checks, and the
            // thread is blocked throughout.
            var timeout = TimeSpan.FromMinutes(5);
            var interval = TimeSpan.FromSeconds(15);

            _logger.Deployment.Log(Vendor.Obrefen, $"[{nameof(Device)}.{nameof(WaitForShutdown)}] Waiting for engine to go offline, up to {timeout}, in {interval} increments");

            DateTime startTime = DateTime.UtcNow;
            while ((DateTime.UtcNow - startTime) < timeout)
            {
                // The sleep comes before each check, so the first test happens 15 seconds after
                // the reboot command.
                Thread.Sleep(interval);
                if (!_snmpClient.TestConnection())
                {
                    _logger.Deployment.Log(Vendor.Obrefen, $"[{nameof(Device)}.{nameof(WaitForShutdown)}] Engine offline after {DateTime.UtcNow - startTime}");
                    return true;
                }
            }

            _logger.Deployment.LogError(Vendor.Obrefen, $"[{nameof(Device)}.{nameof(WaitForShutdown)}] Engine remained contactable for {timeout}");
            return false;
        }

        /// <summary>
        /// The mirror of WaitForShutdown: it polls until the SNMP connection test succeeds. The
        /// timeout is 10 minutes, which gives about 40 checks at 15-second intervals.
        /// </summary>
        private bool WaitForStartup()
        {
            var timeout = TimeSpan.FromMinutes(10);
            var interval = TimeSpan.FromSeconds(15);

            _logger.Deployment.Log(Vendor.Obrefen, $"[{nameof(Device)}.{nameof(WaitForStartup)}] Waiting for engine to come online, up to {timeout}, in {interval} increments");

            DateTime startTime = DateTime.UtcNow;
            while ((DateTime.UtcNow - startTime) < timeout)
            {
                Thread.Sleep(interval);
                if (_snmpClient.TestConnection())
                {
                    _logger.Deployment.Log(Vendor.Obrefen, $"[{nameof(Device)}.{nameof(WaitForStartup)}] Engine successfully contacted after {DateTime.UtcNow - startTime}");
                    return true;
                }
            }

            _logger.Deployment.LogError(Vendor.Obrefen, $"[{nameof(Device)}.{nameof(WaitForStartup)}] Engine remained uncontactable after {timeout}");
            return false;
        }

        /// <summary>
        /// Query http port from SNMP. If there is an error in the query then the port specified in the environment is used.
        /// </summary>
        /// <returns>The port.</returns>
        public int QueryHttpDevicePort()
        {
            // The SNMP value is returned on success. Only a failed query falls back to the
            // environment's HTTP port.
            if (_snmpClient.getHttpPortNumber(out int port))
            {
                _logger.Deployment.Log(Vendor.Obrefen, $"[{nameof(Device)}.{nameof(QueryHttpDevicePort)}] Device {_ipAddress} uses Http port {port} " );
                return port;
            }

            _logger.Deployment.LogError(Vendor.Obrefen, $"[{nameof(Device)}.{nameof(QueryHttpDevicePort)}] Could not determine Http port setting for device {_ipAddress}. Using default specified in the environment: {_obrefenEnvironment.HttpPort}");
            return _obrefenEnvironment.HttpPort;
        }

        /// <summary>
        /// Query https port from SNMP. If there is an error in the query then the port specified in the environment is used.
        /// </summary>
        /// <returns>The port.</returns>
        public int QueryHttpsDevicePort()
        {
            // The HTTPS port is used by every web-service client and by the JBA client, and it is
            // also passed into the authentication path query.
            if (_snmpClient.getHttpsPortNumber(out int port))
            {
                _logger.Deployment.Log(Vendor.Obrefen, $"[{nameof(Device)}.{nameof(QueryHttpsDevicePort)}] Device {_ipAddress} uses Https port {port} ");
                return port;
            }

            _logger.Deployment.LogError(Vendor.Obrefen, $"[{nameof(Device)}.{nameof(QueryHttpsDevicePort)}] Could not determine Https port setting for device {_ipAddress}. Using default specified in the environment: {_obrefenEnvironment.HttpsPort}");
            return _obrefenEnvironment.HttpsPort;
        }

        /// <summary>
        /// Chooses a resource key from the logon type and, for the keyboard cases, from
        /// IsAltaOrVersa. For example, USB_AND_KEYBOARD on a model for which IsAltaOrVersa is true
        /// uses "generic_auth_card_or_keyboard_versa".
        /// </summary>
        private string GetAuthenticationPrompt()
        {
            // INVALID_TYPE_VALUE reaches the default branch and keeps this empty string. A missing
            // key makes ResourceSet.GetString return null.
            string prompt = string.Empty;
            // the logon type tells which login methods are enabled on the device
            switch (_logonType)
            {
                case LogonType.USB_AND_KEYBOARD:
                    if (IsAltaOrVersa)
                        prompt = _resourceSet.GetString("generic_auth_card_or_keyboard_versa");
                    else
                        prompt = _resourceSet.GetString("generic_auth_card_or_keyboard");
                    break;
                case LogonType.KEYBOARD_ONLY:
                    if (IsAltaOrVersa)
                        prompt = _resourceSet.GetString("generic_auth_keyboard_versa");
                    else
                        prompt = _resourceSet.GetString("generic_auth_keyboard");
                    break;
                case LogonType.USB_ONLY:
                    // The card-only prompt has no model-specific variant.
                    prompt = _resourceSet.GetString("generic_auth_card");
                    break;
                default:
                    // intentionally left blank
                    break;
            }
            return prompt;
        }

        /// <summary>
        /// Builds an SNMPv3 or SNMPv2 client from the environment settings. Both are given the
        /// device password and the value 5000. The connection is tested before the client is
        /// returned.
        /// </summary>
        private static SnmpClient InitializeSnmpClient(String ipAddress, String password, IObrefenEnvironment obrefenEnvironment, ILogProvider logger)
        {
            SnmpClient snmpClient = null;
            // The SNMPv3 log line records the account name and the auth and privacy types, but not
            // the passwords.
            if (obrefenEnvironment.UseSnmpV3)
            {
                logger.Deployment.Log(Vendor.Obrefen, $"[{nameof(Device)}.{nameof(InitializeSnmpClient)}] Initializing SNMPv3 client. User:{obrefenEnvironment.SnmpV3AdministratorAccountName}, Auth Type:{obrefenEnvironment.SnmpV3AuthType}, Priv Type:{obrefenEnvironment.SnmpV3PrivacyType}");
                snmpClient = new SnmpClient(logger, ipAddress, password, 5000, obrefenEnvironment.SnmpV3AdministratorAccountName, obrefenEnvironment.SnmpV3AuthType,
                    obrefenEnvironment.SnmpV3AdministratorAccountPassword, obrefenEnvironment.SnmpV3PrivacyType, obrefenEnvironment.SnmpV3PrivacyPassword, obrefenEnvironment.MasterConfigFilePath);
            }
            else
            {
                logger.Deployment.Log(Vendor.Obrefen, "[Device.InitializeSnmpClient] Initializing SNMPv2 client.");
                snmpClient = new SnmpClient(logger, ipAddress, password, 5000, obrefenEnvironment.SnmpV2GetCommunityName, obrefenEnvironment.SnmpV2SetCommunityName, obrefenEnvironment.MasterConfigFilePath);
            }

            // A failed connection test throws a plain Exception. That exception reaches the Device
            // constructor, so no object is built for a device that cannot be reached.
            if (!snmpClient.TestConnection())
            {
                logger.Deployment.LogError(Vendor.Obrefen, $"[{nameof(Device)}.{nameof(InitializeSnmpClient)}] Failed to create snmpclient connection.");
                throw new Exception("Failed to create snmpclient connection");
            }
            else
            {
                return snmpClient;
            }
        }
    }
}
