/*
 * Builds and sends a form request for the OTP claims of a given token. RequestTokenClaimsAsync
 * puts the token in a new field dictionary. Merge adds client credentials when the client posts
 * them as form values, then combines the result with any extra values. The client's RequestAsync
 * sends the merged form.
 */
using IdentityModel.Client;
using Evritro.IdentityModel.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Evritro.IdentityModel.Client
{
    /// <summary>
    /// Class OtpClaimClientExtensions.
    /// </summary>
    public static class OtpClaimClientExtensions
    {
        /// <summary>
        /// Performs a request for OTP claims based on the given token.
        /// </summary>
        public static async Task<OtpClaimResponse> RequestTokenClaimsAsync(
            this OtpClaimClient client,
            string token,
            object extra = null,
            CancellationToken cancellationToken = default)
        {
            var fields = new Dictionary<string, string>
            {
                { "token", token }
            }; 

            return await client
                .RequestAsync(
                    Merge(
                        client,
                        fields,
                        extra),
                    cancellationToken);
        }

        private static IDictionary<string, string> Merge(OtpClaimClient client, IDictionary<string, string> explicitValues, object extra = null)
        {
            // request and explicitValues are the same dictionary, so the credential fields added
            // below reach the Helpers.Merge call.
            var request = explicitValues;

            if (client.AuthenticationStyle == AuthenticationStyle.PostValues)
            {
                request.Add("client_id", client.ClientId);

                // A null or empty secret is left out, so only client_id is posted.
                if (!String.IsNullOrEmpty(client.ClientSecret))
                {
                    request.Add("client_secret", client.ClientSecret);
                }
            } 

            return Helpers.Merge(explicitValues, Helpers.ObjectToDictionary(extra));
        }
    }
}
