using Mps.Client.Mfp.Service.Commons.Interfaces;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using ElteLix.Mps.Client.Mfp;
using ElteLix.Mps.Client.Mfp.Interfaces;
using System;
using System.Threading.Tasks;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Implementations
{
    /// <summary>
    /// Decides whether printers must present a validated attestation token.
    /// </summary>
    public class AttestationTokenValidationSettings : IAttestationTokenValidationSettings
    {
        private readonly ICustomerKeyProvider _onPremOnlyCustomerKeyProvider;
        private readonly ISecurePullPrintEnvironment _securePullPrintEnvironment;
        private readonly ISppSettingsService _sppSettingsService;
        private readonly ILogProvider _logger;
        public string IdentityServiceUri { get; private set; }

        public AttestationTokenValidationSettings(ILogProvider logger, ICustomerKeyProvider onPremOnlyCustomerKeyProvider, ISecurePullPrintEnvironment securePullPrintEnvironment, ISppSettingsService sppSettingsService)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            // Not null-checked, because it is read only when the site is not cloud based.
            _onPremOnlyCustomerKeyProvider = onPremOnlyCustomerKeyProvider;
            _securePullPrintEnvironment = securePullPrintEnvironment ?? throw new ArgumentNullException(nameof(securePullPrintEnvironment));
            _sppSettingsService = sppSettingsService ?? throw new ArgumentNullException(nameof(sppSettingsService));
            IdentityServiceUri = securePullPrintEnvironment.IdentityServiceUri;
        }

        /// <summary>
        /// check if asset token validation is necessary or if its optional on a given environmet
        /// </summary>
        /// <returns>token validation configuration</returns>
        public AttestationTokenValidationRequirement PreCheckAssetTokenValidationRequirement()
        {
            // Cloud-based sites always require validation. Elsewhere an administrator chooses.
            return _securePullPrintEnvironment.IsCloudBasedSiteService
                ? AttestationTokenValidationRequirement.Always : AttestationTokenValidationRequirement.DetermineAtRuntime;
        }

        /// <summary>
        /// Asynchronously determines whether asset token validation is required based on the current security settings.
        /// </summary>
        /// <returns>A task that represents the asynchronous operation. The task result contains true
        /// if asset token validation is required; otherwise, false.
        /// </returns>
        public async Task<bool> CheckIsAssetTokenValidationRequiredAsync()
        {
            // Cloud-based sites skip the settings lookup.
            if (_securePullPrintEnvironment.IsCloudBasedSiteService)
                return true;

            try
            {
                // On-site, the registered customer's PIN-code setting decides. A malformed
                // CustomerId makes Guid.Parse throw, which is handled below.
                return await _sppSettingsService.GetPinCodeEnabledAsync(Guid.Parse(_onPremOnlyCustomerKeyProvider.Registration.CustomerId));
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Constants.Vendor.Ralvirix, ex, "[AttestationTokenValidationSettings.CheckIsAssetTokenValidationRequiredAsync] while calling GetPinCodeEnabledAsync");
                // Any failure, including the settings call, counts as required.
                return true;
            }    
        }
    }
}
