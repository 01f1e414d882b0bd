using System;
using System.Collections.Generic;
using System.Reflection;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Evritro.Mps.Secure.Printer.Provisioning.ClientModels;
using Evritro.Mps.SecurePullPrint.iMFP;
using Evritro.Rest;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Implementations
{
    /// <summary>
    /// Class SppDeploymentService.
    /// Implements the <see cref="Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces.ISppDeploymentService" />
    /// </summary>
    /// <seealso cref="Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces.ISppDeploymentService" />
    public class SppDeploymentService : ISppDeploymentService
    {
        private readonly ElteLix.Mps.Client.Mfp.Interfaces.ILogProvider _logger;
        private readonly IServiceClientTokenProvider _serviceClientTokenProvider;
        private readonly IiMFPDataServiceClient _dataServiceClient;
        private readonly IClientCredentialStorage _credStorage;
        private readonly Mps.Client.Mfp.Service.Commons.Interfaces.IClientIdentity _clientIdentity;

        /// <summary>
        /// Every dependency except logAdapter is null-checked. Each construction also adds
        /// logAdapter to the static ServiceClientTracing interceptors, so building several
        /// instances registers the adapter several times.
        /// </summary>
        public SppDeploymentService(
            IServiceClientTokenProvider serviceClientTokenProvider,
            IiMFPDataServiceClient dataServiceClient,
            ServiceClientTracingLogAdapter logAdapter,
            IClientCredentialStorage credStorage,
            ElteLix.Mps.Client.Mfp.Interfaces.ILogProvider logProvider,
            Mps.Client.Mfp.Service.Commons.Interfaces.IClientIdentity clientIdentity)
        {
            _serviceClientTokenProvider = serviceClientTokenProvider ??
                                          throw new ArgumentNullException(nameof(serviceClientTokenProvider));
            _dataServiceClient =
                dataServiceClient ?? throw new ArgumentNullException(nameof(dataServiceClient));
            _logger = logProvider ?? throw new ArgumentNullException(nameof(logProvider));
            _credStorage = credStorage ?? throw new ArgumentNullException(nameof(credStorage));
            _clientIdentity = clientIdentity ?? throw new ArgumentNullException(nameof(clientIdentity));

            // Attach our logger to Rest Tracing - For the web client to log exceptions on our behalf.
            ServiceClientTracing.AddTracingInterceptor(logAdapter);
            // ServiceClientTracing is static, so this turns tracing on for every service client in
            // the process, not just this one.
            ServiceClientTracing.IsEnabled = true;
        }

        /// <summary>
        /// Secures the printer provisioning installed response.
        /// </summary>
        /// <param name="response">The response.</param>
        public void SecurePrinterProvisioningInstalledResponse(InstallResponse response)
        {
            // Blocks the calling thread until the async call finishes. A token is requested for
            // every call rather than held in this class.
            IiMFPDataServiceClientSecurePrinterProvisioningExtensions
                .SecurePrinterProvisioningInstalledResponseAsync(
                    _dataServiceClient, GetServiceToken(), response)
                .GetAwaiter().GetResult();
        }

        /// <summary>
        /// Secures the printer provisioning echo response.
        /// </summary>
        /// <param name="response">The response.</param>
        public void SecurePrinterProvisioningPingResponse(PingResponse response)
        {
            IiMFPDataServiceClientSecurePrinterProvisioningExtensions
                .SecurePrinterProvisioningPingResponseAsync(
                    _dataServiceClient, GetServiceToken(), response)
                .GetAwaiter().GetResult();
        }

        /// <summary>
        /// Sends back custom installation parameters that the scheduler requires for nightly checks and tracking
        /// </summary>
        /// <param name="response"></param>
        private void SetPrinterProvisioningInstallReponseAdditionalValues(InstallResponse response)
        {
            // Null responses and responses without a Result are sent unchanged, with no extra
            // parameters.
            if (response != null && response.Result != null)
            {
                // Creates the dictionary only when it is missing, so keys already set by the
                // caller survive. The four keys below are always overwritten.
                if (response.Result.Parameters == null)
                {
                    response.Result.Parameters = new Dictionary<string, string>();
                }

                response.Result.Parameters["DeviceScoutId"] = _clientIdentity.MachineId.ToString();
                // Key kept for backwards compatibility.
                response.Result.Parameters["CloudSecured"] = "0"; // ~ ie. if non-zero its a cloud secured device
                // Records the name and version of the process's entry assembly, not this library's
                // assembly.
                response.Result.Parameters["SecuredAssembly"] = Assembly.GetEntryAssembly().GetName().Name;
                response.Result.Parameters["SecuredVersion"] = Assembly.GetEntryAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Secures the printer provisioning response.
        /// </summary>
        /// <typeparam name="T">system type</typeparam>
        /// <param name="callbackUriFragment">The callback URI fragment.</param>
        /// <param name="response">The response.</param>
        public void SecurePrinterProvisioningResponse<T>(string callbackUriFragment, T response)
        {
            // The type check already excludes null. Only install responses get the extra
            // parameters; other response types pass through untouched.
            if (response is InstallResponse && response != null)
            {
                SetPrinterProvisioningInstallReponseAdditionalValues(response as InstallResponse);
            }

            // Retries exactly once, and only when the top-level or inner exception message is
            // "invalid_client". Every other exception goes straight to the caller.
            try
            {
                IiMFPDataServiceClientSecurePrinterProvisioningExtensions.SecurePrinterProvisioningResponseAsync<T>(
                       _dataServiceClient, GetServiceToken(), callbackUriFragment, response)
                    .GetAwaiter().GetResult();
            }
            catch (Exception exception) when (exception.Message == "invalid_client" ||
                                              (exception.InnerException?.Message == "invalid_client")
            )
            {
                // Credentials are purged only if the storage also implements
                // IResetClientCredentials. Otherwise the retry runs with the same credentials.
                _logger.Runtime.LogError(ElteLix.Mps.Client.Mfp.Constants.Vendor.Any, "Failed to acquire AccessToken due to invalid client credentials. Purging client credentials.");
                (_credStorage as IResetClientCredentials)?.ResetClientCredentials();

                // The retry asks for a fresh token after the purge. It is not wrapped, so a second
                // failure propagates to the caller.
                IiMFPDataServiceClientSecurePrinterProvisioningExtensions.SecurePrinterProvisioningResponseAsync<T>(
                        _dataServiceClient, GetServiceToken(), callbackUriFragment, response)
                    .GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Secures the printer provisioning uninstalled response.
        /// </summary>
        /// <param name="response">The response.</param>
        public void SecurePrinterProvisioningUninstalledResponse(UninstallResponse response)
        {
            IiMFPDataServiceClientSecurePrinterProvisioningExtensions
                .SecurePrinterProvisioningUninstalledResponseAsync(
                    _dataServiceClient, GetServiceToken(), response)
                .GetAwaiter().GetResult();
        }

        /// <summary>
        /// Logs the execution progress of the Secure Printer Provisioning
        /// </summary>
        /// <param name="workflowId">workflowId</param>
        /// <param name="progress">progress</param>
        public void SecurePrinterLogExecutionProgress(string workflowId, ExecutionProgress progress)
        {
            IiMFPDataServiceClientSecurePrinterProvisioningExtensions.SecurePrinterProvisioningExecutionProgressAsync(_dataServiceClient, GetServiceToken(), workflowId, progress).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Sets a flag indicating to the service that the device has cleared all the remote validations and is running the latest version of deployed software
        /// </summary>
        /// <param name="response"></param>
        public void SecurePrinterProvisioningValidatedInstallResponse(
            ValidatedInstallResponse response)
        {
            IiMFPDataServiceClientSecurePrinterProvisioningExtensions
                .SecurePrinterProvisioningValidatedInstallResponseAsync(
                    _dataServiceClient, GetServiceToken(), response)
                .GetAwaiter().GetResult();
        }

        /// <summary>
        /// Returns the access token needed to authenticate for the iMFP data service
        /// </summary>
        /// <returns></returns>
        private string GetServiceToken()
        {
            // The token is always requested for the customer of this client's own identity.
            return _serviceClientTokenProvider
                .GetTokenAsync(_clientIdentity.CustomerId)
                .GetAwaiter()
                .GetResult();
        }
    }
}
