/*
 * Builds the pull-print browser application description for one device, as an extension on
 * IDeviceConfigurator, from the shared provisioning options, the auth browser options and
 * environment settings. It first writes fixed identity values and the asset's node into the
 * pull-print options, then copies them into a new info object. So the options object is changed as
 * a side effect even when the call fails. On success the out parameter is fully populated. When
 * the function version is 3.5 or higher and the solution key file is missing, it returns failure
 * and sets the out value to null, so callers must check Success first.
 */
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade;
using Mps.Client.Mfp.Km.Commons.Implementation;
using Mps.Client.Mfp.Km.Commons.Interface;
using System;
using System.IO;
using Mps.Client.Mfp.Km.Deployment.App_GlobalResources;

namespace Mps.Client.Mfp.Km.Deployment.Implementation
{
  #region Pull Print Setup Methods

  /// <summary>
  /// The Pull Print Setup Helper class
  /// </summary>
  public static class PullPrintSetupHelper
  {
    /// <summary>
    /// Creates a pull print application information
    /// </summary>
    /// <param name="deviceConfigurator"></param>
    /// <param name="pullPrintApplicationInfo"></param>
    public static GenericResult CreatePullPrintAppInfo(this IDeviceConfigurator deviceConfigurator, out PullPrintBrowserApplicationInfo pullPrintApplicationInfo, Guid AssetId)
    {
        // The "N" format gives 32 hex digits with no hyphens, for example
        // 0f8fad5b-d9cb-469f-a165-70867728950e becomes 0f8fad5bd9cb469fa16570867728950e.
        var AssetIdString = AssetId.ToString("N");
        // A new result is filled in explicitly on both the failure path and the success path.
        GenericResult result = new GenericResult();
        AuthBrowserProvisioningOptions AthProvOpts = deviceConfigurator.OptionsProvider.AuthBrowserProvisioningOptions;
        PullPrintProvisioningOptions PullPrintProvisioningOptions = deviceConfigurator.PullPrintOptionsProvider.PullPrintProvisioningOptions;
        // These assignments overwrite whatever was configured on the options object held by
        // PullPrintOptionsProvider, so later readers of that provider see these values and this
        // asset's node.
        PullPrintProvisioningOptions.AppConfig.Id = "7E082F60";
        PullPrintProvisioningOptions.AppConfig.Name = "Secure Print";
        PullPrintProvisioningOptions.AppConfig.AppNode = "BB34A5";
        PullPrintProvisioningOptions.AppConfig.MfpNode = AssetIdString;
        pullPrintApplicationInfo = new PullPrintBrowserApplicationInfo();

        // Reading the values back from the options keeps the info object and the options in
        // agreement.
        pullPrintApplicationInfo.ID = PullPrintProvisioningOptions.AppConfig.Id;
        pullPrintApplicationInfo.Name = PullPrintProvisioningOptions.AppConfig.Name;
        pullPrintApplicationInfo.MfpNode = PullPrintProvisioningOptions.AppConfig.MfpNode;

        pullPrintApplicationInfo.AppNode = PullPrintProvisioningOptions.AppConfig.AppNode;
        pullPrintApplicationInfo.AuthenticationType = ApplicationAuthenticationType.MachineAuthentication;
        pullPrintApplicationInfo.EnableJobNotify = true;
        pullPrintApplicationInfo.WithRelayServerAuthentication = true;

        // Primary and secondary servers share the port, timeout and SSL flag from the environment
        // and differ only in address.
        pullPrintApplicationInfo.PrimaryServer.Address = AthProvOpts.AppConfig.PrimaryServerAddress;
        pullPrintApplicationInfo.PrimaryServer.PortNo = deviceConfigurator.Environment.PullPrintListeningPort;
        pullPrintApplicationInfo.PrimaryServer.TimeOut = deviceConfigurator.Environment.ServerTimeOut;
        pullPrintApplicationInfo.PrimaryServer.Ssl = deviceConfigurator.Environment.UseSsl;

        pullPrintApplicationInfo.SecondaryServer.Address = AthProvOpts.AppConfig.SecondaryServerAddress;
        pullPrintApplicationInfo.SecondaryServer.PortNo = deviceConfigurator.Environment.PullPrintListeningPort;
        pullPrintApplicationInfo.SecondaryServer.TimeOut = deviceConfigurator.Environment.ServerTimeOut;
        pullPrintApplicationInfo.SecondaryServer.Ssl = deviceConfigurator.Environment.UseSsl;

        // A null SsoEnable is treated as single sign-on disabled.
        if (AthProvOpts.RegistrationSettings.SsoEnable.HasValue)
        {
            pullPrintApplicationInfo.EnableSingleSignOn = AthProvOpts.RegistrationSettings.SsoEnable.Value;
        }
        else
        {
            pullPrintApplicationInfo.EnableSingleSignOn = false;
        }
        // Job notifications use the primary server's settings.
        pullPrintApplicationInfo.JobNotifyServer = pullPrintApplicationInfo.PrimaryServer;
        pullPrintApplicationInfo.FunctionVersion.ApplicationType = ApplicationType.PullApplication;
        pullPrintApplicationInfo.FunctionVersion.Major = PullPrintProvisioningOptions.AppConfig.FunctionVersionMajor;
        pullPrintApplicationInfo.FunctionVersion.Minor = PullPrintProvisioningOptions.AppConfig.FunctionVersionMinor;
        // Major and minor are compared as numbers against 3.5, so 3 and 5 pass, 4 and 0 pass,
        // 3 and 10 pass, and 2 and 10 do not.
        if (Convert.ToInt32(pullPrintApplicationInfo.FunctionVersion.Major) > 3 || (Convert.ToInt32(pullPrintApplicationInfo.FunctionVersion.Major) == 3 && Convert.ToInt32(pullPrintApplicationInfo.FunctionVersion.Minor) >= 5))
        {
            // The key file is checked only for function versions 3.5 and above, and lower versions
            // skip this check. Nulling the out value before returning keeps a half-built info
            // object from reaching the caller.
            if (!File.Exists(AthProvOpts.AppConfig.SolutionKeyFile))
            {
                result.Success = false;
                result.Message = GlobalResource.ERROR_SOLUTION_KEY_NOT_FOUND;
                pullPrintApplicationInfo = null;
                return result;
            }
        }
        pullPrintApplicationInfo.Browser.Cookie = CookieType.Restrict;
        pullPrintApplicationInfo.Browser.DisplayStatusBar = false;
        // The browser folder is tied to the application Id set above.
        pullPrintApplicationInfo.Browser.FolderID = PullPrintProvisioningOptions.AppConfig.Id;
        pullPrintApplicationInfo.Browser.EnableLocalAccess = true;
        pullPrintApplicationInfo.Browser.EnableSecondaryLocalAccess = true;
        var indexHtmlFileName = Path.GetFileName(PullPrintProvisioningOptions.AppConfig.IndexDotHtmlPathModified);
        pullPrintApplicationInfo.Browser.LocalContents = indexHtmlFileName;
        pullPrintApplicationInfo.Browser.SecondaryLocalContents = indexHtmlFileName; ;
        // The browser timeout is fixed at 30 and does not follow Environment.ServerTimeOut, which
        // the servers use.
        pullPrintApplicationInfo.Browser.TimeOut = 30;

        // Proxy settings come from the pull-print registration settings, not from the auth browser
        // options.
        pullPrintApplicationInfo.ApplicationProxy.UseProxy = PullPrintProvisioningOptions.RegistrationSettings.UseProxy;
        pullPrintApplicationInfo.ApplicationProxy.BypassAddresses = PullPrintProvisioningOptions.RegistrationSettings.ProxyAddress;

        // Every hardware key is enabled. This includes Registration slots 0 through 3, so that
        // collection must already hold at least four entries.
        pullPrintApplicationInfo.BrowserHardKey.Box = BrowserHardKeyOperationType.Enable;
        pullPrintApplicationInfo.BrowserHardKey.Copy = BrowserHardKeyOperationType.Enable;
        pullPrintApplicationInfo.BrowserHardKey.EnlargeDisplay = BrowserHardKeyOperationType.Enable;
        pullPrintApplicationInfo.BrowserHardKey.FaxScan = BrowserHardKeyOperationType.Enable;
        pullPrintApplicationInfo.BrowserHardKey.Guide = BrowserHardKeyOperationType.Enable;
        pullPrintApplicationInfo.BrowserHardKey.Interrupt = BrowserHardKeyOperationType.Enable;
        pullPrintApplicationInfo.BrowserHardKey.Preview = BrowserHardKeyOperationType.Enable;
        pullPrintApplicationInfo.BrowserHardKey.Program = BrowserHardKeyOperationType.Enable;
        pullPrintApplicationInfo.BrowserHardKey.Registration[0] = BrowserHardKeyOperationType.Enable;
        pullPrintApplicationInfo.BrowserHardKey.Registration[1] = BrowserHardKeyOperationType.Enable;
        pullPrintApplicationInfo.BrowserHardKey.Registration[2] = BrowserHardKeyOperationType.Enable;
        pullPrintApplicationInfo.BrowserHardKey.Registration[3] = BrowserHardKeyOperationType.Enable;
        pullPrintApplicationInfo.BrowserHardKey.Start = BrowserHardKeyOperationType.Enable;
        pullPrintApplicationInfo.BrowserHardKey.Stop = BrowserHardKeyOperationType.Enable;
        pullPrintApplicationInfo.BrowserHardKey.Universal = BrowserHardKeyOperationType.Enable;
        pullPrintApplicationInfo.BrowserHardKey.VoiceGuide = BrowserHardKeyOperationType.Enable;

        // Login from the authentication device stays off, while the device info records a reader
        // as installed, with fixed product details.
        pullPrintApplicationInfo.AuthenticationDeviceLoginInfo.LoginFromAuthDevice = false;
        pullPrintApplicationInfo.AuthenticationDeviceLoginInfo.AutoLogoutLoginControl = false;
        pullPrintApplicationInfo.AuthenticationDeviceLoginInfo.AuthenticationDeviceInfo.Installed = true;
        pullPrintApplicationInfo.AuthenticationDeviceLoginInfo.AuthenticationDeviceInfo.Product = "HR330CS";
        pullPrintApplicationInfo.AuthenticationDeviceLoginInfo.AuthenticationDeviceInfo.Manufacturer = "SAXA,Inc.";
        pullPrintApplicationInfo.AuthenticationDeviceLoginInfo.AuthenticationDeviceInfo.SerialNo = "100000000";
        pullPrintApplicationInfo.AuthenticationDeviceLoginInfo.AuthenticationDeviceInfo.FirmwareVersion = "4.5.2Lx";

        // Success is reported only after every section of the info object has been set.
        result.Success = true;
        return result;
    }
    #endregion
  }
}
