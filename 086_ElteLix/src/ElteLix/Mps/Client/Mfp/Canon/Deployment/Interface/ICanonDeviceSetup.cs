using ElteLix.Mps.Client.Mfp.Deployment.Interface;

namespace ElteLix.Mps.Client.Mfp.Canon.Deployment.Interface
{
    /// <summary>Installs the secure print apps on Canon devices through their Remote UI.</summary>
    public interface ICanonDeviceSetupHandler : IDeviceSetupHandler
    {
    }

    /// <summary>The setup details of a Canon device.</summary>
    public interface ICanonDeviceSetupDetails : IDeviceSetupDetails
    {
    }
}
