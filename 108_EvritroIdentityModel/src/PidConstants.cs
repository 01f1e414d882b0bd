using System;
using Evritro.IdentityModel;

namespace Evritro.IdentityModel
{
    /// <summary>
    /// Principal Identifier constants.
    /// </summary>
    public static class PidConstants
    {
        /// <summary>
        /// Version 5 identity service guid.
        /// </summary>
        public static readonly Guid IdentityServiceNamespace = new Guid("21acd879-7dfe-48a7-838e-7fd3ec701013");

        /// <summary>
        /// OpenID Connect constants for authentication methods.
        /// </summary>
        public static class AuthenticationMethods
        {
            /// <summary>
            /// Passwordless email.
            /// </summary>
            public const string PasswordlessEmail = "passwordlessEmail";
        }

        /// <summary>
        /// OpenID Connect constants for claim types.
        /// </summary>
        public static class ClaimTypes
        {
            /// <summary>
            /// Shared prefix of the namespaced claim types below; every one of them except
            /// HomeDirectory starts with it.
            /// </summary>
            public const string ClaimKey = "urn:mps:claim:";

            /// <summary>
            /// A <see cref="CustomerId"/> contains the customer identifer this claim is mapped to.
            /// </summary>
            public const string CustomerId = "urn:mps:claim:customer-id";

            /// <summary>
            /// A <see cref="NetworkId"/> contains the network identifier that this user resides.
            /// </summary>
            public const string NetworkId = "urn:mps:claim:network-id";

            /// <summary>
            /// A <see cref="ReportingUserId"/> contains the reporting userid the user is assigned under.
            /// </summary>
            public const string ReportingUserId = "urn:mps:claim:reporting-user-id";

            /// <summary>
            /// A <see cref="ReportingUserDomain"/> contains the reporting user domain the user is assigned under.
            /// </summary>
            public const string ReportingUserDomain = "urn:mps:claim:reporting-user-domain";

            /// <summary>
            /// A <see cref="UserReferenceId"/> contains the user reference this claim is mapped to.
            /// </summary>
            public const string UserReferenceId = "urn:mps:claim:user-reference-id";

            /// <summary>
            /// A <see cref="UserSecureAssetId"/> contains the user  secure asset id this claim is mapped to.
            /// </summary>
            public const string UserSecureAssetId = "urn:mps:claim:user-secure-asset-id";

            /// <summary>
            /// A <see cref="UserEmail"/> contains the user email  this claim is mapped to.
            /// </summary>
            public const string UserEmail = "urn:mps:claim:user-email";

            /// <summary>
            /// A <see cref="PreferredUsernameClaim"/> contains the user preferred UID this claim is mapped to.
            /// </summary>
            public const string PreferredUsernameClaim = "urn:mps:claim:preferred_username";

            /// <summary>
            /// A <see cref="UserType"/> contains the user type that claim is mapped to.
            /// </summary>
            public const string UserType = "urn:mps:claim:user-type";

            /// <summary>
            /// A <see cref="SecureAssetId"/> contains the secure asset identifier this claim is mapped to.
            /// </summary>
            public const string SecureAssetId = "urn:mps:claim:secure-asset-id";

            /// <summary>
            /// A <see cref="SubjectCardHash"/> contains the hashed value of an association card.
            /// </summary>
            [Obsolete("Convert use to SubjectCard")]
            public const string SubjectCardHash = "urn:mps:claim:subject:hash:card";

            /// <summary>
            /// A <see cref="SubjectPinHash"/> contains the hashed value of a Personal Identification Number (PIN).
            /// </summary>
            [Obsolete("Convert use to SubjectPin")]
            public const string SubjectPinHash = "urn:mps:claim:subject:hash:pin";

            /// <summary>
            /// A <see cref="SubjectCard"/> contains the unhashed value of an association card.
            /// </summary>
            public const string SubjectCard = "urn:mps:claim:subject:card";

            /// <summary>
            /// A <see cref="SubjectPin"/> contains the unhashed value of a Personal Identification Number (PIN).
            /// </summary>
            public const string SubjectPin = "urn:mps:claim:subject:pin";

            /// <summary>
            /// A <see cref="HomeDirectory"/> contains a secure asset identifier for the administrating users home directory.
            /// </summary>
            public const string HomeDirectory = "home_directory";
        }

        /// <summary>
        /// OpenID Connect client metdata constants.
        /// </summary>
        public static class ClientMetadata
        {
            /// <summary>
            /// Gets the value of the <b>scopes</b> client metadata property.
            /// </summary>
            public const string Scope = "scope";

            /// <summary>
            /// Gets the value of the <b>identity_providers</b> client metadata property.
            /// </summary>
            public const string IdentityProviderRestrictions = "identity_providers";

            /// <summary>
            /// Gets the value of the <b>client_claims</b> client metadata property.
            /// </summary>
            public const string ClientClaims = "client_claims";

            /// <summary>
            /// Gets the value of the <b>access_token</b> client metadata property.
            /// </summary>
            public const string AccessToken = "access_token";

            /// <summary>
            /// Gets the value of the <b>refresh_token</b> client metadata property.
            /// </summary>
            public const string RefreshToken = "refresh_token";

            /// <summary>
            /// Gets the value of the <b>authorization_code</b> client metdata property.
            /// </summary>
            public const string AuthorizationCode = "authorization_code";

            /// <summary>
            /// OpenID Connect access token metadata constants.
            /// </summary>
            public static class AccessTokenMetadata
            {
                /// <summary>
                /// Gets the value of the <b>type</b> client metadata property.
                /// </summary>
                public const string Type = "type";

                /// <summary>
                /// Gets the value of the <b>lifetime</b> client metadata property.
                /// </summary>
                public const string Lifetime = "lifetime";
            }

            /// <summary>
            /// OpenID Connect authorization code metadata constants.
            /// </summary>
            public static class AuthorizationCodeMetadata
            {
                /// <summary>
                /// Gets the value of the <b>lifetime</b> client metadata property.
                /// </summary>
                public const string Lifetime = "lifetime";
            }

            /// <summary>
            /// OpenID Connect client claims metadata constants.
            /// </summary>
            public static class ClientClaimsMetadata
            {
                /// <summary>
                /// Gets the value of the <b>include_claims</b> client metadata property.
                /// </summary>
                public const string IncludeClaims = "include_claims";

                /// <summary>
                /// Gets the value of the <b>claims</b> client metadata property.
                /// </summary>
                public const string Claims = "claims";

                /// <summary>
                /// OpenID Connect client metadata claim constants.
                /// </summary>
                public static class ClaimMetadata
                {
                    /// <summary>
                    /// Gets the value of the <b>type</b> client metadata property.
                    /// </summary>
                    public const string Type = "type";

                    /// <summary>
                    /// Gets the value of the <b>value</b> client metadata property.
                    /// </summary>
                    public const string Value = "value";
                }
            }

            /// <summary>
            /// OpenID Connect refresh token metadata constants.
            /// </summary>
            public static class RefreshTokenMetadata
            {
                /// <summary>
                /// Gets the value of the <b>usage</b> client metadata property.
                /// </summary>
                public const string Usage = "usage";

                /// <summary>
                /// Gets the value of the <b>expiration</b> client metadata property.
                /// </summary>
                public const string Expiration = "expiration";

                /// <summary>
                /// Gets the value of the <b>absolute_lifetime</b> client metadata property.
                /// </summary>
                public const string AbsoluteLifetime = "absolute_lifetime";

                /// <summary>
                /// Gets the value of the <b>sliding_lifetime</b> client metadata property.
                /// </summary>
                public const string SlidingLifetime = "sliding_lifetime";
            }
        }

        /// <summary>
        /// OpenID Connect client registration error constants.
        /// </summary>
        public static class ClientRegistrationErrors
        {
            /// <summary>
            /// The <see cref="InsufficentScope"/> error that is returned by the authorization server
            /// when the scope requested is unavailable.
            /// </summary>
            public const string InsufficentScope = "insufficient_scope";

            /// <summary>
            /// The <see cref="InvalidRequest"/> error that is returned by the authorization server if the client registration is invalid.
            /// </summary>
            public const string InvalidRequest = "invalid_request";

            /// <summary>
            /// The <see cref="InvalidScope"/> error that is returned by the authorzation if the scope requested
            /// for the client is invalid.
            /// </summary>
            public const string InvalidScope = "invalid_scope";

            /// <summary>
            /// The <see cref="InvalidGrant"/> error that is returned by the authorization server if the grant types requested by the client is invalid.
            /// </summary>
            public const string InvalidGrant = "invalid_grant";

            /// <summary>
            /// The <see cref="UnsupportedResponseType"/> error.
            /// </summary>
            public const string UnsupportedResponseType = "unsupported_response_type";
        }

        /// <summary>
        /// Values for forwarded-for type markers.
        /// </summary>
        public static class ForwardedForTypes
        {
            /// <summary>
            /// Marks a request as forwarded by a printer.
            /// </summary>
            public const string Mfp = "mfp";
        }

        /// <summary>
        /// OpenID Connect constants for grant types.
        /// </summary>
        public static class GrantTypes
        {
            /// <summary>
            /// A <see cref="SecureLogin"/> Grant is used when a user is attempting to
            /// authenticate utilizing and external login authorization provider. This
            /// type of grant is valid using to request an access token and requesting an
            /// access token with the <see cref="OtpAuthorizationCode"/> grant.
            /// </summary>
            [Obsolete("Convert usage to ExternalLogin")]
            public const string SecureLogin = "urn:mps:oauth:grant-type:hash-login-authentication";

            /// <summary>
            /// A <see cref="ExternalLogin"/> Grant is used when a user is attempting to
            /// authenticate utilizing and external login authorization provider. This
            /// type of grant is valid using to request an access token and requesting an
            /// access token with the <see cref="OtpAuthorizationCode"/> grant.
            /// </summary>
            public const string ExternalLogin = "urn:mps:oauth:grant-type:external-login-authentication";

            /// <summary>
            /// A <see cref="PasswordlessEmail"/> Grant is used when a user is attempting to
            /// authenticate passwordlessly via email. This
            /// type of grant is valid using to request an access token and requesting an
            /// access token with the <see cref="OtpAuthorizationCode"/> grant.
            /// </summary>
            public const string PasswordlessEmail = "urn:mps:oauth:grant-type:passwordless-email-authentication";

            /// <summary>
            /// A <see cref="Digest"/> Grant is used when attempting to
            /// authenticate to the MFP Admin Portal (directly or via deeplink) or special
            /// purpose tokens like Guest Reset token generation (causing Guest Invite for a User)
            /// </summary>
            public const string Digest = "digest";

            /// <summary>
            /// A <see cref="OtpAuthorize"/> Grant is used when a client is attempting to
            /// authorize a otp token.
            /// </summary>
            public const string OtpAuthorize = "urn:mps:oauth:grant-type:otp:authorize";

            /// <summary>
            /// A <see cref="OtpAuthorizationCode"/> Grant is used when a client is attempting to
            /// redeem a authorization code for an otp token.
            /// </summary>
            public const string OtpAuthorizationCode = "urn:mps:oauth:grant-type:otp:authorization_code";

            /// <summary>
            /// A <see cref="GuestInvite"/> Grant is used when when a guest user requires information about the invite
            /// that has been sent to them.  It returns the invite and users authenticated username.
            /// </summary>
            public const string GuestInvite = "urn:mps:oauth:grant-type:guest:invite";

            /// <summary>
            /// A <see cref="GuestInviteCode"/> Grant is used when when a guest user requires information about the invite
            /// that has been sent to them.  It returns the invite and users authenticated username.
            /// </summary>
            public const string GuestInviteCode = "urn:mps:oauth:grant-type:guest:invite_code";

            /// <summary>
            /// A <see cref="SecureAssetToken"/> Grant is used when a client is attempting to
            /// request a secure asset token.
            /// </summary>
            public const string SecureAssetToken = "urn:mps:oauth:grant-type:secure-asset-token";
        }

        /// <summary>
        /// OpenID Connect login provider constants.
        /// </summary>
        public static class LoginProviders
        {
            /// <summary>
            /// A <see cref="Mps"/> identifies the default managed print solutions authentication
            /// provider.
            /// </summary>
            public const string Mps = "managed-print-solutions";

            /// <summary>
            /// A <see cref="MpsCard"/> identifies the card authentication provider.
            /// </summary>
            public const string MpsCard = "managed-print-solutions:card";

            /// <summary>
            /// A <see cref="MpsPin"/> identifies the PIN authentication provider.
            /// </summary>
            public const string MpsPin = "managed-print-solutions:pin";

            /// <summary>
            /// A <see cref="MpsHash"/> identifies the hash authentication provider.
            /// </summary>
            public const string MpsHash = "managed-print-solutions:hash";

            /// <summary>
            /// A <see cref="MpsEmailPin"/> identifies the authentication provider that
            /// validates users via their email address and associated email pin. This provider is used for self
            /// reset scenarios where a user no longer knows their PIN and needs to specify an email
            /// where the email provided contains a PIN that will enable them to gain access to the
            /// application.
            /// </summary>
            public const string MpsEmailPin = "managed-print-solutions:email-pin";

            /// <summary>
            /// Gets the value of the digest login provider.
            /// </summary>
            public const string MpsDigest = "managed-print-solutions:digest";
        }

        /// <summary>
        /// Error codes returned for one-time-password requests; several match the OAuth error
        /// strings used elsewhere.
        /// </summary>
        public static class OtpErrors
        {
            /// <summary>
            /// Token is unknown or malformed.
            /// </summary>
            public const string InvalidToken = "invalid_token";
            /// <summary>
            /// Token was already claimed and cannot be redeemed again.
            /// </summary>
            public const string Claimed = "token_claimed";
            /// <summary>
            /// Token is past its lifetime.
            /// </summary>
            public const string ExpiredToken = "token_expired";
            /// <summary>
            /// Client is invalid or not the one tied to the token.
            /// </summary>
            public const string InvalidClient = "invalid_client";
            /// <summary>
            /// Request parameters are missing or invalid.
            /// </summary>
            public const string InvalidRequest = "invalid_request";
        }

        /// <summary>
        /// OpenID Connect constants for otp provider types.
        /// </summary>
        public static class OtpProviderTypes
        {
            /// <summary>
            /// The <see cref="CardRegistration"/> validator is responsible for the digit validator
            /// type.
            /// </summary>
            public const string CardRegistration = "card-registration";
        }

        /// <summary>
        /// OpenID Connect constants for OTP token claim errors.
        /// </summary>
        public static class OtpTokenClaimErrors
        {
            /// <summary>
            /// The <see cref="InvalidRequest"/> error is returned by the OTP token claim endpoint
            /// when the information supplied for the request is invalid.
            /// </summary>
            public const string InvalidRequest = "invalid_request";

            /// <summary>
            /// The <see cref="InvalidClient"/> error is returned by the OTP token claim endpoint
            /// when claiming an OTP token from a client it is incorrectly assigned to or the client assigned
            /// to the OTP token is invalid.
            /// </summary>
            public const string InvalidClient = "invalid_client";

            /// <summary>
            /// The <see cref="MissingToken"/> error is returned by the OTP token claim endpoint
            /// when the otp_token is missing.
            /// </summary>
            public const string MissingToken = "missing_token";
        }

        /// <summary>
        /// OpenID Connect constants for OTP token errors.
        /// </summary>
        public static class OtpTokenErrors
        {
            /// <summary>
            /// The <see cref="InvalidRequest"/> error is returned by the otp token endpoint
            /// when the information supplied for the request is invalid.
            /// </summary>
            public const string InvalidRequest = "invalid_request";

            /// <summary>
            /// The <see cref="InvalidClient"/> error is returned by the otp token endpoint
            /// when requesting an OTP token from either an invalid client or client assigned to the
            /// request.
            /// </summary>
            public const string InvalidClient = "invalid_client";

            /// <summary>
            /// The <see cref="InvalidProvider"/> error is returned by the otp token endpoint
            /// when requesting an OTP token utilizing an invalid or unsupported otp provider in the
            /// request.
            /// </summary>
            public const string InvalidProvider = "invalid_provider";

            /// <summary>
            /// The <see cref="UnsupportedProviderType"/> error is returned by the otp token endpoint
            /// when requesting an OTP token utilizing an provider that doesn't have a provider type that is
            /// supported.
            /// </summary>
            public const string UnsupportedProviderType = "unsupported_provider_type";
        }

        /// <summary>
        /// OpenID Connect constants for otp token endpoint responses.
        /// </summary>
        public static class OtpTokenResponse
        {
            /// <summary>
            /// Identifies the otp token returned in the response to requesting an <b>OTP</b> token.
            /// </summary>
            public const string OtpToken = "otp_token";

            /// <summary>
            /// Identifies the expires in value returned in the response to requesting an <b>OTP</b> token.
            /// </summary>
            public const string ExpiresIn = "expires_in";

            /// <summary>
            /// Identities the token type returned in the response to requesting an <b>OTP</b> token.
            /// </summary>
            public const string TokenType = "token_type";

            /// <summary>
            /// Identifies the error value returned in the response to requesting an <b>OTP</b> token.
            /// </summary>
            public const string Error = "error";

            /// <summary>
            /// Identifies the error description value returned in the response to requesting an <b>OTP</b> token.
            /// </summary>
            public const string ErrorDescription = "error_description";

            /// <summary>
            /// Identifies the token type value for the response to requesting an <b>OTP</b> token.
            /// </summary>
            public const string OtpTokenType = "OTP";
        }

        /// <summary>
        /// OpenId Connect constants for request keys.
        /// </summary>
        public static class RequestKeys
        {
            /// <summary>
            /// A <see cref="SecureLoginIdentityProvider"/> request parameter key denotes the identity
            /// provider that should be utilized to authenticate a request. This is utilizing with the
            /// <see cref="GrantTypes.SecureLogin"/> and <see cref="GrantTypes.OtpAuthorizationCode"/>
            /// grant.
            /// </summary>
            [Obsolete("Convert usage to ExternalLoginIdentityProvider")]
            public const string SecureLoginIdentityProvider = "urn:mps:oauth:hash-login-authentication:provider";

            /// <summary>
            /// A <see cref="SecureLoginIdentityProviderKey"/> request parameter key denotes a base64 encoded hash
            /// value that should be processed utilizing the <see cref="SecureLoginIdentityProvider"/> for the matched
            /// provider type. This is utilzing with the <see cref="GrantTypes.SecureLogin"/> and
            /// <see cref="GrantTypes.OtpAuthorizationCode"/> grant.
            /// </summary>
            [Obsolete("Convert usage to ExternalLoginIdentityProviderKey")]
            public const string SecureLoginIdentityProviderKey = "urn:mps:oauth:hash-login-authentication:provider-hash";

            /// <summary>
            /// A <see cref="ExternalLoginIdentityProvider"/> request parameter key denotes the identity
            /// provider that should be utilized to authenticate a request. This is utilized with the
            /// <see cref="GrantTypes.ExternalLogin"/> and <see cref="GrantTypes.OtpAuthorizationCode"/>
            /// grant.
            /// </summary>
            public const string ExternalLoginIdentityProvider = "urn:mps:oauth:external-login-authentication:provider";

            /// <summary>
            /// A <see cref="ExternalLoginIdentityProviderKey"/> request parameter key denotes a base64 encoded hash
            /// value that should be processed utilizing the <see cref="ExternalLoginIdentityProvider"/> for the matched
            /// provider type. This is utilized with the <see cref="GrantTypes.ExternalLogin"/> and
            /// <see cref="GrantTypes.OtpAuthorizationCode"/> grant.
            /// </summary>
            public const string ExternalLoginIdentityProviderKey = "urn:mps:oauth:external-login-authentication:provider-id";

            /// <summary>
            /// Request key that selects the token response type; see TokenResponseTypes for the
            /// value.
            /// </summary>
            public const string TokenResponseType = "urn:mps:oauth:token-response-type";

            /// <summary>
            /// Identifies the request key for the revocation request when revoking a token on behalf
            /// of another client.
            /// </summary>
            public const string RevocationClientId = "urn:mps:revocation:client-id";

            /// <summary>
            /// Identifies the request key for the revocation request when revoking tokens based on the
            /// subject identifier.
            /// </summary>
            public const string RevocationSubjectId = "urn:mps:revocation:subject-id";

            /// <summary>
            /// The <see cref="OtpRequestKey"/> identifies the parameter root for otp attributes. Attributes
            /// are only utilized when using the <see cref="GrantTypes.OtpAuthorize"/> grant. For example:
            /// urn:mps:oauth:otp:type=CARD&urn:mps:oauth:otp:secret=0123456789
            /// </summary>
            public const string OtpRequestKey = "urn:mps:oauth:otp:";

            /// <summary>
            /// An <see cref="OtpProvider"/> request parameter key denotes the otp provider that should be
            /// utilized to validate and make use of the otp request.
            /// </summary>
            public const string OtpProvider = "urn:mps:oauth:otp:provider";

            /// <summary>
            /// An <see cref="OtpValidatorRange"/> request parameter key denotes the range of validators
            /// to utilize when validating to prevent timing attacks.
            /// </summary>
            public const string OtpValidatorRange = "urn:mps:oauth:otp:validator-range";

            /// <summary>
            /// An <see cref="OtpType"/> request parameter key denotes the oneway algorithm to utilized
            /// to validate and authorize an otp request.
            /// </summary>
            public const string OtpType = "urn:mps:oauth:otp:type";

            /// <summary>
            /// An <see cref="OtpSecret"/> request parameter key is a cryptographically random value that
            /// is used for generate OTP codes.
            /// </summary>
            public const string OtpSecret = "urn:mps:oauth:otp:secret";

            /// <summary>
            /// An <see cref="OtpAlgorthim"/> request parameter key denotes the hashing algorithm utilized
            /// to secure the SHA1, SHA256, SHA512 providers.
            /// </summary>
            public const string OtpAlgorthim = "urn:mps:oauth:otp:algorthim";

            /// <summary>
            /// An <see cref="OtpPeriod"/> request parameter key denotes the duration in seconds which an
            /// OTP code is valid.
            /// </summary>
            public const string OtpPeriod = "urn:mps:oauth:otp:period";

            /// <summary>
            /// An <see cref="OtpCounter"/> request parameter key denotes the counter value to utilize to
            /// generate the OTP code.
            /// </summary>
            public const string OtpCounter = "urn:mps:oauth:otp:counter";

            /// <summary>
            /// An <see cref="OtpDigits"/> request parameter key denotes the length of an OTP code. This
            /// value must be between 5 and 8 digits.
            /// </summary>
            public const string OtpDigits = "urn:mps:oauth:otp:digits";

            /// <summary>
            /// An <see cref="OtpIssuer"/> request parameter key denotes the issuing body, will be rendered
            /// on the client authenticator as part of the insruction process.
            /// </summary>
            public const string OtpIssuer = "urn:mps:oauth:otp:issuer";

            /// <summary>
            /// A <see cref="PasswordlessEmail"/> request parameter key denotes the email the otp code will be emailed to.
            /// </summary>
            public const string PasswordlessEmail = "urn:mps:oauth:otp:email";

            /// <summary>
            /// A <see cref="PasswordlessEmailToken"/> request parameter key denotes the email pin provided to the user.
            /// If used, forces validation against the email pin.
            /// </summary>
            public const string PasswordlessEmailToken = "urn:mps:oauth:otp:email-token";
        }

        /// <summary>
        /// OpenID Connect revocation error constants.
        /// </summary>
        public static class RevocationErrors
        {
            /// <summary>
            /// The <see cref="InvalidRequest"/> error is returned by the authorization server
            /// when the revocation authentication information is invalid.
            /// </summary>
            public const string InvalidRequest = "invalid_request";

            /// <summary>
            /// The <see cref="InvalidClient"/> error is returned by the authorization server
            /// when the client assigned to the request or when revoking another clients information
            /// and the client is invalid.
            /// </summary>
            public const string InvalidClient = "invalid_client";
        }

        /// <summary>
        /// Scopes needed to revoke tokens of another client or of a subject.
        /// </summary>
        public static class ScopeNames
        {
            /// <summary>
            /// Needed with RevocationClientId to revoke tokens on behalf of another client.
            /// </summary>
            public const string ClientRevocation = "administration:client.revoke";
            /// <summary>
            /// Needed with RevocationSubjectId to revoke all tokens of a subject.
            /// </summary>
            public const string SubjectRevocation = "urn:mps:scope:user-revocation";
        }

        /// <summary>
        /// Token endpoint errors raised when a requested provider is not supported.
        /// </summary>
        public static class TokenErrors
        {
            /// <summary>
            /// Gets the value of the <b>unsupported_indentity_provider</b> error.  
            /// </summary>
            public const string UnsupportedIdentityProvider = "unsupported_identity_provider";

            /// <summary>
            /// Gets the value of the <b>unsupported_otp_provider</b> error.
            /// </summary>
            public const string UnsupportedOneTimePasswordProvider = "unsupported_otp_provider";
        }

        /// <summary>
        /// OpenID Connect constants for token response types.
        /// </summary>
        public static class TokenResponseTypes
        {
            /// <summary>
            /// Utilized when an identity token is being requested by the application upon authentication.
            /// </summary>
            public const string AuthorizationCode = "authorization-code";
        }

        /// <summary>
        /// OpenID Connect constants for userType.
        /// </summary>
        public static class UserTypes
        {
            /// <summary>
            /// Identifies the user type value is  <b>User</b>.
            /// </summary>
            public const string NormalUser = "User";

            /// <summary>
            /// Identifies the user type value is a <b>Guest</b>.
            /// </summary>
            public const string GuestUser = "Guest";
        }
    }
}
