/*
 * Contract for checking a Basic auth header; rejection can only be signalled by throwing.
 */
namespace ElteLix.Mps.Client.Mfp.AssetTokenValidator.Interfaces
{
    public interface IAssetTokenValidator
    {
        void ValidateBasicAuthHeader(string basicAuthHeader);
    }
}
