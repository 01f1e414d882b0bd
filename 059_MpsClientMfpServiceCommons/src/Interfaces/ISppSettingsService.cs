/*
 * Contract for reading secure pull print settings per customer, mostly one async getter per
 * setting, plus device settings for an asset, named themes, a settings cache key and a change
 * channel. Every getter takes the customer id; two of them also take a vendor string, and one
 * takes an asset id.
 */
using Evritro.Mps.SecurePullPrint.iMFP.DataService.Models;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface ISppSettingsService
    {
        /// <summary>
        /// The only method that takes a cancellation token, which defaults to none, and the only
        /// one needing an asset id.
        /// </summary>
        Task<SecurePrinterSettingsResponse> GetDeviceSettingsAsync(Guid customerId, Guid assetId, CancellationToken cancellationToken = default);
        Task<SettingsResponse> GetSettingsAsync(Guid customerId);
        Task<ThemeResponse> GetThemeAsync(Guid customerId, string theme);
        Task<bool> GetPullPrintEnabledAsync(Guid customerId, string vendor);
        Task<bool> GetSecurePrintOnlyAsync(Guid customerId);
        /// <summary>
        /// Four getters, numbered one to four, each return a supported card type string.
        /// </summary>
        Task<string> GetMfp24SupportedCardsType1Async(Guid customerId);
        Task<string> GetMfp24SupportedCardsType2Async(Guid customerId);
        Task<string> GetMfp24SupportedCardsType3Async(Guid customerId);
        Task<string> GetMfp24SupportedCardsType4Async(Guid customerId);
        Task<bool> GetDisplayJobOwnerAsync(Guid customerId);
        Task<bool> GetPinCodeEnabledAsync(Guid customerId);
        /// <summary>
        /// Vendor-aware variant of GetPinCodeEnabledAsync, taking the same vendor string as
        /// GetPullPrintEnabledAsync.
        /// </summary>
        Task<bool> GetPinCodeEnabledForMFPAsync(Guid customerId, string vendor);
        Task<bool> GetEmailAuthenticationEnabledAsync(Guid customerId);
        Task<bool> GetTouchlessPrintEnabledAsync(Guid customerId);
        Task<int> GetTouchlessPrintUIDelaySecondsAsync(Guid customerId);
        Task<int> GetNetworkTimeoutAsync(Guid customerId);
        Task<bool> GetCardRegistrationEnabledAsync(Guid customerId);
        Task<int> GetJobRequestLimitAsync(Guid customerId);
        Task<bool> GetProfilingEnabledAsync(Guid customerId);
        Task<bool> GetSecurePrintFailoverAllowedAsync(Guid customerId);
        Task<bool> GetSecurePrintFailoverForcedAsync(Guid customerId);

        string GetSettingsCacheKey();

        /// <summary>
        /// Subscribers implement ISettingsChangeSubscriber, whose Notify takes the same kind of
        /// customer id that NotifySettingsChanged receives.
        /// </summary>
        void RegisterSubscriber(ISettingsChangeSubscriber subscriber);
        void NotifySettingsChanged(Guid customerId);
    }
}
