/*
 * Reads the email-authentication flag for one customer from the settings service; each call
 * fetches that customer's settings and returns only EmailAuthenticationEnabled.
 */
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Evritro.IdentityModel;
using System;
using System.Threading.Tasks;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Implementations
{
    /// <summary>
    /// Implementation of <see cref="IMfpAuthenticationClientSettings"/>.
    /// </summary>
    public class MfpAuthenticationClientSettings : IMfpAuthenticationClientSettings
    {
        private readonly ISppSettingsService _settingsService;

        /// <summary>
        /// Constructor
        /// </summary>
        public MfpAuthenticationClientSettings(ISppSettingsService settingsService)
        {
            _settingsService = settingsService;
        }

        /// <summary>
        /// Implementation of <see cref="IMfpAuthenticationClientSettings.GetIsEmailAuthenticationEnabled(Guid)"/>.
        /// </summary>
        public async Task<bool> GetIsEmailAuthenticationEnabled(Guid customerId)
        {
            // There is no caching or error handling here, so every call reaches GetSettingsAsync
            // and any exception from it goes to the caller.
            var settings = await _settingsService.GetSettingsAsync(customerId);
            return settings.EmailAuthenticationEnabled;
        }
    }
}
