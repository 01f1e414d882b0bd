/*
 * Stores and reads claim sets in an IDistributedCache as UTF-8 JSON, passing ClaimConverter
 * through the shared settings so only type and value are written. Both methods key the entry by
 * the Sha256 extension of the passed key, so a read finds what a write stored under the same
 * input.
 */
using Microsoft.Extensions.Caching.Distributed;
using Newtonsoft.Json;
using Evritro.IdentityModel.Internals;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;

namespace Evritro.IdentityModel.Extensions
{
    internal static class CacheExtensions
    {
        private static readonly JsonSerializerSettings Settings;

        static CacheExtensions()
        {
            Settings = new JsonSerializerSettings();
            Settings.Converters.Add(new ClaimConverter());
        }

        public static async Task<IEnumerable<Claim>> GetClaimsAsync(this IDistributedCache cache, string token)
        {
            var hash = token.Sha256();

            var cachedClaims = await cache.GetAsync(hash)
                .ConfigureAwait(false);
            if (cachedClaims == null)
            {
                return null;
            }

            return JsonConvert.DeserializeObject<IEnumerable<Claim>>(Encoding.UTF8.GetString(cachedClaims), Settings);
        }

        public static async Task SetClaimsAsync(this IDistributedCache cache, string token, IEnumerable<Claim> claims,
            TimeSpan duration)
        {
            // Claim sets without an exp claim are not stored at all, and a non-numeric exp value
            // makes long.Parse throw.
            var expClaim = claims.FirstOrDefault(c => c.Type == "exp");
            if (expClaim == null)
            {
                return;
            }

            var now = DateTimeOffset.UtcNow;
            var expiry = DateTimeOffset.FromUnixTimeSeconds(long.Parse(expClaim.Value));
            if (expiry <= now)
            {
                return;
            }

            // The lifetime is the earlier of exp and now plus duration. An exp in 5 minutes with a
            // 15-minute duration expires at exp, while an exp in an hour expires after 15 minutes.
            var absoluteExpiry = expiry <= now.Add(duration) ? expiry : now.Add(duration);
            var cacheValue = JsonConvert.SerializeObject(claims, Settings);
            var cacheBytes = Encoding.UTF8.GetBytes(cacheValue);

            var hash = token.Sha256();
            await cache.SetAsync(hash, cacheBytes, new DistributedCacheEntryOptions { AbsoluteExpiration = absoluteExpiry })
                .ConfigureAwait(false);
        }
    }
}
