/*
 * Implements the validator with an empty method, so every header passes without checks.
 */
using ElteLix.Mps.Client.Mfp.AssetTokenValidator.Interfaces;

namespace ElteLix.Mps.Client.Mfp.AssetTokenValidator
{
    public class DummyAssetTokenValidator : IAssetTokenValidator
    {
        public void ValidateBasicAuthHeader(string basicAuthHeader) { }
    }
}
