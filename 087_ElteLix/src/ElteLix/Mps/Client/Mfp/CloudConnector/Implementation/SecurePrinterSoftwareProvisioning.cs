/*
 * Carries out the cloud's install, uninstall, ping and validate requests for a printer by calling
 * the site's MfpDeployment WCF service. Each operation passes a lambda to Call. Call opens a new
 * client, runs the lambda, closes or aborts the client, logs the step, and turns any exception
 * into that operation's general failure code. Rejected replies go through Failure, which picks a
 * response code by searching the device's error text with the Conditions table. The only state is
 * the logger and the service address, both fixed at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.ServiceModel;
using Evritro.Mps.Secure.Printer.Provisioning;
using Evritro.Mps.Secure.Printer.Provisioning.ClientModels;
using Mps.Client.Mfp.CloudConnector.Constants;
using DeploymentClient = Mps.Client.Mfp.CloudConnector.MfpDeployment;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace ElteLix.Mps.Client.Mfp.CloudConnector.Implementation
{
    using ElteLix.Mps.Client.Mfp.Constants;

    /// <summary>
    /// Serves the cloud's provisioning requests by calling this site's MfpDeployment service, and answers
    /// with the response code of the outcome: a device's error text is matched against ErrorConditions, in
    /// their order, for the paired ResponseCodes entry (its "Uninstall" form when removing).
    /// </summary>
    internal class SecurePrinterSoftwareProvisioning : ISecurePrinterSoftwareProvisioning
    {
        /// <summary>
        /// Each row is laid out as follows. Entry 0 is the text searched for in the lowercased
        /// error. Entry 1 is the install code, and entry 2 is the uninstall code. Rows are tried
        /// top to bottom and the first match wins. The order therefore matters where one
        /// condition's text contains another's. Conditions must be lowercase to match at all.
        /// </summary>
        private static readonly string[][] Conditions =
        {
            new[] { ErrorConditions.PrinterUncontactable, ResponseCodes.PrinterUncontactable, ResponseCodes.PrinterUncontactable },
            new[] { ErrorConditions.HpPrinterUncontactable, ResponseCodes.PrinterUncontactable, ResponseCodes.PrinterUncontactable },
            new[] { ErrorConditions.IncompatibleFirmware, ResponseCodes.IncompatibleFirmware, ResponseCodes.IncompatibleFirmwareUninstall },
            new[] { ErrorConditions.InvalidServerName, ResponseCodes.InvalidServerName, ResponseCodes.InvalidServerName },
            new[] { ErrorConditions.DeviceIsLocked, ResponseCodes.DeviceIsLocked, ResponseCodes.DeviceIsLockedUninstall },
            new[] { ErrorConditions.InvalidCredentials, ResponseCodes.InvalidCredentials, ResponseCodes.InvalidCredentialsUninstall },
            new[] { ErrorConditions.NoExtendedMemory, ResponseCodes.NoExtendedMemory, ResponseCodes.NoExtendedMemoryUninstall },
            new[] { ErrorConditions.SslNotEnabled, ResponseCodes.SslNotEnabled, ResponseCodes.SslNotEnabledUninstall },
            new[] { ErrorConditions.InvalidSetupFunctionVersion, ResponseCodes.InvalidSetupFunctionVersion, ResponseCodes.InvalidSetupFunctionVersionUninstall },
            new[] { ErrorConditions.InvalidAuthBrowserFunctionVersion, ResponseCodes.InvalidAuthBrowserFunctionVersion, ResponseCodes.InvalidAuthBrowserFunctionVersionUninstall },
            new[] { ErrorConditions.InvalidPullPrintFunctionVersion, ResponseCodes.InvalidPullBrowserFunctionVersion, ResponseCodes.InvalidPullBrowserFunctionVersionUninstall },
            new[] { ErrorConditions.ExistingAuthAppInstalled, ResponseCodes.ExistingAuthAppInstalled, ResponseCodes.ExistingAuthAppInstalled },
            new[] { ErrorConditions.IncorrectAdminPassword, ResponseCodes.IncorrectAdminPassword, ResponseCodes.IncorrectAdminPassword },
            new[] { ErrorConditions.InternalAuthEnabled, ResponseCodes.InternalAuthEnabled, ResponseCodes.InternalAuthEnabled }
        };

        private readonly ILogProvider _log;
        private readonly string _deploymentServiceAddress;

        public SecurePrinterSoftwareProvisioning(ILogProvider logProvider, IDeploymentEnvironment environment)
        {
            _log = logProvider;
            // The address is read once and never changes. Call parses it into a new Uri on every
            // request.
            _deploymentServiceAddress = environment.DeploymentServiceAddress;
            TrustOwnService(new Uri(_deploymentServiceAddress));
        }

        /// <summary>
        /// The deployment service is this host's own, serving the certificate bound to the host's port, which
        /// need not chain to a trusted root (a site without one of its own makes it): that certificate is taken
        /// for calls to the service's address, other calls are checked as before.
        /// </summary>
        private static void TrustOwnService(Uri address)
        {
            var previous = ServicePointManager.ServerCertificateValidationCallback;
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
                (sender as HttpWebRequest)?.RequestUri.Authority == address.Authority
                || (previous?.Invoke(sender, certificate, chain, errors) ?? errors == SslPolicyErrors.None);
        }

        public InstallResponse Install(Dictionary<string, string> setupDetails)
        {
            return new InstallResponse
            {
                Result = Call(nameof(Install), ResponseCodes.GeneralInstallError, deployment =>
                {
                    // Install runs only after the prerequisite check passes. Both the
                    // service-level success flag and the check's PrerequisitesMet must be true.
                    var prerequisites = deployment.PreRequisites(new DeploymentClient.PreRequisitesRequest(setupDetails));
                    // The service message wins over the check's own error text. If the message is
                    // null, the check's error is used, and that text decides the response code.
                    if (!prerequisites.PreRequisitesResult.Success || !prerequisites.checkPrerequisitesResult.PrerequisitesMet)
                        return Failure(prerequisites.PreRequisitesResult.Message ?? prerequisites.checkPrerequisitesResult.Error, ResponseCodes.InstallFail, false);
                    // The same setup details go to Install as to the prerequisite check.
                    var install = deployment.Install(new DeploymentClient.InstallRequest(setupDetails));
                    if (!install.InstallResult.Success || !install.installResult.IsInstalled)
                        return Failure(install.InstallResult.Message ?? install.installResult.Error, ResponseCodes.InstallFail, false);
                    // A completed install answers Secured, the same code that Ping and
                    // ValidateInstall report for an installed app.
                    return Success(ResponseCodes.Secured);
                })
            };
        }

        public UninstallResponse Uninstall(Dictionary<string, string> setupDetails)
        {
            return new UninstallResponse
            {
                Result = Call(nameof(Uninstall), ResponseCodes.GeneralUninstallError, deployment =>
                {
                    var uninstall = deployment.Uninstall(new DeploymentClient.UninstallRequest(setupDetails));
                    // Passing true picks the uninstall column of Conditions. For example, a locked
                    // device gives DeviceIsLockedUninstall instead of DeviceIsLocked.
                    if (!uninstall.UninstallResult.Success || !uninstall.uninstallResult.IsUninstalled)
                        return Failure(uninstall.UninstallResult.Message ?? uninstall.uninstallResult.Error, ResponseCodes.UninstallFail, true);
                    // A completed removal answers Unsecured.
                    return Success(ResponseCodes.Unsecured);
                })
            };
        }

        public PingResponse Ping(Dictionary<string, string> setupDetails)
        {
            return new PingResponse
            {
                Result = Call(nameof(Ping), ResponseCodes.Uncontactable, deployment =>
                {
                    var installed = deployment.IsInstalled(new DeploymentClient.IsInstalledRequest(setupDetails));
                    // Ping fails only when the IsInstalled call itself reports failure. When the
                    // check works, it answers Secured if the app is installed and Unsecured if
                    // not.
                    if (!installed.IsInstalledResult.Success)
                        return Failure(installed.IsInstalledResult.Message, ResponseCodes.Uncontactable, false);
                    return Success(installed.checkInstallResult.IsInstalled ? ResponseCodes.Secured : ResponseCodes.Unsecured);
                })
            };
        }

        public ValidatedInstallResponse ValidateInstall(Dictionary<string, string> setupDetails)
        {
            return new ValidatedInstallResponse
            {
                Result = Call(nameof(ValidateInstall), ResponseCodes.ValidateFail, deployment =>
                {
                    var installed = deployment.IsInstalled(new DeploymentClient.IsInstalledRequest(setupDetails));
                    // Unlike Ping, ValidateInstall counts a working check that finds no
                    // installation as a failure, with ValidateFail as the fallback code.
                    if (!installed.IsInstalledResult.Success || !installed.checkInstallResult.IsInstalled)
                        return Failure(installed.IsInstalledResult.Message ?? installed.checkInstallResult.Error, ResponseCodes.ValidateFail, false);
                    return Success(ResponseCodes.Secured);
                })
            };
        }

        /// <summary>The response code of a device's error text, or the fallback when no condition matches.</summary>
        internal static string ResponseCode(string error, string fallback, bool uninstalling)
        {
            // A null error is treated as empty text. Lowercasing lets device text in any case
            // match the table.
            var text = (error ?? "").ToLowerInvariant();
            // The search is a substring match, so a condition's text may appear anywhere in a
            // longer device message.
            var condition = Conditions.FirstOrDefault(c => text.Contains(c[0]));
            // No match returns the caller's fallback, such as InstallFail. A match returns column
            // 2 when uninstalling and column 1 otherwise.
            return condition == null ? fallback : condition[uninstalling ? 2 : 1];
        }

        private static ProvisioningResult Success(string code) => new ProvisioningResult { Success = true, Code = code };

        /// <summary>
        /// Code holds the mapped response code, while Message keeps the raw device error, so both
        /// reach the log and the reply.
        /// </summary>
        private static ProvisioningResult Failure(string error, string fallback, bool uninstalling) =>
            new ProvisioningResult { Success = false, Code = ResponseCode(error, fallback, uninstalling), Message = error };

        /// <summary>Runs the step against the deployment service; a failed call answers the general error code.</summary>
        private ProvisioningResult Call(string step, string failureCode, Func<DeploymentClient.IMfpDeployment, ProvisioningResult> call)
        {
            // A new binding and client are built for every request, so no channel state carries
            // over between calls.
            var address = new Uri(_deploymentServiceAddress);
            // Transport security is used only for an https address; an http address uses no
            // security. Each send is limited to five minutes.
            var binding = new BasicHttpBinding(address.Scheme == Uri.UriSchemeHttps ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None)
            {
                SendTimeout = TimeSpan.FromMinutes(5)
            };
            var client = new DeploymentClient.MfpDeploymentClient(binding, new EndpointAddress(address));
            try
            {
                // The lambda makes the deployment service call and turns its reply into a result.
                // Anything it throws, such as a null member in a reply or a communication error,
                // goes to the catch block.
                var result = call(client);
                // Close runs only after a successful step. If Close throws, the catch block still
                // aborts the client and reports the failure code even though the step finished.
                client.Close();
                // The log line names the class and step, then the code and message, for example
                // "[SecurePrinterSoftwareProvisioning.Ping] Secured".
                _log.Deployment.Log(default(Vendor), $"[{nameof(SecurePrinterSoftwareProvisioning)}.{step}] {result.Code} {result.Message}");
                return result;
            }
            catch (Exception ex)
            {
                // Abort is used rather than Close, because a channel that has faulted cannot be
                // closed gracefully.
                client.Abort();
                _log.Deployment.LogError(default(Vendor), ex, $"[{nameof(SecurePrinterSoftwareProvisioning)}.{step}] The deployment service failed");
                // The failure code comes from the operation: GeneralInstallError,
                // GeneralUninstallError, Uncontactable, or ValidateFail. The exception message
                // becomes the result's message.
                return new ProvisioningResult { Success = false, Code = failureCode, Message = ex.Message };
            }
        }
    }
}
