/*
 * Builds token requests for the digest grant, either fresh with the grant type preset or copied
 * field by field from an existing request.
 */
using System.Collections.Generic;
using IdentityModel.Client;

namespace Evritro.IdentityModel.Messages
{
    public class DigestTokenRequest : TokenRequest
    {
        public DigestTokenRequest()
        {
            this.GrantType = PidConstants.GrantTypes.Digest;
        }

        /// <summary>
        /// GrantType is copied rather than reset, so a copy keeps whatever grant type the source
        /// request carried.
        /// </summary>
        public DigestTokenRequest(DigestTokenRequest request)
        {
            this.Address = request.Address;
            this.AuthorizationHeaderStyle = request.AuthorizationHeaderStyle;
            this.ClientAssertion = request.ClientAssertion;
            this.ClientCredentialStyle = request.ClientCredentialStyle;
            this.ClientId = request.ClientId;
            this.ClientSecret = request.ClientSecret;
            this.GrantType = request.GrantType;
            this.Scope = request.Scope;
            // The copy gets its own dictionary, so keys added to it do not reach the source; a
            // null source yields an empty dictionary.
            this.Parameters = new Dictionary<string, string>(request.Parameters ?? new Dictionary<string, string>());
        }

        public string Scope { get; set; }
    }
}
