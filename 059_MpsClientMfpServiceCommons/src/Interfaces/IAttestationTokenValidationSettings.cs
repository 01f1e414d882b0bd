/*
 * Settings for asset token validation: a quick pre-check returns Never, Always or
 * DetermineAtRuntime, alongside an async check and the identity service address.
 */
using System.Threading.Tasks;

namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public enum AttestationTokenValidationRequirement
    {
        Never,
        Always,
        DetermineAtRuntime
    }

    public interface IAttestationTokenValidationSettings
    {
        AttestationTokenValidationRequirement PreCheckAssetTokenValidationRequirement();

        Task<bool> CheckIsAssetTokenValidationRequiredAsync();

        string IdentityServiceUri { get; }
    }
}
