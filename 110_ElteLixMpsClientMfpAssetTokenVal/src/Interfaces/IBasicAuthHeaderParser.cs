/*
 * Contract for splitting a Basic auth header into username and password.
 */
namespace ElteLix.Mps.Client.Mfp.AssetTokenValidator.Interfaces
{
    public interface IBasicAuthHeaderParser
    {
        IBasicAuthHeaderParserResponse ParseBasicAuthHeader(string basicAuthHeader);
    }
}
