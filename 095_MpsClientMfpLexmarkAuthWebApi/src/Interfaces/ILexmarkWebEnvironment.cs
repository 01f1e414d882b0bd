using ElteLix.Mps.Client.Mfp.Interfaces;

namespace Mps.Client.Mfp.Lexmark.Auth.WebApi.Interfaces
{
    /// <summary>Where the Lexmark authentication and tracking app is served: the host's base address and "lexmark/".</summary>
    public interface ILexmarkWebEnvironment : IWebEnvironment
    {
    }
}
