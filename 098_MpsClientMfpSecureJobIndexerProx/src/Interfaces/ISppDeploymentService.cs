/*
 * Declares synchronous void methods for reporting printer provisioning outcomes. They cover
 * install, ping, uninstall and validated-install responses, a generic response sent to a named
 * callback URI fragment, and execution progress tied to a workflow id.
 */
using Evritro.Mps.Secure.Printer.Provisioning.ClientModels;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces
{
    public interface ISppDeploymentService
    {
        void SecurePrinterProvisioningInstalledResponse(InstallResponse response);
        void SecurePrinterProvisioningPingResponse(PingResponse response);
        void SecurePrinterProvisioningResponse<T>(string callbackUriFragment, T response);
        void SecurePrinterLogExecutionProgress(string workflowId, ExecutionProgress progress);
        void SecurePrinterProvisioningUninstalledResponse(UninstallResponse response);
        void SecurePrinterProvisioningValidatedInstallResponse(ValidatedInstallResponse response);
    }
}
