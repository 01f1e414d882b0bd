using ElteLix.Mps.Client.Mfp.Interfaces;

namespace Mps.Client.Mfp.Km.Auth.WebApi.Interfaces
{
    /// <summary>Where the KM authentication app is served: the host's base address and "km/".</summary>
    public interface IKmWebEnvironment : IWebEnvironment
    {
    }
}
