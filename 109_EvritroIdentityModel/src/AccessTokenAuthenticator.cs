/*
 * Checks an access token against the authority's introspection-compatible endpoint and builds a
 * ClaimsPrincipal from the returned claims. With caching on, a cache hit for the prefixed token
 * skips the HTTP call. Active answers are stored with their claims, and inactive ones are stored
 * with an added exp, so both outcomes are remembered.
 */
using IdentityModel.Client;
using Microsoft.Extensions.Caching.Distributed;
using Evritro.IdentityModel.Extensions;
using Evritro.IdentityModel.Results;
using System;
using System.Linq;
using System.Net.Http;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;
using Flurl;
using Flurl.Http;

namespace Evritro.IdentityModel
{
    public interface IAccessTokenAuthenticator
    {
        Task<AuthenticationResult> AuthenticateAsync(string token);
    }

    public class AccessTokenAuthenticator : IAccessTokenAuthenticator
    {
        private readonly IClock _clock;
        private readonly IDistributedCache _cache;

        public AccessTokenAuthenticator(AccessTokenValidationOptions options, IClock clock, IDistributedCache cache)
        {
            Options = options ?? throw new ArgumentNullException(nameof(options));
            _clock = clock ?? throw new ArgumentNullException(nameof(clock));
            _cache = cache ?? throw new ArgumentNullException(nameof(cache));
        }

        public AccessTokenValidationOptions Options { get; }

        public async Task<AuthenticationResult> AuthenticateAsync(string token)
        {
            if (Options.EnableCaching)
            {
                var cacheKey = $"{Options.CacheKeyPrefix}{token}";
                var cachedClaims = await _cache.GetClaimsAsync(cacheKey);
                if (cachedClaims != null)
                {
                    // Only a claim named active with value false, both compared ignoring case,
                    // rejects a cached entry; any other cached set becomes a principal.
                    var activeClaim = cachedClaims.FirstOrDefault(c =>
                        string.Equals(c.Type, "active", StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(c.Value, "false", StringComparison.OrdinalIgnoreCase));

                    if (activeClaim != null)
                    {
                        return AuthenticationResult.Fail("Cached token is not active.");
                    }

                    return AuthenticationResult.Success(CreateClaimsPrincipal(cachedClaims));
                }
            }

            // Trimming slashes from both ends of Authority leaves a single separator before the
            // fixed path, whether or not the setting ends with one.
            var url = new Url($"{Options.Authority.Trim('/')}/login/connect/accesstokenvalidation?compatibility=introspection");

            var content = await Options.HttpClient.PostAsync((string)url, new StringContent($"token={token}", Encoding.UTF8, "application/x-www-form-urlencoded"))
                .ReceiveString();

            var response = new IntrospectionResponse(content);
            if (response.IsError)
            {
                return AuthenticationResult.Fail($"Error returned from introspection endpoint: {response.Error}");
            }

            if (response.IsActive)
            {
                if (Options.EnableCaching)
                {
                    // This key matches the one read at the top, so later calls for this token hit
                    // the cache instead of the endpoint.
                    var cacheKey = $"{Options.CacheKeyPrefix}{token}";
                    await _cache.SetClaimsAsync(cacheKey, response.Claims, Options.CacheDuration)
                        .ConfigureAwait(false);
                }

                return new AuthenticationResult(response, CreateClaimsPrincipal(response.Claims));
            }

            if (Options.EnableCaching)
            {
                var claims = response.Claims.ToList();
                // SetClaimsAsync stores nothing without an exp claim, so now plus CacheDuration is
                // appended here. It reads the first exp, so this one governs only when the
                // response carried none; with the 15-minute default the negative result lives at
                // most 900 seconds.
                claims.Add(new Claim("exp", _clock.UtcNow.Add(Options.CacheDuration).ToUnixTimeSeconds().ToString()));

                var cacheKey = $"{Options.CacheKeyPrefix}{token}";
                await _cache.SetClaimsAsync(cacheKey, claims, Options.CacheDuration).ConfigureAwait(false);
            }

            return AuthenticationResult.Fail("Token is not active.");
        }

        private ClaimsPrincipal CreateClaimsPrincipal(System.Collections.Generic.IEnumerable<Claim> claims)
        {
            // Using Bearer as the authentication type makes the identity count as authenticated;
            // the configured claim types decide which claims back Name and IsInRole.
            return new ClaimsPrincipal(new ClaimsIdentity(claims, "Bearer", Options.NameClaimType, Options.RoleClaimType));
        }
    }
}
