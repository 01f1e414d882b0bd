using ElteLix.Mps.Client.Mfp.Deployment.Interface;

namespace Mps.Client.Mfp.Obrefen.Deployment.Interface
{
    /// <summary>Puts Obrefen devices under management (Device.Manage) and out of it.</summary>
    public interface IObrefenDeviceSetupHandler : IDeviceSetupHandler
    {
    }

    /// <summary>The setup details of an Obrefen device.</summary>
    public interface IObrefenDeviceSetupDetails : IDeviceSetupDetails
    {
    }
}
