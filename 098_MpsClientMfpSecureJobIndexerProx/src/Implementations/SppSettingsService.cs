/*
 * Resolves per-customer secure pull print settings, per-asset device settings and themes from the
 * iMFP data service, obtaining a fresh service token for each uncached call. Each response is kept
 * in the site service cache under the customer id and a key built from the class name, so later
 * calls skip the service until the entry is removed. The public getters mostly read one field of
 * the cached SettingsResponse, let an environment override win where one exists, and replace
 * missing or out-of-range values with defaults or floors. NotifySettingsChanged drops the cached
 * settings and then tells every registered subscriber, so their next read fetches fresh values.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Mps.Client.Mfp.Service.Commons.Helpers;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Evritro.Mps.SecurePullPrint.iMFP;
using Evritro.Mps.SecurePullPrint.iMFP.DataService.Models;
using Evritro.Rest;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ISecurePrinterSettings = ElteLix.Mps.Client.Mfp.Interfaces.ISecurePrinterSettings;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Implementations
{
    /// <summary>
    /// Provides all settings needed on the agent
    /// </summary>
    public class SppSettingsService : ISppSettingsService, ISecurePrinterSettings
    {
        /// <summary>
        /// One shared empty instance, returned and cached in place of a null settings reply, so
        /// every getter can read fields without a null check; all customers receiving it share the
        /// same object.
        /// </summary>
        private static readonly SettingsResponse
            SettingsForNullReturn = new SettingsResponse(); //public parameterless constructor
        /// <summary>
        /// Serves both as the floor for the UI delay and as the default when neither the
        /// environment nor the settings supply a value.
        /// </summary>
        private const int MinimumTouchlessPrintUIDelaySeconds = 5;
        /// <summary>
        /// Returned whenever the override or the settings value is zero or negative.
        /// </summary>
        private const int DefaultNetworkTimeout = 10000;
        /// <summary>
        /// Returned whenever the override or the settings value is zero or negative.
        /// </summary>
        private const int DefaultJobRequestLimit = 50;

        private readonly ICustomerIdResolver _customerIdResolver;
        private readonly IServiceClientTokenProvider _serviceClientTokenProvider;
        private readonly IiMFPDataServiceClient _dataServiceClient;
        private readonly ILogProvider _logger;
        private readonly ISiteServiceCache _cache;
        private readonly ITouchlessEnvironment _touchlessEnvironment;
        private readonly ISecurePullPrintEnvironment _securePullPrintEnvironment;
        private readonly IProfileEnvironment _profilingEnvironment;
        /// <summary>
        /// Its non-empty CardType1 to CardType4 values take precedence over the card list in the
        /// service settings.
        /// </summary>
        private ElteLix.Mps.Client.Mfp.Hp.Commons.Interfaces.IMfp24SupportedCards _mfp24SupportedCards;
        /// <summary>
        /// Suffixed with ":{assetId}" per request, so each asset of a customer gets its own cache
        /// entry.
        /// </summary>
        private readonly string _deviceSettingsCacheKey = $"{nameof(SppSettingsService)}:deviceSettings";
        private readonly string _settingsCacheKey = $"{nameof(SppSettingsService)}:settings";
        /// <summary>
        /// A single key per customer; the requested theme name is not part of it.
        /// </summary>
        private readonly string _themeCacheKey = $"{nameof(SppSettingsService)}:theme";
        /// <summary>
        /// Holds the same value as _settingsCacheKey; it is the key that GetSettingsCacheKey
        /// exposes and NotifySettingsChanged removes.
        /// </summary>
        private readonly string _settingsKey;
        /// <summary>
        /// Subscribers are notified in registration order; a subscriber registered twice is
        /// notified twice.
        /// </summary>
        private readonly List<ISettingsChangeSubscriber> _settingsChangeSubscribers;

        public SppSettingsService(
            ICustomerIdResolver customerIdResolver,
            IServiceClientTokenProvider serviceClientTokenProvider,
            IiMFPDataServiceClient dataServiceClient,
            ILogProvider logger,
            ISiteServiceCache cache,
            ElteLix.Mps.Client.Mfp.Hp.Commons.Interfaces.IMfp24SupportedCards mfp24SupportedCards,
            ITouchlessEnvironment touchlessEnvironment,
            ISecurePullPrintEnvironment securePullPrintEnvironment, IProfileEnvironment profilingEnvironment)
        {
            _customerIdResolver = customerIdResolver ?? throw new ArgumentNullException(nameof(customerIdResolver));
            _serviceClientTokenProvider = serviceClientTokenProvider ?? throw new ArgumentNullException(nameof(serviceClientTokenProvider));
            _dataServiceClient = dataServiceClient ?? throw new ArgumentNullException(nameof(dataServiceClient));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            // Only the first four dependencies are null-checked; a null cache fails at the
            // registration call below with a NullReferenceException rather than an
            // ArgumentNullException.
            _cache = cache;
            _mfp24SupportedCards = mfp24SupportedCards;
            _touchlessEnvironment = touchlessEnvironment;
            _securePullPrintEnvironment = securePullPrintEnvironment;
            _profilingEnvironment = profilingEnvironment;
            _settingsKey = _settingsCacheKey;
            // Registers the theme key with the cache as a dependency of the settings key; what the
            // cache does with this link is decided by the cache implementation.
            _cache.RegisterCacheKeyDependencies(_settingsKey, _themeCacheKey);
            _settingsChangeSubscribers = new List<ISettingsChangeSubscriber>();
        }

        /// <summary>
        /// Gets device items includes quickpin lengths to target in UI
        /// </summary>
        public async Task<SecurePrinterSettingsResponse> GetDeviceSettingsAsync(
            Guid customerId, Guid assetId, CancellationToken cancellationToken = default(CancellationToken))
        {
            var deviceSettingsKey = $"{_deviceSettingsCacheKey}:{assetId}";
            var cachedValue = _cache.GetValue<SecurePrinterSettingsResponse>(customerId, deviceSettingsKey);
            // A null result is treated as a cache miss, so the service is queried again.
            if (cachedValue != null)
            {
                return cachedValue;
            }

            // An empty response produced by a 404 is cached like any other, so an asset without
            // settings is not queried again until its entry leaves the cache.
            var response = await GetUncachedDeviceSettingsAsync(customerId, assetId, cancellationToken);
            _cache.SetValue(customerId, deviceSettingsKey, response);
            return response;
        }

        /// <summary>
        /// Get viable settings for a quickpin including quickpin length
        /// </summary>
        public async Task<SettingsResponse> GetSettingsAsync(Guid customerId)
        {
            var cachedValue = _cache.GetValue<SettingsResponse>(customerId, _settingsCacheKey);
            if (cachedValue != null)
            {
                return cachedValue;
            }

            var response = await GetUncachedSettingsAsync(customerId);
            _cache.SetValue(customerId, _settingsCacheKey, response);
            return response;
        }

        /// <summary>
        /// Get viable theme for a quickpin including quickpin length
        /// </summary>
        public async Task<ThemeResponse> GetThemeAsync(Guid customerId, string theme)
        {
            // Because the key ignores theme, the first theme fetched for a customer is returned
            // for later calls with a different theme name while it stays cached.
            var cachedValue = _cache.GetValue<ThemeResponse>(customerId, _themeCacheKey);
            if (cachedValue != null)
            {
                return cachedValue;
            }

            var response = await GetUncachedThemeAsync(customerId, theme);
            _cache.SetValue(customerId, _themeCacheKey, response);
            return response;
        }

        /// <summary>
        /// Gets a value indicating whether the Device has optional settings for PullPrint
        /// </summary>
        public async Task<bool> GetPullPrintEnabledAsync(Guid customerId, string vendor)
        {
            // A missing EnablePullPrint counts as disabled, and the vendor check can only turn the
            // result off, never on.
            var isEnabled = (await GetSettingsAsync(customerId)).EnablePullPrint ?? false;
            if (!VendorFeatureSupportHelper.GetPullPrintAvailableForMFP(vendor))
            {
                isEnabled = false;
            }
            return isEnabled;
        }

        /// <summary>
        /// Gets the SecurePrintOnly value stored on the Device settings table(EnabledSecurePrintOnly)
        /// </summary>
        public async Task<bool> GetSecurePrintOnlyAsync(Guid customerId)
        {
            return (await GetSettingsAsync(customerId)).SecurePrintOnly ?? false;
        }

		/// <summary>
		/// Gets the DisplayJobOwner value stored on the Device settings table(CFE6B656VS)
		/// </summary>
		public async Task<bool> GetDisplayJobOwnerAsync(Guid customerId)
		{
			// Unlike the other flags here, a missing DisplayJobOwner defaults to true.
			return (await GetSettingsAsync(customerId)).DisplayJobOwner ?? true;
		}

        /// <summary>
        /// Get PinCode Setting
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public async Task<bool> GetPinCodeEnabledAsync(Guid customerId)
        {
            return (await GetSettingsAsync(customerId))?.PinCodeEnabled ?? false;
        }


        public async Task<bool> GetPinCodeEnabledForMFPAsync(Guid customerId, string vendor)
        {
            // Same pattern as pull print: the customer setting is read first, then forced off for
            // vendors whose MFPs do not support passcodes.
            bool isEnabled = await GetPinCodeEnabledAsync(customerId);

            if (!VendorFeatureSupportHelper.GetPassCodeAvailableForMFP(vendor))
            {
                isEnabled = false;
            }

            return isEnabled;
        }

        /// <summary>
        /// Get's Email Authentication Setting
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public async Task<bool> GetEmailAuthenticationEnabledAsync(Guid customerId)
        {
            return (await GetSettingsAsync(customerId))?.EmailAuthenticationEnabled ?? false;
        }


        /// <summary>
        /// set the type of the 24bit card that identifies when used on Hp device to show the pin code
        /// </summary>
        public async Task<string> GetMfp24SupportedCardsType1Async(Guid customerId)
        {
            // A non-empty local card type wins without reading the service settings.
            if (!string.IsNullOrEmpty(_mfp24SupportedCards.CardType1))
            {
                return _mfp24SupportedCards.CardType1;
            }

            var cardType = (await GetSettingsAsync(customerId)).Mfp24SupportedCards;
            // Mfp24SupportedCards is a comma-separated list read by position: for "A,B" type 1 is
            // "A" and type 2 is "B". A null list leaves cardTypes null.
            var cardTypes = cardType?.Split(',');
            cardType = (cardTypes != null && cardTypes.Length > 0) ? cardTypes[0] : null;
            // An empty or missing first entry falls back to the fixed default, so ",B" still
            // yields the default for type 1.
            return string.IsNullOrEmpty(cardType) ? "EF04" : cardType;
        }

        /// <summary>
        /// set the type of the 24bit card that identifies when used on Hp device to show the pin code
        /// </summary>
        public async Task<string> GetMfp24SupportedCardsType2Async(Guid customerId)
        {
            if (!string.IsNullOrEmpty(_mfp24SupportedCards.CardType2))
            {
                return _mfp24SupportedCards.CardType2;
            }

            var cardType = (await GetSettingsAsync(customerId)).Mfp24SupportedCards;
            var cardTypes = cardType?.Split(',');
            // Index 1 needs at least two entries; for "A" or "A," the result falls back to the
            // fixed default.
            cardType = (cardTypes != null && cardTypes.Length > 1) ? cardTypes[1] : null;
            return string.IsNullOrEmpty(cardType) ? "6F01" : cardType;
        }

        /// <summary>
        /// set the type of the 24bit card that identifies when used on Hp device to show the pin code
        /// </summary>
        public async Task<string> GetMfp24SupportedCardsType3Async(Guid customerId)
        {
            if (!string.IsNullOrEmpty(_mfp24SupportedCards.CardType3))
            {
                return _mfp24SupportedCards.CardType3;
            }

            var cardType = (await GetSettingsAsync(customerId)).Mfp24SupportedCards;
            var cardTypes = cardType?.Split(',');
            cardType = (cardTypes != null && cardTypes.Length > 2) ? cardTypes[2] : null;
            // Types 3 and 4 have no fixed default and return an empty string when the position is
            // missing or blank.
            return string.IsNullOrEmpty(cardType) ? "" : cardType;
        }

        /// <summary>
        /// set the type of the 24bit card that identifies when used on Hp device to show the pin code
        /// </summary>
        public async Task<string> GetMfp24SupportedCardsType4Async(Guid customerId)
        {
            if (!string.IsNullOrEmpty(_mfp24SupportedCards.CardType4))
            {
                return _mfp24SupportedCards.CardType4;
            }

            var cardType = (await GetSettingsAsync(customerId)).Mfp24SupportedCards;
            var cardTypes = cardType?.Split(',');
            cardType = (cardTypes != null && cardTypes.Length > 3) ? cardTypes[3] : null;
            return string.IsNullOrEmpty(cardType) ? "" : cardType;
        }

        /// <summary>
        /// Get the TouchlessPrintEnabled setting, giving the environment variable override preference
        /// </summary>
        public async Task<bool> GetTouchlessPrintEnabledAsync(Guid customerId)
        {
            // A set environment value, true or false, replaces the customer setting entirely.
            if (_touchlessEnvironment.IsTouchlessPrintEnabled != null)
            {
                return _touchlessEnvironment.IsTouchlessPrintEnabled.Value;
            }

            return (await GetSettingsAsync(customerId))?.TouchlessPrintEnabled ?? false;
        }

        /// <summary>
        /// Get the TouchlessPrintUIDelaySeconds setting, giving the environment variable override
        /// preference and having a floor of 5 seconds
        /// </summary>
        public async Task<int> GetTouchlessPrintUIDelaySecondsAsync(Guid customerId)
        {
            int uiDelay;
            if (_touchlessEnvironment.TouchlessPrintUIDelaySeconds != null)
            {
                uiDelay = _touchlessEnvironment.TouchlessPrintUIDelaySeconds.Value;
            }
            else
            {
                uiDelay =
                    (await GetSettingsAsync(customerId))?.TouchlessPrintUIDelaySeconds ??
                    MinimumTouchlessPrintUIDelaySeconds;
            }

            // Example: an override of 3 returns 5, a missing setting returns 5, and a setting of 8
            // returns 8.
            return (uiDelay < MinimumTouchlessPrintUIDelaySeconds) ?
                MinimumTouchlessPrintUIDelaySeconds : uiDelay;
        }

        /// <summary>
        /// Gets the NetworkTimeout setting, giving the environment variable override preference
        /// </summary>
        public async Task<int> GetNetworkTimeoutAsync(Guid customerId)
        {
            // NetworkTimeout in the settings is not nullable, so an empty settings object yields 0
            // and therefore the 10000 default.
            int networkTimeout;
            if (_securePullPrintEnvironment.NetworkTimeout != null)
            {
                // Override comes from the environment variable
                networkTimeout = _securePullPrintEnvironment.NetworkTimeout.Value;
            }
            else
            {
                // No override. Value comes from the Settings table.
                networkTimeout = (await GetSettingsAsync(customerId)).NetworkTimeout;
            }

            // If the value is invalid (i.e. 0 or negative), return the default
            return (networkTimeout > 0) ? networkTimeout : DefaultNetworkTimeout;
        }

        /// <summary>
        /// Gets the JobRequestLimit setting, giving the environment variable override preference
        /// </summary>
        public async Task<int> GetJobRequestLimitAsync(Guid customerId)
        {
            // Example: an override of -5 or a settings value of 0 returns 50, while 20 returns 20.
            int jobRequestLimit;
            if (_securePullPrintEnvironment.JobRequestLimit != null)
            {
                // Override comes from the environment variable
                jobRequestLimit = _securePullPrintEnvironment.JobRequestLimit.Value;
            }
            else
            {
                // No override. Value comes from the Settings table.
                jobRequestLimit = (await GetSettingsAsync(customerId)).JobRequestLimit;
            }

            // If the value is invalid (i.e. 0 or negative), return the default
            return (jobRequestLimit > 0) ? jobRequestLimit : DefaultJobRequestLimit;
        }

        /// <summary>
        /// Gets the EnableCardRegistration setting, giving the environment variable override preference
        /// </summary>
        /// <returns>Returns <c>true</c> if card registration is enabled; otherwise <c>false</c>.</returns>
        public async Task<bool> GetCardRegistrationEnabledAsync(Guid customerId)
        {
            // An environment value, true or false, takes precedence over the settings table.
            bool enableCardRegistration;
            if (_securePullPrintEnvironment.EnableCardRegistration != null)
            {
                // Override comes from the environment variable
                enableCardRegistration = _securePullPrintEnvironment.EnableCardRegistration.Value;
            }
            else
            {
                // No override. Value comes from the Settings table.
                var settingsResponse = await GetSettingsAsync(customerId);
                // Inverted logic because the key is "CardRegistrationDisabled".
                enableCardRegistration = !(settingsResponse.CardRegistrationDisabled);
            }

            // With no override and an empty settings object, CardRegistrationDisabled reads as
            // false, so registration is reported as enabled.
            return enableCardRegistration;
        }

        public async Task<bool> GetSecurePrintFailoverAllowedAsync(Guid customerId)
        {
            return (await GetSettingsAsync(customerId))?.SecurePrintFailoverAllowed ?? false;
        }

        public async Task<bool> GetSecurePrintFailoverForcedAsync(Guid customerId)
        {
            // Forced failover is only honoured when failover is allowed; allowed false and forced
            // true returns false.
            if (!await GetSecurePrintFailoverAllowedAsync(customerId))
            {
                return false;
            }

            // This second settings read is normally served from the cache filled by the allowed
            // check.
            return (await GetSettingsAsync(customerId))?.SecurePrintFailoverForced ?? false;
        }

        public async Task<bool> GetProfilingEnabledAsync(Guid customerId)
        {
            // A set environment value, true or false, takes precedence over EnableProfiling in the
            // settings.
            if (_profilingEnvironment.IsProfilingEnabled != null)
            {
                return _profilingEnvironment.IsProfilingEnabled.Value;
            }

            return (await GetSettingsAsync(customerId))?.EnableProfiling ?? false;
        }

        public string GetSettingsCacheKey()
        {
            return _settingsKey;
        }

        private async Task<SecurePrinterSettingsResponse> GetUncachedDeviceSettingsAsync(
            Guid customerId, Guid assetId, CancellationToken cancellationToken)
        {
            try
            {
                // The cancellation token reaches the token provider only; the data service call
                // below is made without it.
                var token = await _serviceClientTokenProvider.GetTokenAsync(customerId, cancellationToken);
                var response = await _dataServiceClient.GetSecurePrinterSettingsAsync(token, assetId);
                return response;
            }
            catch (HttpErrorResponseException htee)
            {
                // A 404 means the asset has no settings record, so an empty response is returned
                // instead of an error.
                if (htee.Response != null && htee.Response.StatusCode == HttpStatusCode.NotFound)
                {
                    _logger.Runtime.LogError(ElteLix.Mps.Client.Mfp.Constants.Vendor.Any, htee,
                        $"{nameof(HttpErrorResponseException)} caught with HTTP status code of 404 not found in {nameof(SppSettingsService)} while calling GetSecurePrinterSettingsAsync for Asset with Asset ID of {assetId}");
                    return new SecurePrinterSettingsResponse();
                }
                _logger.Runtime.LogError(ElteLix.Mps.Client.Mfp.Constants.Vendor.Any, htee,
                    $"{nameof(HttpErrorResponseException)} caught in {nameof(SppSettingsService)} while calling GetSecurePrinterSettingsAsync for Asset with Asset ID of {assetId}");
                // Other HTTP errors are logged and rethrown; exceptions of other types pass
                // through this method without being logged here.
                throw;
            }
        }

        private async Task<SettingsResponse> GetUncachedSettingsAsync(Guid customerId)
        {
            try
            {
                var token = await _serviceClientTokenProvider.GetTokenAsync(customerId);
                var response = await _dataServiceClient.GetSettingsAsync(token);

                // A null reply is swapped for the shared empty instance, so GetSettingsAsync
                // always caches and returns a non-null object on success.
                return response ?? SettingsForNullReturn;
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(ElteLix.Mps.Client.Mfp.Constants.Vendor.Any, ex,
                    $"Exception caught in {nameof(SppSettingsService)} while calling {nameof(GetSettingsAsync)}");
                // Rethrowing means GetSettingsAsync never reaches its cache write, so the next
                // call retries the service.
                throw;
            }
        }

        private async Task<ThemeResponse> GetUncachedThemeAsync(Guid customerId, string theme)
        {
            try
            {
                var token = await _serviceClientTokenProvider.GetTokenAsync(customerId);
                var response = await _dataServiceClient.GetThemeAsync(token, theme); 
                return response;
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(ElteLix.Mps.Client.Mfp.Constants.Vendor.Any, ex,
                    $"Exception caught in {nameof(SppSettingsService)} while calling {nameof(GetThemeAsync)}");
                // As with settings, a failed theme fetch is logged, rethrown and not cached.
                throw;
            }
        }

        public void RegisterSubscriber(ISettingsChangeSubscriber subscriber)
        {
            // No duplicate check is made before adding.
            _settingsChangeSubscribers.Add(subscriber);
        }

        public void NotifySettingsChanged(Guid customerId)
        {
            // Only the customer settings entry is removed directly; per-asset device settings
            // entries are left in place.
            _cache.RemoveValue(customerId, GetSettingsCacheKey());

            // Subscribers run after the removal, so any settings they read are fetched fresh; an
            // exception thrown by one subscriber stops the rest from being notified.
            foreach (var settingsChangeSubscriber in _settingsChangeSubscribers)
            {
                settingsChangeSubscriber.Notify(customerId);
            }
        }
    }
}
