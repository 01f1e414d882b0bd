using ElteLix.Mps.Client.Mfp.Deployment.Interface;

namespace Mps.Client.Mfp.Ralvirix.Deployment.Interface
{
    /// <summary>Installs the secure print apps on Ralvirix devices with the SmartSDK installer.</summary>
    public interface IRalvirixDeviceSetupHandler : IDeviceSetupHandler
    {
    }
}
