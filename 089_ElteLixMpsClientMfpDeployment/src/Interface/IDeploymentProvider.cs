/*
 * Contracts for vendor-specific device deployment: a setup provider reports whether it handles a
 * vendor string and hands out a handler. The handler checks prerequisites, installs, uninstalls
 * and checks an installation for its Vendor. Handler methods take the setup values as a string
 * dictionary and report through out parameters typed as the concrete result classes, not the
 * result interfaces declared here.
 */
using System.Collections.Generic;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Deployment.Implementation;

namespace ElteLix.Mps.Client.Mfp.Deployment.Interface
{
    public interface IVendorSpecificSetupProvider
    {
        /// <summary>
        /// Returns whether this provider covers the vendor named by the given text;
        /// GetVendorSpecificHandler supplies the handler for it.
        /// </summary>
        bool SupportsVendor(string vendorStSring);
        IDeviceSetupHandler GetVendorSpecificHandler();
    }

    public interface IDeviceSetupHandler
    {
        Vendor Vendor { get; }
        /// <summary>
        /// Each step writes its outcome into the out argument, so callers read the success flag and
        /// error text from there rather than from a return value.
        /// </summary>
        void CheckPrerequisites(IDictionary<string, string> setupDetails, out CheckPrerequisitesResult checkPrerequisitesResult);
        void Install(IDictionary<string, string> setupDetails, out InstallResult installResult);
        void Uninstall(IDictionary<string, string> setupDetails, out UninstallResult uninstallResult);
        void CheckInstall(IDictionary<string, string> setupDetails, out CheckInstallResult checkInstallResult);
    }

    public interface IUninstallResult
    {
        bool IsUninstalled { get; set; }
        string Error { get; set; }
    }

    public interface IInstallResult
    {
        bool IsInstalled { get; set; }
        string Error { get; set; }
    }

    public interface ICheckPrerequisitesResult
    {
        bool PrerequisitesMet { get; set; }
        string Error { get; set; }
    }

    public interface ICheckInstallResult
    {
        bool IsInstalled { get; set; }
        string Error { get; set; }
    }

    public interface IDeviceSetupDetails
    {
        bool Initialized { get; }
        string Callback { get; set; }
        string DeviceAddress { get; set; }
        string DeviceId { get; set; }
        string CustomerId { get; set; }
        string WorkflowId { get; set; }
        /// <summary>
        /// Read-only; in DeviceSetupDetails it is computed from WorkflowCard and
        /// WorkflowCredentials rather than stored.
        /// </summary>
        string Workflow { get; }
        string DeviceUsername { get; set; }
        string DevicePassword { get; set; }
        string DevicePasswordList { get; set; }
        string DeviceMake { get; set; }
        string PullPrintAppUri { get; set; }
        string StatisticsServiceUri { get; set; }
        string WorkflowCard { get; set; }
        string WorkflowCredentials { get; set; }
        string CredentialType { get; set; }
        string CardReaderSupported { get; set; }
        string HomeScreenButtonName { get; set; }
        string HomeScreenButtonDescription { get; set; }
        string SecureAssetToken { get; set; }
    }
}
