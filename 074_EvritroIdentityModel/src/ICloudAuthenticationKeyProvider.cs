/*
 * Contract for turning each kind of login secret into the provider key that the cloud client sends
 * instead of the secret.
 */
namespace Evritro.IdentityModel
{
    using System.Threading.Tasks;

    public interface ICloudAuthenticationKeyProvider
    {
        Task<string> CardAsync(string card);
        Task<string> UsernameAndPinAsync(string username, string pin);
        Task<string> UserPrincipalNameAsync(string userPrincipalName);
        Task<string> EmailAndPinAsync(string email, string pin);
    }
}
