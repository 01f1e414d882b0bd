/*
 * Plain data holders for the outcomes of device deployment steps and for the settings used to set
 * up a device. Each result type pairs a success flag with an error text. DeviceSetupDetails
 * carries connection, credential and home-screen values, and derives a workflow label from its
 * card and credential switches.
 */
using System;
using ElteLix.Mps.Client.Mfp.Deployment.Interface;

namespace ElteLix.Mps.Client.Mfp.Deployment.Implementation
{
    public class UninstallResult
    {
        public bool IsUninstalled { get; set; }
        public string Error { get; set; }
    }

    public class InstallResult
    {
        public bool IsInstalled { get; set; }
        public string Error { get; set; }
    }

    public class CheckPrerequisitesResult : ICheckPrerequisitesResult
    {
        public bool PrerequisitesMet { get; set; }
        public string Error { get; set; }
    }

    public class CheckInstallResult
    {
        public bool IsInstalled { get; set; }
        public string Error { get; set; }
    }

    public class DeviceSetupDetails : IDeviceSetupDetails
    {
        public bool Initialized { get; }
        public string Callback { get; set; }
        public string DeviceAddress { get; set; }
        public string DeviceId { get; set; }
        public string CustomerId { get; set; }
        public string WorkflowId { get; set; }       
        public string DeviceUsername { get; set; }
        public string DevicePassword { get; set; }
        public string DevicePasswordList { get; set; }
        public string DeviceMake { get; set; }
        public string PullPrintAppUri { get; set; }
        public string StatisticsServiceUri { get; set; }
        public string WorkflowCard { get; set; }
        public string WorkflowCredentials { get; set; }
        public string CredentialType { get; set; }
        public string CardReaderSupported { get; set; }
        public string HomeScreenButtonName { get; set; }
        public string HomeScreenButtonDescription { get; set; }

        /// <summary>
        /// The label is rebuilt on each read from WorkflowCard and WorkflowCredentials, each
        /// matched case-insensitively on the substring "on". Both on gives "Card_UserPassword",
        /// card alone gives "Card", credentials alone gives "UserPassword", and neither gives an
        /// empty string.
        /// </summary>
        public string Workflow
        {
            get
            {
                string str = string.Empty;
                // WorkflowCard is read first and WorkflowCredentials is read on every path, so
                // both must be non-null or the getter throws.
                if (WorkflowCard.ToLower().Contains("on"))
                {
                    str = "Card";
                    if (WorkflowCredentials.ToLower().Contains("on"))
                        str += "_UserPassword";
                }
                else if (WorkflowCredentials.ToLower().Contains("on"))
                {
                    str = "UserPassword";
                }
                return str;
            }
        }

        public string SecureAssetToken { get; set; }
    }
}
