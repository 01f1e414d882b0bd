/*
 * Exchanges a customer's card, user name and PIN, e-mail and PIN, user principal name or one-time
 * code for tokens at the token endpoint, then validates the response. Each public method first
 * checks its flow against the options' flag set and throws before doing any other work if that
 * flow is off. All but the OTP method turn the secret into a provider key through the options' key
 * provider, so only that derived key, not the raw value, goes into the grant. Every request then
 * carries client credentials fetched for that call and merges the claims and extra values into its
 * extra parameters. It targets the endpoint for the given customer and ends in the base
 * validation.
 */
namespace Evritro.IdentityModel
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Security.Claims;
    using System.Threading;
    using System.Threading.Tasks;

    using global::IdentityModel.Client;
    using Evritro.IdentityModel.AuthenticationMethods;
    using Evritro.IdentityModel.Client;
    using Evritro.IdentityModel.Extensions;
    using Evritro.IdentityModel.Results;
    using Evritro.IdentityModel.Validation;

    /// <summary>
    /// TOptions is bound to CloudAuthenticationClientOptions so that the key provider and flow
    /// flags exist; the casts below read them through base.Options.
    /// </summary>
    public class CloudAuthenticationClient<TOptions> : AuthenticationClient<TOptions>, ICloudAuthenticationClient<TOptions>
        where TOptions : CloudAuthenticationClientOptions
    {
        public CloudAuthenticationClient(TOptions options, ITokenResponseValidator tokenResponseValidator, IIdentityTokenValidator identityTokenValidator) : base(options, tokenResponseValidator, identityTokenValidator)
        {
        }

        public CloudAuthenticationClient(TOptions options, ITokenResponseValidator tokenResponseValidator, IIdentityTokenValidator identityTokenValidator, HttpMessageHandler innerHttpMessageHandler) : base(options, tokenResponseValidator, identityTokenValidator, innerHttpMessageHandler)
        {
        }

        #region ICardAuthenticationClient

        public virtual async Task<AuthenticationResult> AuthenticateCardAsync(Guid customerId, string card, IEnumerable<Claim> claims = null, string scope = null, object extra = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The check runs before the key provider or any network call, so a disabled flow sends
            // nothing. With the default options every flow in this class passes.
            if (!((CloudAuthenticationClientOptions)base.Options).SupportedAuthenticationFlows.HasFlag(SupportedAuthenticationFlows.Card))
            {
                throw new NotSupportedException($"Authentication flow '{SupportedAuthenticationFlows.Card}' is not supported!");
            }

            // Retrieve provider key
            var providerKey = await ((CloudAuthenticationClientOptions)base.Options).KeyProvider.CardAsync(card);

            // A fresh request is built per call; the chain below sets credentials, the card grant
            // with the hashed key, and the customer's endpoint on it before sending.
            var tokenRequest = new global::IdentityModel.Client.TokenRequest();

            // Credentials are fetched on every call and not kept here, so a provider that changes
            // them is picked up on the next request.
            var authenticationClientCredentials = await base.Options.ClientCredentialsProvider.GetAuthenticationClientCredentialsAsync();
            // Claims become a dictionary that is merged with the properties of the extra object,
            // and the merged set travels as extra grant parameters. The cancellation token reaches
            // only the token request, not the key provider or credential calls.
            var response = await (await this.GetHttpClient()).RequestTokenAsync(tokenRequest
                .SetClientCredentials(authenticationClientCredentials)
                .RequestResourceOwnerCardLoginGrantAsync(providerKey, scope, extra: Helpers.Merge(ClaimsToDictionary(claims), Helpers.ObjectToDictionary(extra)))
                .SetTokenEndpoint(base.TokenEndpoint, customerId), cancellationToken);
            // Whatever the server returned, error responses included, goes to the base validation,
            // which produces the AuthenticationResult.
            return await base.ValidateAsync(response);
        }
        #endregion ICardAuthenticationClient

        #region IUsernameAndPinAuthenticationClient

        public virtual async Task<AuthenticationResult> AuthenticateUsernameAndPinAsync(Guid customerId, string userName, string pin, IEnumerable<Claim> claims = null, string scope = null, object extra = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (!((CloudAuthenticationClientOptions)base.Options).SupportedAuthenticationFlows.HasFlag(SupportedAuthenticationFlows.UsernameAndPin))
            {
                throw new NotSupportedException($"Authentication flow '{SupportedAuthenticationFlows.UsernameAndPin}' is not supported!");
            }

            // The key is derived from both values together, so the same user name with a different
            // PIN yields a different key.
            var providerKey = await ((CloudAuthenticationClientOptions)base.Options).KeyProvider.UsernameAndPinAsync(userName, pin);

            var tokenRequest = new global::IdentityModel.Client.TokenRequest();

            var authenticationClientCredentials = await base.Options.ClientCredentialsProvider.GetAuthenticationClientCredentialsAsync();
            var response = await (await this.GetHttpClient()).RequestTokenAsync(tokenRequest
                .SetClientCredentials(authenticationClientCredentials)
                .RequestResourceOwnerPinLoginGrantAsync(providerKey, scope, extra: Helpers.Merge(ClaimsToDictionary(claims), Helpers.ObjectToDictionary(extra)))
                .SetTokenEndpoint(base.TokenEndpoint, customerId), cancellationToken);

            return await base.ValidateAsync(response);
        }

        public virtual async Task<AuthenticationResult> AuthenticateEmailAndPinAsync(Guid customerId, string email, string pin, IEnumerable<Claim> claims = null, string scope = null, object extra = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // E-mail login is gated by the UsernameAndPin flag, since there is no separate flag;
            // turning off user name and PIN also turns this flow off.
            if (!((CloudAuthenticationClientOptions)base.Options).SupportedAuthenticationFlows.HasFlag(SupportedAuthenticationFlows.UsernameAndPin))
            {
                throw new NotSupportedException($"Authentication flow '{SupportedAuthenticationFlows.UsernameAndPin}' is not supported!");
            }

            // The default key provider lowercases the e-mail before hashing, so the case the user
            // typed does not change the key.
            var providerKey = await ((CloudAuthenticationClientOptions)base.Options).KeyProvider.EmailAndPinAsync(email, pin);

            var tokenRequest = new global::IdentityModel.Client.TokenRequest();

            var authenticationClientCredentials = await base.Options.ClientCredentialsProvider.GetAuthenticationClientCredentialsAsync();
            var response = await (await GetHttpClient()).RequestTokenAsync(tokenRequest
                .SetClientCredentials(authenticationClientCredentials)
                .RequestResourceOwnerEmailPinLoginGrantAsync(providerKey, scope, extra: Helpers.Merge(ClaimsToDictionary(claims), Helpers.ObjectToDictionary(extra)))
                .SetTokenEndpoint(base.TokenEndpoint, customerId), cancellationToken);

            return await base.ValidateAsync(response);
        }
        #endregion IUsernameAndPinAuthenticationClient


        #region IUserPrincipalNameAuthenticationClient

        public virtual async Task<AuthenticationResult> AuthenticateUserPrincipalNameAsync(Guid customerId, string userPrincipalName, IEnumerable<Claim> claims = null, string scope = null, object extra = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (!((CloudAuthenticationClientOptions)base.Options).SupportedAuthenticationFlows.HasFlag(SupportedAuthenticationFlows.UserPrincipalName))
            {
                throw new NotSupportedException($"Authentication flow '{SupportedAuthenticationFlows.UserPrincipalName}' is not supported!");
            }

            // The default provider reduces the name to its first domain label plus the user name
            // before hashing, so different suffixes of one domain map to the same key.
            var providerKey = await ((CloudAuthenticationClientOptions)base.Options).KeyProvider.UserPrincipalNameAsync(userPrincipalName);

            var tokenRequest = new global::IdentityModel.Client.TokenRequest();

            var authenticationClientCredentials = await base.Options.ClientCredentialsProvider.GetAuthenticationClientCredentialsAsync();
            // Unlike the other grants, this one takes a fixed string argument alongside the key.
            var response = await (await GetHttpClient()).RequestTokenAsync(tokenRequest
                .SetClientCredentials(authenticationClientCredentials)
                .RequestResourceOwnerLoginGrantAsync(providerKey, "managed-print-solutions", scope, extra: Helpers.Merge(ClaimsToDictionary(claims), Helpers.ObjectToDictionary(extra)))
                .SetTokenEndpoint(base.TokenEndpoint, customerId), cancellationToken);

            return await base.ValidateAsync(response);
        }
        #endregion IUserPrincipalNameAuthenticationClient


        #region IOtpAuthorizationCodeAuthenticationClient

        public virtual async Task<AuthenticationResult> AuthenticateOtpAuthorizationCodeAsync(Guid customerId, string code, IEnumerable<Claim> claims = null, string scope = null, object extra = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (!((CloudAuthenticationClientOptions)base.Options).SupportedAuthenticationFlows.HasFlag(SupportedAuthenticationFlows.OtpAuthorizationCode))
            {
                throw new NotSupportedException($"Authentication flow '{SupportedAuthenticationFlows.OtpAuthorizationCode}' is not supported!");
            }

            // There is no key provider step here: the one-time code is sent in the grant as given.
            var tokenRequest = new global::IdentityModel.Client.TokenRequest();

            var authenticationClientCredentials = await base.Options.ClientCredentialsProvider.GetAuthenticationClientCredentialsAsync();
            var response = await (await GetHttpClient()).RequestTokenAsync(tokenRequest
                .SetClientCredentials(authenticationClientCredentials)
                .RequestOtpAuthorizationCodeAsync(code, scope, extra: Helpers.Merge(ClaimsToDictionary(claims), Helpers.ObjectToDictionary(extra)))
                .SetTokenEndpoint(base.TokenEndpoint, customerId), cancellationToken);

            return await base.ValidateAsync(response);
        }
        #endregion IOtpAuthorizationCodeAuthenticationClient
    }
}
