/*
 * Serves the four deployment operations of the WCF contract by routing each request to a
 * vendor-specific setup handler. Each operation scans the setup dictionary for the "DeviceMake"
 * entry and passes its value to CreateDeviceSpecificSetupHandler, which asks the injected handler
 * provider for a handler. The matching handler method is then called with the whole dictionary.
 * Exceptions are caught and turned into a failure response carrying the message and the
 * "WorkflowId" value, and the out result is assigned on both the success and failure paths.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using mps.client.mfp.deployment.common.Implementation;
using mps.client.mfp.deployment.common.Interface;
using ElteLix.Mps.Client.Mfp.Deployment.Exceptions;
using ElteLix.Mps.Client.Mfp.Deployment.Interface;
using ElteLix.Mps.Client.Mfp.Hp.Commons.Implementation;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace ElteLix.Mps.Client.Mfp.Deployment.Implementation
{
   public enum ErrorCode
    {
        Unknown,
        Unsupported,
        InvalidPassword
    };

    public class MfpDeployment : Interface.IMfpDeployment
    {
        private ILogProvider _logger;
        private readonly IDeviceSetupHandlerProvider _setupHandlerProvider;
        private List<string> _supportedDevieTypes = new List<string>() {"obrefen", "dradevio", "hewlett-packard","ralvirix","demo" };
        public MfpDeployment(ILogProvider logger, IDeviceSetupHandlerProvider setupHandlerProvider)
        {
            _setupHandlerProvider = setupHandlerProvider;
            _logger = logger;
        }

        public GetBooleanResponse PreRequisites(IDictionary<string, string> setupDetails, out CheckPrerequisitesResult checkPrerequisitesResult)
        {
            // Starts as a fresh instance so the out parameter has a value even when no handler
            // runs or one throws; a handler's out argument replaces it.
            var result = new CheckPrerequisitesResult();

            try
            {
                // Only the exact, case-sensitive key "DeviceMake" is matched. With no such key, no
                // handler runs and the default result is reported as a success.
                foreach (KeyValuePair<string, string> kvp in setupDetails)
                {
                    if (kvp.Key.Equals("DeviceMake"))
                    {
                        // For "demo" the handler is null: nothing is checked and the default result is reported.
                        CreateDeviceSpecificSetupHandler(kvp.Value)?.CheckPrerequisites(setupDetails, out result);
                    }
                }

                checkPrerequisitesResult = result;
                // WorkflowId must be present. If it is missing, the indexer throws
                // KeyNotFoundException, which the catch receives, and the same lookup in the catch
                // throws again out of the method.
                return GetBooleanResponse.CreateSuccessResponse(result.PrerequisitesMet, setupDetails["WorkflowId"]);

            }
            catch (Exception ex)
            {
                checkPrerequisitesResult = result;
                // The failure response carries only the exception message, while the out result is
                // whatever instance result held when the exception was raised.
                return GetBooleanResponse.CreateFailureResponse(ex.Message, setupDetails["WorkflowId"]);
            }

        }

        /// <summary>
        /// Follows the same pattern as PreRequisites, and the success response reports the
        /// IsInstalled flag from the handler's CheckInstallResult.
        /// </summary>
        public GetBooleanResponse IsInstalled(IDictionary<string, string> setupDetails, out CheckInstallResult checkInstallResult)
        {
            var result = new CheckInstallResult();

            try
            {

                foreach (KeyValuePair<string, string> kvp in setupDetails)
                {
                    if (kvp.Key.Equals("DeviceMake"))
                    {
                        CreateDeviceSpecificSetupHandler(kvp.Value)?.CheckInstall(setupDetails, out result);
                    }
                }

                checkInstallResult = result;
                return GetBooleanResponse.CreateSuccessResponse(result.IsInstalled, setupDetails["WorkflowId"]);

            }
            catch (Exception ex)
            {
                checkInstallResult = result;
                return GetBooleanResponse.CreateFailureResponse(ex.Message, setupDetails["WorkflowId"]);
            }

        }

        /// <summary>
        /// Logs every setup entry, then runs the handler's Install. Unlike the check operations, it
        /// logs errors, and it assigns the out result after the try block, so the success and
        /// failure paths share the closing log line.
        /// </summary>
        public GenericResponse Install(IDictionary<string, string> setupDetails, out InstallResult installResult)
        {
            var result = new InstallResult();
            GenericResponse response;

            try
            {
                _logger.Deployment.Log(Constants.Vendor.Evritro, "[MfpDeployment.Install]", Array.Empty<object>());
                foreach (var kv in setupDetails)
                {
                    // Any key containing "pass" or "token" in any case, such as "AdminPassword", has its
                    // value masked in the log; other values are logged as given.
                    if(kv.Key.IndexOf("pass", StringComparison.OrdinalIgnoreCase) >= 0 || kv.Key.IndexOf("token", StringComparison.OrdinalIgnoreCase) >= 0)
                        _logger.Deployment.Log(Constants.Vendor.Evritro, $"[MfpDeployment.Install] Key: {kv.Key} Value: ******* ", Array.Empty<object>());
                    else
                        _logger.Deployment.Log(Constants.Vendor.Evritro, $"[MfpDeployment.Install] Key: {kv.Key} Value: {kv.Value} ", Array.Empty<object>());
                }

                // A recognized make resolves to a handler, while "demo" gives null. In that case
                // the conditional call skips the install and the method still reports success.
                foreach (KeyValuePair<string, string> kvp in setupDetails)
                {
                    if (kvp.Key.Equals("DeviceMake"))
                    {
                        _logger.Deployment.Log(Constants.Vendor.Evritro, $"[MfpDeployment.Install] Getting Handler for {kvp.Value} ", Array.Empty<object>());
                        var setupHandler = CreateDeviceSpecificSetupHandler(kvp.Value);
                        _logger.Deployment.Log(Constants.Vendor.Evritro, $"[MfpDeployment.Install] Installing {kvp.Value} ", Array.Empty<object>());
                        setupHandler?.Install(setupDetails, out result);
                    }
                }

                _logger.Deployment.Log(Constants.Vendor.Evritro, $"[MfpDeployment.Install] Successful", Array.Empty<object>());
                // Success here only means nothing threw; the contents of the InstallResult are not
                // inspected before building the response.
                response = GenericResponse.CreateSuccessResponse(setupDetails["WorkflowId"]);
            }
            catch (Exception ex)
            {
                _logger.Deployment.LogError(Constants.Vendor.Evritro, ex,"Exception caught in [MfpDeployment.Install]", Array.Empty<object>());
                response = GenericResponse.CreateFailureResponse(ex.Message, setupDetails["WorkflowId"]);
            }

            installResult = result;
            _logger.Deployment.Log(Constants.Vendor.Evritro, "[MfpDeployment.Install] complete", Array.Empty<object>());
            return response;
        }

        /// <summary>
        /// Follows the same flow as Install but does not log the individual setup entries or the
        /// handler lookup.
        /// </summary>
        public GenericResponse Uninstall(IDictionary<string, string> setupDetails, out UninstallResult uninstallResult)
        {
            var result = new UninstallResult();
            GenericResponse response;

            try
            {
                _logger.Deployment.Log(Constants.Vendor.Evritro, $"[MfpDeployment.Uninstall]", Array.Empty<object>());
                foreach (KeyValuePair<string, string> kvp in setupDetails)
                {
                    if (kvp.Key.Equals("DeviceMake"))
                    {
                        CreateDeviceSpecificSetupHandler(kvp.Value)?.Uninstall(setupDetails, out result);
                    }
                }

                _logger.Deployment.Log(Constants.Vendor.Evritro, $"[MfpDeployment.Uninstall] Successful", Array.Empty<object>());
                response = GenericResponse.CreateSuccessResponse(setupDetails["WorkflowId"]);
            }
            catch (Exception ex)
            {
                _logger.Deployment.LogError(Constants.Vendor.Evritro, ex, "Exception caught in [MfpDeployment.Uninstall]", Array.Empty<object>());
                response = GenericResponse.CreateFailureResponse(ex.Message, setupDetails["WorkflowId"]);
            }

            uninstallResult = result;
            _logger.Deployment.Log(Constants.Vendor.Evritro, "[MfpDeployment.Uninstall] complete", Array.Empty<object>());
            return response;
        }

        /// <summary>
        /// Maps a device make, in any case, to a vendor handler; "demo" yields null (no handler runs)
        /// and everything else outside the known names throws.
        /// </summary>
        private IDeviceSetupHandler CreateDeviceSpecificSetupHandler(string deviceType)
        {
            // A null make becomes the empty string so ToLower cannot throw; it then reaches the
            // default branch and raises UnknownDeviceTypeException.
            if (deviceType == null)
            {
                deviceType = "";
            }
            IDeviceSetupHandler setupHandler = null;

            // Only the switch uses the lowered text. GetSetup receives the make with its original
            // casing, so any case matching there is left to each vendor provider's SupportsVendor.
            switch (deviceType.ToLower())
            {
                case "obrefen":
                    setupHandler = _setupHandlerProvider.GetSetup(deviceType);
                    break;
                case "hewlett-packard":
                    setupHandler = _setupHandlerProvider.GetSetup(deviceType);
                    break;
                case "dradevio":
                    setupHandler = _setupHandlerProvider.GetSetup(deviceType);
                    break;
                case "ralvirix":
                    setupHandler = _setupHandlerProvider.GetSetup(deviceType);
                    break;
                case "canon":
                    setupHandler = _setupHandlerProvider.GetSetup(deviceType);
                    break;
                case "demo":
                    break;
                default:

                    // Empty or "unknown" means the make was not determined and raises
                    // UnknownDeviceTypeException. Any other unlisted name, for example "foo",
                    // raises UnsupportedDeviceTypeException, and the calling operation converts
                    // either into a failure response.
                    if (deviceType.ToLower() == "" || deviceType.ToLower() == "unknown")
                    {
                        throw new
                            UnknownDeviceTypeException($"Device Manufacturer type could not be determined.");
                    }
                    else
                    {
                        throw new
                            UnsupportedDeviceTypeException($"The manufacturer type of this device is currently not supported");
                    }
            }

            return setupHandler;
        }

        /// <summary>
        /// Sends one ICMP echo to the device address and returns true only for IPStatus.Success.
        /// Any exception, such as an unresolvable host, leaves the result false.
        /// </summary>
        private bool Ping(Device device)
        {
            var result = false;
            Ping myPing = new Ping();
            try
            {
                PingReply reply = myPing.Send(device.Address);

                if (reply != null)
                {
                    result = (reply.Status == IPStatus.Success);
                }
            }
            catch (Exception)
            {

            }

            return result;
        }
    }
}
