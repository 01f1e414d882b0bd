/*
 * Assigns explicit codes 1 to 4 to simplex, duplex, colour and mono settings.
 */
namespace Mps.Client.Mfp.Lexmark.Auth.WebApi.Enums
{
    public enum JobDetails
    {
        Simplex = 1,
        Duplex = 2,
        Color = 3,
        Mono = 4
    }
}
