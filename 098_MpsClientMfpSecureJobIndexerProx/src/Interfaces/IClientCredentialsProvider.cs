using Evritro.IdentityModel;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces
{
    /// <summary>The site service's own client credentials, for the identity clients.</summary>
    public interface IClientCredentialsProvider : IAuthenticationClientCredentialsProvider
    {
    }
}
