using global::IdentityModel.Client;

namespace Evritro.IdentityModel.Client
{
    public static class ClientCredentialsExtensions
    {
        /// <summary>Puts the client's id with its secret or assertion into the token request.</summary>
        public static TokenRequest SetClientCredentials(this TokenRequest request, AuthenticationClientCredentials credentials)
        {
            request.ClientId = credentials?.ClientId;
            request.ClientSecret = credentials?.ClientSecret;
            request.ClientAssertion = credentials?.ClientAssertion;
            return request;
        }
    }
}
