/*
 * Caches per-customer values in memory under keys built from the customer GUID and a name. Names
 * are removed in chains through a dependency map shared by all customers. Entries expire after the
 * configured seconds, counted either from their last read or from when they were set. The file
 * also holds an observer that only forwards settings changes to the settings service, and a check
 * of device app versions against the service's own assembly version.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Caching.Memory;
using Mps.Client.Mfp.Service.Commons.Interfaces;

namespace Mps.Client.Mfp.Service.Commons.Implementation
{
    /// <summary>
    /// Per-customer cache of cloud answers. Entries live for the configured time, sliding or
    /// absolute. Removing a key also removes the keys registered as depending on it.
    /// </summary>
    public class SiteServiceCache : ISiteServiceCache
    {
        private readonly IMemoryCache _cache;
        private readonly ICacheControlEnvironment _environment;
        /// <summary>
        /// Maps a key to the keys that depend on it. It is keyed by bare name without the customer,
        /// so one registration applies to every customer. Each set is locked on use because HashSet
        /// is not thread-safe.
        /// </summary>
        private readonly ConcurrentDictionary<string, HashSet<string>> _dependents = new ConcurrentDictionary<string, HashSet<string>>();

        public SiteServiceCache(IMemoryCache cache, ICacheControlEnvironment environment)
        {
            _cache = cache;
            _environment = environment;
        }

        public void RegisterCacheKeyDependencies(string cacheKey, params string[] dependentOnCacheKeys)
        {
            foreach (var key in dependentOnCacheKeys)
            {
                // Example: RegisterCacheKeyDependencies("B", "A") stores B under A, so a later
                // RemoveValue(c, "A") removes c:A and then c:B.
                var set = _dependents.GetOrAdd(key, _ => new HashSet<string>());
                lock (set)
                {
                    set.Add(cacheKey);
                }
            }
        }

        public T GetValue<T>(Guid customerId, string key)
        {
            // A missing entry and an entry of another type both yield default(T); a cached int
            // read as string gives null.
            return _cache.TryGetValue(Key(customerId, key), out var value) && value is T typed ? typed : default(T);
        }

        public void SetValue<T>(Guid customerId, string cacheKey, T value)
        {
            var expiry = TimeSpan.FromSeconds(_environment.SiteServiceCacheExpiryInSeconds);
            // Sliding expiry is renewed on each read. Absolute expiry ends the set number of
            // seconds after SetValue, whatever reads happen.
            var options = _environment.ShouldUseSlidingCacheExpiration
                ? new MemoryCacheEntryOptions { SlidingExpiration = expiry }
                : new MemoryCacheEntryOptions { AbsoluteExpirationRelativeToNow = expiry };
            _cache.Set(Key(customerId, cacheKey), value, options);
        }

        public void RemoveValue(Guid customerId, string key)
        {
            _cache.Remove(Key(customerId, key));
            if (_dependents.TryGetValue(key, out var set))
            {
                string[] dependents;
                lock (set)
                {
                    // Copied under the lock so the recursive removals below run without holding
                    // it.
                    dependents = set.ToArray();
                }
                foreach (var dependent in dependents)
                    RemoveValue(customerId, dependent);
            }
        }

        private static string Key(Guid customerId, string key) => customerId + ":" + key;
    }

    /// <summary>A customer's release settings changed in the cloud: drop what is cached of them.</summary>
    public class SecureReleaseSettingsChangedEventObserver : ISecureReleaseSettingsChangedEventObserver
    {
        private readonly ISppSettingsService _settingsService;

        public SecureReleaseSettingsChangedEventObserver(ISppSettingsService settingsService)
        {
            _settingsService = settingsService;
        }

        public Task OnSettingsChangedEvent(Guid customerId)
        {
            _settingsService.NotifySettingsChanged(customerId);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Compares a device app's version with the service's: the same major version works together;
    /// an app older than the service must sign its user out again.
    /// </summary>
    public class AppVersionResolver : IAppVersionResolver
    {
        private readonly IExecutionEnvironment _environment;

        public AppVersionResolver(IExecutionEnvironment environment)
        {
            _environment = environment;
        }

        public bool IsCompatibleVersion(string appVersion)
        {
            // Only the major numbers are compared: app 3.9 works with service 3.0, but app 2.5
            // does not. Any version that fails to parse counts as incompatible.
            return Version.TryParse(appVersion, out var app) && Version.TryParse(_environment.AssemblyVersion, out var own) &&
                   app.Major == own.Major;
        }

        public bool IsUserResetRequired(string appVersion)
        {
            // Unlike the check above, a parse failure means a reset is required. Otherwise any
            // lower version, even one lower only in its last part, requires the reset.
            return !Version.TryParse(appVersion, out var app) || !Version.TryParse(_environment.AssemblyVersion, out var own) ||
                   app < own;
        }
    }
}
