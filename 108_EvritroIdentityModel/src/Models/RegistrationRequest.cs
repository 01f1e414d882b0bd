using System.Collections.Generic;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.ComponentModel;

namespace Evritro.IdentityModel.Models
{
    /// <summary>
    /// Represents a client registration request.
    /// </summary>
    public class RegistrationRequest : global::IdentityModel.Client.RegistrationRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RegistrationRequest"/> class.
        /// </summary>
        public RegistrationRequest()
        {
            // Metadata objects start filled in, so their defaults are sent unless a caller clears
            // them.
            AccessToken = new AccessTokenRequest();
            RefreshToken = new RefreshTokenRequest();
            AuthorizationCode = new AuthorizationCodeRequest();
            // Empty set by default; it is not null, so it is still serialized.
            IdentityProviderRestrictions = new HashSet<string>();
        }

        /// <summary>
        /// Gets or sets the scopes the client can request.
        /// </summary>
        [JsonProperty(PropertyName = PidConstants.ClientMetadata.Scope, DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Scope { get; set; }

        /// <summary>
        /// Gets the scopes.
        /// </summary>
        public IEnumerable<string> Scopes
        {

            // Splits the space-separated scope string into its names.
            get
            {
                // A null, empty or blank scope gives an empty array.
                if (!string.IsNullOrWhiteSpace(this.Scope))
                {
                    // Skips empty pieces from repeated spaces. For example, "openid  profile"
                    // gives two scopes.
                    return this.Scope.Split(' ').Select(s => s.Trim()).Where(s => !string.IsNullOrWhiteSpace(s)).ToArray();
                }

                return new string[0];
            }
        }


        /// <summary>
        /// Gets or sets the identity providers this client is restricted to accessing.
        /// </summary>
        [JsonProperty(PropertyName = PidConstants.ClientMetadata.IdentityProviderRestrictions, DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public ICollection<string> IdentityProviderRestrictions { get; set; }

        /// <summary>
        /// Gets or sets the client claims.
        /// </summary>
        [JsonProperty(PropertyName = PidConstants.ClientMetadata.ClientClaims, DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public ClientClaimsRequest ClientClaims { get; set; }

        /// <summary>
        /// Gets or sets the access token metadata.
        /// </summary>
        [JsonProperty(PropertyName = PidConstants.ClientMetadata.AccessToken, DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public AccessTokenRequest AccessToken { get; set; }

        /// <summary>
        /// Gets or sets the refresh token metadata.
        /// </summary>
        [JsonProperty(PropertyName = PidConstants.ClientMetadata.RefreshToken, DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public RefreshTokenRequest RefreshToken { get; set; }

        /// <summary>
        /// Gets or sets the authentication code metadata.
        /// </summary>
        [JsonProperty(PropertyName = PidConstants.ClientMetadata.AuthorizationCode, DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public AuthorizationCodeRequest AuthorizationCode { get; set; }

        /// <summary>
        /// Claims the server attaches to tokens issued to this client.
        /// </summary>
        public class ClientClaimsRequest
        {
            /// <summary>
            /// Gets or sets a value indicating whether [include claims].
            /// </summary>
            [JsonProperty(PropertyName = PidConstants.ClientMetadata.ClientClaimsMetadata.IncludeClaims, DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
            public bool IncludeClaims { get; set; }

            /// <summary>
            /// Gets or sets the claims.
            /// </summary>
            [JsonProperty(PropertyName = PidConstants.ClientMetadata.ClientClaimsMetadata.Claims, DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
            public ICollection<ClaimRequest> Claims { get; set; } = new HashSet<ClaimRequest>();

            /// <summary>
            /// A single claim as type and value.
            /// </summary>
            public class ClaimRequest
            {

                /// <summary>
                /// Gets or sets the type.
                /// </summary>
                [JsonProperty(PropertyName = PidConstants.ClientMetadata.ClientClaimsMetadata.ClaimMetadata.Type, DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
                public string Type { get; set; }

                /// <summary>
                /// Gets or sets the value.
                /// </summary>
                [JsonProperty(PropertyName = PidConstants.ClientMetadata.ClientClaimsMetadata.ClaimMetadata.Value, DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
                public string Value { get; set; }
            }
        }

        /// <summary>
        /// Represents access token metadata information.
        /// </summary>
        public class AccessTokenRequest
        {
            /// <summary>
            /// Gets or sets the type of the token, this can be either reference or jwt
            /// </summary>
            [JsonProperty(PropertyName = PidConstants.ClientMetadata.AccessTokenMetadata.Type, DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
            [DefaultValue(AccessTokenType.Reference)]
            public AccessTokenType Type { get; set; }


            /// <summary>
            /// Gets or sets the lifetime in seconds.
            /// </summary>
            [JsonProperty(PropertyName = PidConstants.ClientMetadata.AccessTokenMetadata.Lifetime, DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
            [DefaultValue(3600)]
            public int Lifetime { get; set; } = 3600;

            /// <summary>
            /// Defines the type of token the access token should be.
            /// </summary>
            public enum AccessTokenType
            {
                /// <summary>
                /// A reference token.
                /// </summary>
                Reference, 

                /// <summary>
                /// A JSON web token.
                /// </summary>
                JWT
            }
        }

        /// <summary>
        /// Represents the refresh token metadata information.
        /// </summary>
        public class RefreshTokenRequest
        {
            /// <summary>
            /// Defines the client refresh token usage.
            /// </summary>
            [JsonProperty(PropertyName = PidConstants.ClientMetadata.RefreshTokenMetadata.Usage, DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
            [DefaultValue(RefreshTokenUsage.OneTimeOnly)]
            public RefreshTokenUsage Usage { get; set; }

            /// <summary>
            /// Defines the client refresh token expiration.
            /// </summary>
            [JsonProperty(PropertyName = PidConstants.ClientMetadata.RefreshTokenMetadata.Expiration, DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
            [DefaultValue(RefreshTokenExpiration.Absolute)]
            public RefreshTokenExpiration Expiration { get; set; } = RefreshTokenExpiration.Absolute;

            /// <summary>
            /// Defines the client refresh token absolute lifetime in seconds.
            /// </summary>
            [JsonProperty(PropertyName = PidConstants.ClientMetadata.RefreshTokenMetadata.AbsoluteLifetime, DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
            [DefaultValue(2592000)]
            public int AbsoluteLifetime { get; set; } = 2592000; // 30 days

            /// <summary>
            /// Defines the client refresh token sliding lifetime in seconds.
            /// </summary>
            [JsonProperty(PropertyName = PidConstants.ClientMetadata.RefreshTokenMetadata.SlidingLifetime, DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
            [DefaultValue(1296000)]
            public int SlidingLifetime { get; set; } = 1296000; // 15 days

            /// <summary>
            /// Available refresh token sliding expiration options.
            /// </summary>
            public enum RefreshTokenExpiration
            {
                /// <summary>
                /// Sliding expiry extends the lifetime on each use, up to the absolute limit.
                /// </summary>
                Sliding,
                /// <summary>
                /// Absolute expiry ends after a fixed time from issue.
                /// </summary>
                Absolute
            }

            /// <summary>
            /// Available refresh token usage options.
            /// </summary>
            public enum RefreshTokenUsage
            {
                /// <summary>
                /// Each refresh issues a new refresh token.
                /// </summary>
                OneTimeOnly,
                /// <summary>
                /// The same refresh token can be used again.
                /// </summary>
                ReUse
            }
        }

        /// <summary>
        /// Represents the authorization code metadata information.
        /// </summary>
        public class AuthorizationCodeRequest
        {

            /// <summary>
            /// Gets or sets the lifetime in seconds.
            /// </summary>
            [JsonProperty(PropertyName = PidConstants.ClientMetadata.AccessTokenMetadata.Lifetime, DefaultValueHandling = DefaultValueHandling.Populate, NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
            [DefaultValue(3600)]
            public int Lifetime { get; set; } = 3600;
        }
    }
}
