using System.Threading.Tasks;

namespace Evritro.IdentityModel
{
    /// <summary>
    /// Interface IAuthenticationClientCredentialsProvider
    /// </summary>
    public interface IAuthenticationClientCredentialsProvider
    {
        /// <summary>
        /// Gets the authentication client credentials asynchronous.
        /// </summary>
        /// <returns>Task&lt;AuthenticationClientCredentials&gt;.</returns>
        Task<AuthenticationClientCredentials> GetAuthenticationClientCredentialsAsync();
    }
}
