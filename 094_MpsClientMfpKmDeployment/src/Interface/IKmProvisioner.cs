using Mps.Client.Mfp.Km.Commons.Implementation;
using Mps.Client.Mfp.Km.Commons.Interface;
using System;
using Mps.Client.Mfp.Km.Commons.Enums;

namespace Mps.Client.Mfp.Km.Deployment.Interface
{
  /// <summary>
  /// The km provisioner interface
  /// </summary>
  public interface IKmProvisioner
  {   
    /// <summary>
    /// Gets the initialized
    /// </summary>
    bool Initialized { get; set; }
    /// <summary>
    /// Gets the device configurator
    /// </summary>
    IDeviceConfigurator DeviceConfigurator { get; }
    /// <summary>
    /// Gets the prerequisite not met
    /// </summary>
    ProvisioningPrerequisite PrerequisiteNotMet { get; }
    /// <summary>
    /// Initializes the setup details
    /// </summary>
    /// <param name="setupDetails"></param>
    /// <returns></returns>
    GenericResult Initialize(IKmDeviceSetupDetails setupDetails);
    /// <summary>
    /// Installs the solution using the asset id
    /// </summary>
    /// <param name="assetID"></param>
    /// <returns></returns>
    GenericResult InstallSolution(Guid assetID);
    /// <summary>
    /// Uninstalls the solution using the asset id
    /// </summary>
    /// <param name="assetID"></param>
    /// <returns></returns>
    GenericResult UninstallSolution(Guid assetID);

    /// <summary>
    /// Installs the authentication using the asset id
    /// </summary>
    /// <param name="assetID"></param>
    /// <returns></returns>
    GenericResult InstallAuthentication(Guid assetID);
    /// <summary>
    /// Uninstalls the authentication using the asset id
    /// </summary>
    /// <param name="assetID"></param>
    /// <returns></returns>
    GenericResult UninstallAuthentication(Guid assetID);
    /// <summary>
    /// Installs a secure pull print from the solution
    /// </summary>
    /// <param name="assetID"></param>
    /// <returns></returns>
    GenericResult InstallSecurePullPrint(Guid assetID);
    /// <summary>
    /// Unstalls a secure pull print from the solution
    /// </summary>
    /// <param name="assetID"></param>
    /// <returns></returns>
    GenericResult UninstallSecurePullPrint(Guid assetID);
  }
}
