using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using global::IdentityModel.Client;
using Evritro.IdentityModel.Client;
using Evritro.IdentityModel.Results;
using Evritro.IdentityModel.Validation;

namespace Evritro.IdentityModel
{
    /// <summary>Customer settings the printer sign-in depends on.</summary>
    public interface IMfpAuthenticationClientSettings
    {
        Task<bool> GetIsEmailAuthenticationEnabled(Guid customerId);
    }

    /// <summary>The options of the printer sign-in client.</summary>
    public class MfpAuthenticationClientOptions : CloudAuthenticationClientOptions
    {
        public MfpAuthenticationClientOptions(bool ldapAuthentication)
        {
            LdapAuthentication = ldapAuthentication;
            SupportedAuthenticationFlows |= SupportedAuthenticationFlows.UsernameAndPassword;
        }

        /// <summary>User names are directory (LDAP) accounts of the site's domain.</summary>
        public bool LdapAuthentication { get; set; }

        /// <summary>The site's DNS domain, put before a bare user name when LdapAuthentication is on.</summary>
        public string CurrentDomain { get; set; }
    }

    /// <summary>
    /// The printer's keys for the cloud identity service: hashed as the cloud stores them, or the
    /// plain values for a site whose identity service checks them itself.
    /// </summary>
    public class MfpAuthenticationKeyProvider : CloudAuthenticationKeyProvider
    {
        private readonly bool _hashKeys;

        public MfpAuthenticationKeyProvider(bool hashKeys)
        {
            _hashKeys = hashKeys;
        }

        public override Task<string> CardAsync(string card) =>
            _hashKeys ? base.CardAsync(card) : Task.FromResult(card);

        public override Task<string> UsernameAndPinAsync(string username, string pin) =>
            _hashKeys ? base.UsernameAndPinAsync(username, pin) : Task.FromResult(username + ":" + pin);
    }

    /// <summary>Signs printer users in at the identity service: card, PIN, user name and password.</summary>
    public interface IMfpAuthenticationClient : ICloudAuthenticationClient<MfpAuthenticationClientOptions>
    {
        Task<AuthenticationResult> AuthenticateCardAsync(Guid customerId, string card, IEnumerable<Claim> claims = null,
            string scopes = null, object additionalBodyParameters = null);

        Task<AuthenticationResult> AuthenticatePinCodeAsync(Guid customerId, string pinCode, IEnumerable<Claim> claims = null,
            string scopes = null, object additionalBodyParameters = null);

        Task<AuthenticationResult> AuthenticateWithIdentityAndSecretAsync(Guid customerId, string identity, string secret,
            IEnumerable<Claim> claims = null, string scopes = null, object additionalBodyParameters = null);

        /// <summary>The marker of the place a request was forwarded from, e.g. a printer's asset id.</summary>
        string ForwardedFor(string location, string type);

        Task<UserInfoResult> LoadUserInfo(string accessToken);
    }

    public class MfpAuthenticationClient : CloudAuthenticationClient<MfpAuthenticationClientOptions>, IMfpAuthenticationClient
    {
        private readonly IMfpAuthenticationClientSettings _settings;
        private readonly IEmailAddressValidator _emailAddressValidator;
        private readonly MfpUserInfoClient _userInfoClient;

        public MfpAuthenticationClient(MfpAuthenticationClientOptions options, ITokenResponseValidator tokenResponseValidator,
            IIdentityTokenValidator identityTokenValidator, IMfpAuthenticationClientSettings settings,
            IEmailAddressValidator emailAddressValidator, MfpUserInfoClient userInfoClient)
            : base(options, tokenResponseValidator, identityTokenValidator)
        {
            _settings = settings;
            _emailAddressValidator = emailAddressValidator;
            _userInfoClient = userInfoClient;
        }

        public Task<AuthenticationResult> AuthenticateCardAsync(Guid customerId, string card, IEnumerable<Claim> claims = null,
            string scopes = null, object additionalBodyParameters = null) =>
            AuthenticateCardAsync(customerId, card, claims, scopes, additionalBodyParameters, CancellationToken.None);

        /// <summary>A PIN alone is the user-and-PIN flow with an empty user name.</summary>
        public Task<AuthenticationResult> AuthenticatePinCodeAsync(Guid customerId, string pinCode, IEnumerable<Claim> claims = null,
            string scopes = null, object additionalBodyParameters = null) =>
            AuthenticateUsernameAndPinAsync(customerId, string.Empty, pinCode, claims, scopes, additionalBodyParameters, CancellationToken.None);

        /// <summary>
        /// An e-mail address with a PIN when the customer signs in by e-mail; otherwise user name
        /// and password (the resource-owner password grant).
        /// </summary>
        public async Task<AuthenticationResult> AuthenticateWithIdentityAndSecretAsync(Guid customerId, string identity,
            string secret, IEnumerable<Claim> claims = null, string scopes = null, object additionalBodyParameters = null)
        {
            if (_emailAddressValidator.IsValid(identity) && await _settings.GetIsEmailAuthenticationEnabled(customerId).ConfigureAwait(false))
                return await AuthenticateEmailAndPinAsync(customerId, identity, secret, claims, scopes, additionalBodyParameters).ConfigureAwait(false);

            var userName = identity;
            if (Options.LdapAuthentication && !string.IsNullOrEmpty(Options.CurrentDomain) &&
                identity.IndexOf('\\') < 0 && identity.IndexOf('@') < 0)
                userName = Options.CurrentDomain + "\\" + identity;

            var credentials = await Options.ClientCredentialsProvider.GetAuthenticationClientCredentialsAsync().ConfigureAwait(false);
            var response = await (await GetHttpClient().ConfigureAwait(false)).RequestTokenAsync(new TokenRequest()
                .SetClientCredentials(credentials)
                .RequestResourceOwnerPasswordAsync(userName, secret, scopes,
                    Helpers.Merge(ClaimsToDictionary(claims), Helpers.ObjectToDictionary(additionalBodyParameters)))
                .SetTokenEndpoint(TokenEndpoint, customerId)).ConfigureAwait(false);
            return await ValidateAsync(response).ConfigureAwait(false);
        }

        public string ForwardedFor(string location, string type) => $"{type}:{location}";

        public Task<UserInfoResult> LoadUserInfo(string accessToken) => _userInfoClient.LoadAsync(accessToken);
    }

    /// <summary>Reads the identity service's user-info endpoint for an access token.</summary>
    public class MfpUserInfoClient : AuthenticationClient<MfpAuthenticationClientOptions>
    {
        public MfpUserInfoClient(MfpAuthenticationClientOptions options, ITokenResponseValidator tokenResponseValidator,
            IIdentityTokenValidator identityTokenValidator) : base(options, tokenResponseValidator, identityTokenValidator)
        {
        }

        public async Task<UserInfoResult> LoadAsync(string accessToken)
        {
            await GetHttpClient().ConfigureAwait(false);
            return new UserInfoResult(await RequestUserInfoAsync(accessToken).ConfigureAwait(false));
        }
    }
}
