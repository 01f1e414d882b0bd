using ElteLix.Mps.Client.Mfp.Interfaces;

namespace Mps.Client.Mfp.Obrefen.Auth.WebApi.Interfaces
{
    /// <summary>Where the Obrefen authentication app is served: the host's base address and "obrefen/".</summary>
    public interface IObrefenWebEnvironment : IWebEnvironment
    {
    }
}
