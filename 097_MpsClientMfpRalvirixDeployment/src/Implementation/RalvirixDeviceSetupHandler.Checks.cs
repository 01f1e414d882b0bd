using System;
using System.Collections.Generic;
using System.IO;
using ElteLix.Mps.Client.Mfp.Deployment.Implementation;

namespace Mps.Client.Mfp.Ralvirix.Deployment.Implementation
{
    public partial class RalvirixDeviceSetupHandler
    {
        /// <summary>
        /// The device can be set up when the SmartSDK installer and its Java runtime are present
        /// in the program's smartsdk-installer folder.
        /// </summary>
        public void CheckPrerequisites(IDictionary<string, string> setupDetails, out CheckPrerequisitesResult checkPrerequisitesResult)
        {
            var installerFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SMARTSDK_INSTALLER);
            var missing = new List<string>();
            if (!File.Exists(Path.Combine(installerFolder, "smartsdk-installer.jar")))
                missing.Add("smartsdk-installer.jar");
            if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "smartsdk-installer\\jre\\bin\\java.exe")))
                missing.Add("the Java runtime");

            checkPrerequisitesResult = new CheckPrerequisitesResult
            {
                PrerequisitesMet = missing.Count == 0,
                Error = missing.Count == 0 ? "" : "Missing in " + installerFolder + ": " + string.Join(", ", missing)
            };
            _logger.Deployment.Log(Vendor, $"[{nameof(RalvirixDeviceSetupHandler)}.{nameof(CheckPrerequisites)}] prerequisites met: {checkPrerequisitesResult.PrerequisitesMet}");
        }

        /// <summary>
        /// The SmartSDK installer offers no way to ask a device what is installed, so the check
        /// answers "not installed" with the reason.
        /// </summary>
        public void CheckInstall(IDictionary<string, string> setupDetails, out CheckInstallResult checkInstallResult)
        {
            checkInstallResult = new CheckInstallResult
            {
                IsInstalled = false,
                Error = "The installation state of a Ralvirix device cannot be queried."
            };
        }
    }
}
