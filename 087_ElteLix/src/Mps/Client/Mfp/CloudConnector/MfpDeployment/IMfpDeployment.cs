using System.ServiceModel;
using System.Threading.Tasks;

namespace Mps.Client.Mfp.CloudConnector.MfpDeployment
{
    /// <summary>
    /// Mfp Deployment contract 
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="MfpDeployment.IMfpDeployment")]
    public interface IMfpDeployment
    {
        [OperationContractAttribute(Action="http://tempuri.org/IMfpDeployment/PreRequisites", ReplyAction="http://tempuri.org/IMfpDeployment/PreRequisitesResponse")]
        PreRequisitesResponse PreRequisites(PreRequisitesRequest request);
    
        [OperationContractAttribute(Action="http://tempuri.org/IMfpDeployment/PreRequisites", ReplyAction="http://tempuri.org/IMfpDeployment/PreRequisitesResponse")]
        Task<PreRequisitesResponse> PreRequisitesAsync(PreRequisitesRequest request);
    
        [OperationContractAttribute(Action="http://tempuri.org/IMfpDeployment/IsInstalled", ReplyAction="http://tempuri.org/IMfpDeployment/IsInstalledResponse")]
        IsInstalledResponse IsInstalled(IsInstalledRequest request);
    
        [OperationContractAttribute(Action="http://tempuri.org/IMfpDeployment/IsInstalled", ReplyAction="http://tempuri.org/IMfpDeployment/IsInstalledResponse")]
        Task<IsInstalledResponse> IsInstalledAsync(IsInstalledRequest request);
    
        [OperationContractAttribute(Action="http://tempuri.org/IMfpDeployment/Install", ReplyAction="http://tempuri.org/IMfpDeployment/InstallResponse")]
        InstallResponse Install(InstallRequest request);
    
        [OperationContractAttribute(Action="http://tempuri.org/IMfpDeployment/Install", ReplyAction="http://tempuri.org/IMfpDeployment/InstallResponse")]
        Task<InstallResponse> InstallAsync(InstallRequest request);

        [OperationContractAttribute(Action="http://tempuri.org/IMfpDeployment/Uninstall", ReplyAction="http://tempuri.org/IMfpDeployment/UninstallResponse")]
        UninstallResponse Uninstall(UninstallRequest request);
    
        [OperationContractAttribute(Action="http://tempuri.org/IMfpDeployment/Uninstall", ReplyAction="http://tempuri.org/IMfpDeployment/UninstallResponse")]
        Task<UninstallResponse> UninstallAsync(UninstallRequest request);
    }
}
