/*
 * Asks for a card registration OTP code. RequestCardRegistrationCodeAsync fills fixed provider and
 * type fields plus the caller's secret. Merge adds client credentials when the client posts them
 * as form values and combines everything with the extra values. The client's RequestAsync sends
 * the merged form.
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
    /// Class OtpTokenClientExtensions.
    /// </summary>
    public static class OtpTokenClientExtensions
    {
        /// <summary>
        /// Performs a request for a card registration OTP code based on the given secret.
        /// </summary>
        /// <param name="client">The client.</param>
        /// <param name="secret">The secret.</param>
        /// <param name="extra">The extra.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Task&lt;OtpTokenResponse&gt;.</returns>
        public static async Task<OtpTokenResponse> RequestCardRegistrationCodeAsync(
            this OtpTokenClient client,
            string secret,
            object extra = null,
            CancellationToken cancellationToken = default)
        {
            // A fresh dictionary is built on each call, so the Add calls in Merge never meet keys
            // left from an earlier request, and none of these three keys is client_id or
            // client_secret.
            var fields = new Dictionary<string, string>
            {
                { "urn:mps:oauth:otp:provider", "card-registration" },
                { "urn:mps:oauth:otp:type", "totp" },
                { "urn:mps:oauth:otp:secret", secret }
            };

            return await client
                .RequestAsync(
                    Merge(
                        client,
                        fields,
                        extra),
                    cancellationToken);
        }

        private static IDictionary<string, string> Merge(OtpTokenClient client, IDictionary<string, string> explicitValues, object extra = null)
        {
            var request = explicitValues;

            // With any other authentication style, no credential fields are added here.
            if (client.AuthenticationStyle == AuthenticationStyle.PostValues)
            {
                request.Add("client_id", client.ClientId);

                // With a null or empty secret only client_id is posted, so a client with ClientId
                // set and ClientSecret empty sends provider, type, secret and client_id.
                if (!String.IsNullOrEmpty(client.ClientSecret))
                {
                    request.Add("client_secret", client.ClientSecret);
                }
            }

            return Helpers.Merge(explicitValues, Helpers.ObjectToDictionary(extra));
        }
    }
}
