using IdentityModel.Client;
using Evritro.IdentityModel.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Evritro.IdentityModel.Client
{
    /// <summary>
    /// Class RevocationClientExtensions.
    /// </summary>
    public static class RevocationClientExtensions
    {
        /// <summary>
        /// Performs a token revocation request for a client id.
        /// </summary>
        /// <param name="client">The client.</param>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="extra">The extra.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Task&lt;RevocationResponse&gt;.</returns>
        public static Task<RevocationResponse> RequestClientRevocationAsync(
            this RevocationClient client,
            string clientId,
            object extra = null,
            CancellationToken cancellationToken = default)
        {
            // Revokes by client id; this is the only fixed field, and credentials and extra values
            // are added in Merge.
            var fields = new Dictionary<string, string>
            {
                { "urn:mps:revocation:client-id", clientId }
            };

            return client
                .RequestAsync(
                    Merge(
                        client,
                        fields,
                        extra),
                    cancellationToken);
        }

        /// <summary>
        /// Performs a token revocation request for a subject (user) id.
        /// </summary>
        /// <param name="client">The client.</param>
        /// <param name="subjectId">The subject identifier.</param>
        /// <param name="extra">The extra.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Task&lt;RevocationResponse&gt;.</returns>
        public static Task<RevocationResponse> RequestUserRevocationAsync(
            this RevocationClient client,
            string subjectId,
            object extra = null,
            CancellationToken cancellationToken = default)
        {
            // Revokes by subject id; this is the only fixed field, and credentials and extra
            // values are added in Merge.
            var fields = new Dictionary<string, string>
            {
                { "urn:mps:revocation:subject-id", subjectId }
            };

            return client
                .RequestAsync(
                    Merge(
                        client,
                        fields,
                        extra),
                    cancellationToken);
        }

        private static IDictionary<string, string> Merge(RevocationClient client, IDictionary<string, string> explicitValues, object extra = null)
        {
            // request is the same dictionary as explicitValues, so the Adds below modify the
            // dictionary built by the caller. Add throws if it already holds client_id or
            // client_secret.
            var request = explicitValues;

            // Credentials go into the form only for PostValues. BasicAuthentication is handled by
            // a header in RevocationClient.RequestAsync, and Custom sends none.
            if (client.AuthenticationStyle == AuthenticationStyle.PostValues)
            {
                request.Add("client_id", client.ClientId);

                if (!String.IsNullOrEmpty(client.ClientSecret))
                {
                    request.Add("client_secret", client.ClientSecret);
                }
            }

            return Helpers.Merge(explicitValues, Helpers.ObjectToDictionary(extra));
        }
    }
}
