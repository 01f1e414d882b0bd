/*
 * Declares asynchronous lookups of secure pull-print settings, each keyed by a customer Guid, plus
 * one device-level lookup that also takes an asset Guid, and a synchronous accessor for a settings
 * cache key.
 */
namespace Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces
{
    using Evritro.Mps.SecurePullPrint.iMFP.DataService.Models;
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    public interface ISppSettingsService
    {
        /// <summary>
        /// Only member accepting a cancellation token; it defaults to none, so callers may omit it.
        /// </summary>
        Task<SecurePrinterSettingsResponse> GetDeviceSettingsAsync(Guid customerId, Guid assetId, CancellationToken cancellationToken = default(CancellationToken));
        Task<SettingsResponse> GetSettingsAsync(Guid customerId);
        Task<ThemeResponse> GetThemeAsync(Guid customerId, string theme);
        Task<bool> GetPullPrintEnabledAsync(Guid customerId, string vendor);
        Task<bool> GetSecurePrintOnlyAsync(Guid customerId);
        Task<string> GetMfp24SupportedCardsType1Async(Guid customerId);
        Task<string> GetMfp24SupportedCardsType2Async(Guid customerId);
        Task<bool> GetDisplayJobOwnerAsync(Guid customerId);
        Task<bool> GetPinCodeEnabledAsync(Guid customerId);
    
        Task<bool> GetEmailAuthenticationEnabledAsync(Guid customerId);
    
        /// <summary>
        /// Takes no customer Guid, unlike the lookups above.
        /// </summary>
        string GetSettingsCacheKey();
    }
}
