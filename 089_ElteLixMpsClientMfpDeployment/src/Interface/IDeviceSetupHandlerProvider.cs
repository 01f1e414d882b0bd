/*
 * Resolves a device setup handler from a vendor or make name string.
 */
using mps.client.mfp.deployment.common.Interface;

namespace ElteLix.Mps.Client.Mfp.Deployment.Interface
{
    public interface IDeviceSetupHandlerProvider
    {
        IDeviceSetupHandler GetSetup(string v);
    }
}
