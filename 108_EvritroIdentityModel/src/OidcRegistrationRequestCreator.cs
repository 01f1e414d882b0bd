using System;
using Evritro.IdentityModel.Models;
using RegistrationRequest = Evritro.IdentityModel.Models.RegistrationRequest;

namespace Evritro.IdentityModel
{
    /// <summary>
    /// Builds registration requests for printer clients; cloud and local differ only in the third
    /// grant type.
    /// </summary>
    public static class OidcRegistrationRequestCreator
    {
        /// <summary>
        /// Create an OIDC client registration request for the MFP cloud.
        /// </summary>
        /// <param name="customerId">Customer Identifier.</param>
        public static RegistrationRequest MfpCloudRegistrationRequest(Guid customerId)
        {
            // The "D" format gives the hyphenated 36-character form, so the Guid and string
            // overloads produce the same claim value.
            return MfpCloudRegistrationRequest(customerId.ToString("D"));
        }

        /// <summary>
        /// Create an OIDC client registration request for the MFP local hosted environment.
        /// </summary>
        /// <param name="customerId">Customer Identifier.</param>
        public static RegistrationRequest MfpLocalRegistrationRequest(Guid customerId)
        {
            return MfpLocalRegistrationRequest(customerId.ToString("D"));
        }

        /// <summary>
        /// Create an OIDC client registration request for MFP cloud.
        /// </summary>
        /// <param name="customerId">Customer Identifier.</param>
        public static RegistrationRequest MfpCloudRegistrationRequest(string customerId)
        {
            // Cloud clients get the one-time-password code grant in place of password.
            return MfpRegistrationRequest(customerId, new[]
            {
                "client_credentials",
                PidConstants.GrantTypes.ExternalLogin,
                PidConstants.GrantTypes.OtpAuthorizationCode
            });
        }

        /// <summary>
        /// Create an OIDC client registration request for the MFP local hosted environment.
        /// </summary>
        /// <param name="customerId">Customer Identifier.</param>
        public static RegistrationRequest MfpLocalRegistrationRequest(string customerId)
        {
            // Local clients get the resource-owner password grant in place of the
            // one-time-password code grant.
            return MfpRegistrationRequest(customerId, new[]
            {
                "client_credentials",
                PidConstants.GrantTypes.ExternalLogin,
                "password"
            });
        }

        /// <summary>
        /// The customer id goes into both the client name and the customer-id claim; no check is
        /// made for null or empty.
        /// </summary>
        private static RegistrationRequest MfpRegistrationRequest(string customerId, string[] grantTypes)
        {
            return new RegistrationRequest
            {
                ClientName = "MFP client - " + customerId,
                Scope = "openid profile email urn:mps:scope:imfp:service urn:mps:scope:imfp:user urn:mps:scope:customer-id urn:mps:scope:profile",
                GrantTypes = grantTypes,
                ClientClaims = new RegistrationRequest.ClientClaimsRequest
                {
                    IncludeClaims = true,
                    Claims = new[]
                    {
                        new RegistrationRequest.ClientClaimsRequest.ClaimRequest
                        {
                            // Must match PidConstants.ClaimTypes.CustomerId.
                            Type = "urn:mps:claim:customer-id",
                            Value = customerId
                        }
                    }
                }
            };
        }
    }
}
