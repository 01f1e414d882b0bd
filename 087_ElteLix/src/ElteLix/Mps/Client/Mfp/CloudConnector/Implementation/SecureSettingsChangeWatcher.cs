/*
 * Handles a settings-changed notification by removing this customer's settings entry from the site
 * service cache. The customer id and cache key are captured once in the constructor, so every
 * notification clears the same entry.
 */
using System;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using ElteLix.Mps.Client.Mfp.CloudConnector.Interfaces;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace ElteLix.Mps.Client.Mfp.CloudConnector.Implementation
{
    using ElteLix.Mps.Client.Mfp.Constants;

    public class SecureSettingsChangeWatcher : ISecureSettingsChangeWatcher
    {
        private readonly ILogProvider _logProvider;
        private readonly ISiteServiceCache _siteServiceCache;
        private readonly string _settingsCacheKey;
        private readonly Guid _customerId;

        public SecureSettingsChangeWatcher(ILogProvider logProvider, IClientIdentity clientIdentity, ISppSettingsService sppSettingsService,
            ISiteServiceCache siteServiceCache)
        {
            _logProvider = logProvider;
            _customerId = clientIdentity.CustomerId;
            // The settings service is asked for the key only here, at construction, and not on
            // each notification.
            _settingsCacheKey = sppSettingsService.GetSettingsCacheKey();
            _siteServiceCache = siteServiceCache;
        }

        public void NotifySettingsChanged()
        {
            _logProvider.Runtime.LogVerbose(default(Vendor), string.Format("[{0}.{1}] Settings changed for customer: {2} Flushing cache", nameof(SecureSettingsChangeWatcher), nameof(NotifySettingsChanged), _customerId));
            // Nothing is reloaded here: the entry for this customer and key is only removed.
            _siteServiceCache.RemoveValue(_customerId, _settingsCacheKey);
        }
    }
}
