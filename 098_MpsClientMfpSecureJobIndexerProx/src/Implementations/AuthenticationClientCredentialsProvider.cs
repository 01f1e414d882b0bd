/*
 * Turns stored client credentials into AuthenticationClientCredentials: each call awaits
 * IClientCredentialStorage and copies its ClientId and ClientSecret into a new object.
 */
using Evritro.IdentityModel;
using Evritro.Rest;
using System.Threading.Tasks;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Implementations
{
    public class AuthenticationClientCredentialsProvider : IAuthenticationClientCredentialsProvider
    {
        private readonly IClientCredentialStorage _clientCredentialStorage;

        public AuthenticationClientCredentialsProvider(IClientCredentialStorage clientCredentialStorage)
        {
            _clientCredentialStorage = clientCredentialStorage;
        }

        public async Task<AuthenticationClientCredentials> GetAuthenticationClientCredentialsAsync()
        {
            // The storage exposes the credentials as an awaitable property, not a method, and this
            // class keeps no copy between calls.
            var credentials = await _clientCredentialStorage.ClientCredentials;

            return new AuthenticationClientCredentials
            {
                ClientId = credentials.ClientId,
                ClientSecret = credentials.ClientSecret
            };
        }
    }
}
