using IdentityModel.Client;

namespace Evritro.IdentityModel
{
    /// <summary>
    /// Credentials for a client, by secret or by assertion.
    /// </summary>
    public class AuthenticationClientCredentials
    {
        /// <summary>
        /// The client identifier.
        /// </summary>
        public string ClientId { get; set; }

        /// <summary>
        /// The client secret.
        /// </summary>
        public string ClientSecret { get; set; }

        /// <summary>
        /// The client assertion.
        /// </summary>
        public ClientAssertion ClientAssertion { get; set; }
    }
}
