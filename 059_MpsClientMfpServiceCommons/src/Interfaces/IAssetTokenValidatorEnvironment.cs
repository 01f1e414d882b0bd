/*
 * Exposes a read-only switch and a service URI string for asset token validation.
 */
namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface IAssetTokenValidatorEnvironment
    {
        bool ShouldEnableAssetTokenValidation { get;  }

        string IdentityServiceUri { get; }
    }
}
