using System;
using System.Collections.Generic;
using IdentityModel.Client;
using System.Net.Http;
using System.Net.Http.Headers;
using Evritro.IdentityModel.Models;
using Evritro.Net.Http;

namespace Evritro.IdentityModel.Client
{
    /// <summary>
    /// Class TokenRequestExtensions.
    /// </summary>
    public static class TokenRequestExtensions
    {
        /// <summary>
        /// Sets the token endpoint.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="uri">The URI.</param>
        /// <param name="customerId">The customer identifier.</param>
        /// <returns>IdentityModel.Client.TokenRequest.</returns>
        /// <exception cref="System.ArgumentNullException">customerId</exception>
        public static TokenRequest SetTokenEndpoint(
            this TokenRequest request,
            string uri,
            Guid? customerId = null)
        {
            // The parameter is optional in the signature but required in practice: both null and
            // Guid.Empty throw.
            if (customerId == null || customerId == Guid.Empty) throw new ArgumentNullException(nameof(customerId), "Customer Id must not be null or empty");

            // {+uri} is a reserved expansion, so the slashes and colon in uri stay unescaped, and
            // {?customer_id} appends a query pair. Template variable names cannot contain hyphens,
            // so the key is renamed afterwards. For example, ".../token" becomes
            // ".../token?customer-id=<guid>".
            request.Address = UriTemplate.Resolve(
                    "{+uri}{?customer_id}",
                    new Dictionary<string, object>
                    {
                        { "uri", uri },
                        { "customer_id", customerId }
                    }).Replace("customer_id=", "customer-id=");

            return request;
        }

        /// <summary>
        /// Requests the resource owner login grant asynchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="providerKey">The provider key.</param>
        /// <param name="provider">The provider.</param>
        /// <param name="scope">The scope.</param>
        /// <param name="extra">The extra.</param>
        /// <returns>IdentityModel.Client.TokenRequest.</returns>
        public static TokenRequest RequestResourceOwnerLoginGrantAsync(
            this TokenRequest request,
            string providerKey,
            string provider = "managed-print-solutions",
            string scope = null,
            object extra = null)
        {
            // Every external-login grant shares this grant type. The provider value selects card,
            // PIN, e-mail PIN or the plain provider.
            request.GrantType = "urn:mps:oauth:grant-type:external-login-authentication";

            // Existing Parameters are merged first, then the login fields, then extra. The merged
            // result replaces request.Parameters.
            request.Parameters =
                Helpers
                .Merge(
                    Helpers.Merge(
                        request.Parameters,
                        new Dictionary<string, string>
                        {
                            {"urn:mps:oauth:external-login-authentication:provider", provider},
                            {"urn:mps:oauth:external-login-authentication:provider-id", providerKey},
                            {"scope", scope}
                        }),
                    Helpers.ObjectToDictionary(extra));

            return request;
        }

        /// <summary>
        /// Requests the resource owner card login grant asynchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="providerKey">The provider key.</param>
        /// <param name="scope">The scope.</param>
        /// <param name="extra">The extra.</param>
        /// <returns>IdentityModel.Client.TokenRequest.</returns>
        public static TokenRequest RequestResourceOwnerCardLoginGrantAsync(
            this TokenRequest request, 
            string providerKey, 
            string scope = null, 
            object extra = null)
        {
            // Each variant only appends its suffix to the default provider name, e.g.
            // "managed-print-solutions:card".
            return request.RequestResourceOwnerLoginGrantAsync(providerKey, "managed-print-solutions:card",scope, extra);
        }

        /// <summary>
        /// Requests the resource owner pin login grant asynchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="providerKey">The provider key.</param>
        /// <param name="scope">The scope.</param>
        /// <param name="extra">The extra.</param>
        /// <returns>IdentityModel.Client.TokenRequest.</returns>
        public static TokenRequest RequestResourceOwnerPinLoginGrantAsync(
            this TokenRequest request,
            string providerKey, 
            string scope = null, 
            object extra = null)
        {
            return request.RequestResourceOwnerLoginGrantAsync(providerKey, "managed-print-solutions:pin", scope, extra);
        }

        /// <summary>
        /// Requests the resource owner email pin login grant asynchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="providerKey">The provider key.</param>
        /// <param name="scope">The scope.</param>
        /// <param name="extra">The extra.</param>
        /// <returns>IdentityModel.Client.TokenRequest.</returns>
        public static TokenRequest RequestResourceOwnerEmailPinLoginGrantAsync(
            this TokenRequest request,
            string providerKey, 
            string scope = null, 
            object extra = null)
        {
            return request.RequestResourceOwnerLoginGrantAsync(providerKey, "managed-print-solutions:email-pin", scope, extra);
        }

        /// <summary>
        /// Requests the resource owner digest asynchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="digestChallengeResponse">The digest challenge response.</param>
        /// <param name="extra">The extra.</param>
        /// <returns>IdentityModel.Client.TokenRequest.</returns>
        public static TokenRequest RequestResourceOwnerDigestAsync(
            this TokenRequest request,
            Dictionary<string,string> digestChallengeResponse, 
            object extra = null)
        {
            // The challenge-response fields are sent as given and no scope is added. They and
            // extra are merged together before being layered onto the existing Parameters.
            request.GrantType = "digest";

            request.Parameters =
                Helpers
                    .Merge(request.Parameters,
                        Helpers.Merge(
                            digestChallengeResponse,
                            Helpers.ObjectToDictionary(extra))
                        );

            return request;
        }

        /// <summary>
        /// Requests the otp authorize asynchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="subjectId">The subject identifier.</param>
        /// <param name="scope">The scope.</param>
        /// <param name="extra">The extra.</param>
        /// <returns>IdentityModel.Client.TokenRequest.</returns>
        /// <exception cref="System.ArgumentNullException">subjectId</exception>
        public static TokenRequest RequestOtpAuthorizeAsync(
            this TokenRequest request, 
            string subjectId, 
            string scope = null, 
            object extra = null)
        {
            // A whitespace-only subject id is rejected as well, with ArgumentNullException rather
            // than ArgumentException.
            if (String.IsNullOrWhiteSpace(subjectId)) throw new ArgumentNullException(nameof(subjectId));

            request.GrantType = "urn:mps:oauth:grant-type:otp:authorize";

            request.Parameters =
                Helpers
                    .Merge(
                        Helpers.Merge(
                            request.Parameters,
                            new Dictionary<string, string>
                            {
                                { "sub", subjectId },
                                { "scope", scope }
                            }),
                        Helpers.ObjectToDictionary(extra));

            return request;
        }

        /// <summary>
        /// Requests the otp authorization code asynchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="code">The code.</param>
        /// <param name="scope">The scope.</param>
        /// <param name="extra">The extra.</param>
        /// <returns>IdentityModel.Client.TokenRequest.</returns>
        /// <exception cref="System.ArgumentNullException">code</exception>
        public static TokenRequest RequestOtpAuthorizationCodeAsync(
            this TokenRequest request, 
            string code, 
            string scope = null, 
            object extra = null)
        {
            // A whitespace-only code is rejected as well, with ArgumentNullException.
            if (String.IsNullOrWhiteSpace(code)) throw new ArgumentNullException(nameof(code));

            request.GrantType = "urn:mps:oauth:grant-type:otp:authorization_code";

            request.Parameters =
                Helpers
                    .Merge(
                        Helpers.Merge(
                            request.Parameters,
                            new Dictionary<string, string>
                            {
                                { "code", code },
                                { "scope", scope }
                            }),
                        Helpers.ObjectToDictionary(extra));

            return request;
        }

        /// <summary>
        /// Requests the secure asset token asynchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="assetId">The asset identifier.</param>
        /// <param name="customerId">The customer identifier.</param>
        /// <param name="scope">The scope.</param>
        /// <param name="extra">The extra.</param>
        /// <returns>IdentityModel.Client.TokenRequest.</returns>
        /// <exception cref="System.ArgumentNullException">assetId</exception>
        /// <exception cref="System.ArgumentNullException">customerId</exception>
        public static TokenRequest RequestSecureAssetTokenAsync(
            this TokenRequest request,
            string assetId,
            string customerId,
            string scope = null,
            object extra = null)
        {
            // Both ids are required. Whitespace-only values throw ArgumentNullException, just as
            // null does.
            if (String.IsNullOrWhiteSpace(assetId)) throw new ArgumentNullException(nameof(assetId));
            if (String.IsNullOrWhiteSpace(customerId)) throw new ArgumentNullException(nameof(customerId));

            request.GrantType = "urn:mps:oauth:grant-type:secure-asset-token";

            request.Parameters =
                Helpers
                    .Merge(
                        Helpers.Merge(
                            request.Parameters,
                            new Dictionary<string, string>
                            {
                                { "urn:mps:claim:secure-asset-id", assetId },
                                { "urn:mps:claim:customer-id", customerId },
                                { "scope", scope }
                            }),
                        Helpers.ObjectToDictionary(extra));

            return request;
        }

        /// <summary>
        /// Requests the resource owner password asynchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <param name="scope">The scope.</param>
        /// <param name="extra">The extra.</param>
        /// <returns>IdentityModel.Client.TokenRequest.</returns>
        public static TokenRequest RequestResourceOwnerPasswordAsync(
            this TokenRequest request, 
            string userName, 
            string password, 
            string scope = null, 
            object extra = null)
        {
            request.GrantType = "scope";

            request.Parameters =
                Helpers
                    .Merge(
                        Helpers.Merge(
                            request.Parameters,
                            new Dictionary<string, string>
                                {
                                    {"grant_type", "password"},
                                    {"username", userName},
                                    {"password", password},
                                    {"scope", scope}
                                }),
                        Helpers.ObjectToDictionary(extra));

            return request;
        }
    }
}
