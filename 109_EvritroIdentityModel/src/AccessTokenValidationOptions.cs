/*
 * Holds the settings AccessTokenAuthenticator reads: the endpoint authority, the claim types for
 * the principal, the cache switch, lifetime and key prefix, and the HttpClient used for
 * introspection.
 */
using System;
using System.Net.Http;

namespace Evritro.IdentityModel
{
    public class AccessTokenValidationOptions
    {
        public string Authority { get; set; }
        public string NameClaimType { get; set; } = "name";
        public string RoleClaimType { get; set; } = "role";
        public bool EnableCaching { get; set; }
        public TimeSpan CacheDuration { get; set; } = TimeSpan.FromMinutes(15);
        public string CacheKeyPrefix { get; set; } = string.Empty;
        public HttpClient HttpClient { get; set; } = new HttpClient();
    }
}
