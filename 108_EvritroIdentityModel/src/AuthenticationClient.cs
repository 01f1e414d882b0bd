using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Threading.Tasks;
using global::IdentityModel.Client;
using Evritro.IdentityModel.Logging;
using Evritro.IdentityModel.Results;
using Evritro.IdentityModel.Validation;

namespace Evritro.IdentityModel
{
    /// <summary>What every authentication client of the identity service needs.</summary>
    public class AuthenticationClientOptions
    {
        /// <summary>The client id and secret (or assertion) the token requests carry.</summary>
        public IAuthenticationClientCredentialsProvider ClientCredentialsProvider { get; set; }

        /// <summary>The identity service's discovery document (token and user-info endpoints).</summary>
        public DiscoveryCache DiscoveryCache { get; set; }

        /// <summary>Whether a successful sign-in also reads the user-info endpoint into the principal.</summary>
        public bool LoadUserInfo { get; set; }

        public ILoggingAdapter LoggingAdapter { get; set; }
    }

    /// <summary>
    /// Base of the identity service clients: finds the endpoints through discovery, sends token
    /// requests, and turns a token answer into an AuthenticationResult whose principal holds the
    /// identity token's claims (and the user info when asked for).
    /// </summary>
    public abstract class AuthenticationClient<TOptions> where TOptions : AuthenticationClientOptions
    {
        private readonly ITokenResponseValidator _tokenResponseValidator;
        private readonly IIdentityTokenValidator _identityTokenValidator;
        private readonly HttpClient _httpClient;

        protected AuthenticationClient(TOptions options, ITokenResponseValidator tokenResponseValidator,
            IIdentityTokenValidator identityTokenValidator)
            : this(options, tokenResponseValidator, identityTokenValidator, new HttpClientHandler())
        {
        }

        protected AuthenticationClient(TOptions options, ITokenResponseValidator tokenResponseValidator,
            IIdentityTokenValidator identityTokenValidator, HttpMessageHandler innerHttpMessageHandler)
        {
            Options = options ?? throw new ArgumentNullException(nameof(options));
            _tokenResponseValidator = tokenResponseValidator;
            _identityTokenValidator = identityTokenValidator;
            _httpClient = new HttpClient(innerHttpMessageHandler);
        }

        public TOptions Options { get; }

        /// <summary>Set from the discovery document by GetHttpClient.</summary>
        protected string TokenEndpoint { get; private set; }

        protected string UserInfoEndpoint { get; private set; }

        /// <summary>The client for the identity service, once its endpoints are known.</summary>
        protected async Task<HttpClient> GetHttpClient()
        {
            var discovery = await Options.DiscoveryCache.GetAsync().ConfigureAwait(false);
            if (discovery.IsError)
                throw new InvalidOperationException("The identity service's discovery document could not be read: " + discovery.Error);
            TokenEndpoint = discovery.TokenEndpoint;
            UserInfoEndpoint = discovery.UserInfoEndpoint;
            return _httpClient;
        }

        protected async Task<AuthenticationResult> ValidateAsync(TokenResponse response)
        {
            if (response.IsError)
            {
                Options.LoggingAdapter?.LogWarning($"Token request failed: {response.Error}");
                return new AuthenticationResult(response, new ClaimsPrincipal());
            }

            var error = await _tokenResponseValidator.ValidateAsync(response).ConfigureAwait(false);
            if (error != null)
                return AuthenticationResult.Fail(error);

            var claims = new List<Claim>();
            if (!string.IsNullOrEmpty(response.IdentityToken))
                claims.AddRange((await _identityTokenValidator.ValidateAsync(response.IdentityToken).ConfigureAwait(false)).Claims);

            if (Options.LoadUserInfo && !string.IsNullOrEmpty(UserInfoEndpoint))
            {
                var userInfo = await RequestUserInfoAsync(response.AccessToken).ConfigureAwait(false);
                if (userInfo.IsError)
                    Options.LoggingAdapter?.LogWarning($"User info request failed: {userInfo.Error}");
                else
                    claims.AddRange(userInfo.Claims.Where(c => claims.All(known => known.Type != c.Type)));
            }

            return new AuthenticationResult(response, new ClaimsPrincipal(new ClaimsIdentity(claims, "Bearer")));
        }

        /// <summary>Reads the user-info endpoint with an access token.</summary>
        protected async Task<UserInfoResponse> RequestUserInfoAsync(string accessToken)
        {
            try
            {
                var request = new HttpRequestMessage(HttpMethod.Get, UserInfoEndpoint);
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                var response = await _httpClient.SendAsync(request).ConfigureAwait(false);
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return response.IsSuccessStatusCode
                    ? new UserInfoResponse(content)
                    : new UserInfoResponse(response.StatusCode, response.ReasonPhrase, content);
            }
            catch (Exception ex)
            {
                return new UserInfoResponse(ex);
            }
        }

        /// <summary>Claims travel in the token request as parameters named after their types.</summary>
        protected static IDictionary<string, string> ClaimsToDictionary(IEnumerable<Claim> claims)
        {
            var values = new Dictionary<string, string>();
            foreach (var claim in claims ?? Enumerable.Empty<Claim>())
                values[claim.Type] = claim.Value;
            return values;
        }
    }
}
