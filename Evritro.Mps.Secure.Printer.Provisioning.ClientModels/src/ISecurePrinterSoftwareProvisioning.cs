using System.Collections.Generic;
using Evritro.Mps.Secure.Printer.Provisioning.ClientModels;

namespace Evritro.Mps.Secure.Printer.Provisioning
{
    /// <summary>
    /// The printer provisioning requests the cloud sends a site service. Each takes the printer's setup
    /// details (DeviceMake, WorkflowId, DeviceAddress, the admin account, the workflows) and answers with the
    /// step's result, its Code one of the site's response codes.
    /// </summary>
    public interface ISecurePrinterSoftwareProvisioning
    {
        /// <summary>Checks the printer's prerequisites, then installs the printer software.</summary>
        InstallResponse Install(Dictionary<string, string> setupDetails);

        UninstallResponse Uninstall(Dictionary<string, string> setupDetails);

        /// <summary>Whether the printer can be reached and has the software installed.</summary>
        PingResponse Ping(Dictionary<string, string> setupDetails);

        /// <summary>Whether the printer still has the installed software, after the cloud's own checks.</summary>
        ValidatedInstallResponse ValidateInstall(Dictionary<string, string> setupDetails);
    }
}
