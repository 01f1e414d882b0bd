/*
 * Parsed result holding the header's username and password, both settable.
 */
namespace ElteLix.Mps.Client.Mfp.AssetTokenValidator.Interfaces
{
    public interface IBasicAuthHeaderParserResponse
    {
        string Username { get; set; }
        string Password { get; set; }
    }
}
