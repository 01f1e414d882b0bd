/*
 * Defines response codes as string constants. Many come in pairs, where the removal case carries
 * an Uninstall suffix, for example DeviceIsLocked and DeviceIsLockedUninstall. Except for
 * ValidateFail, each value equals its member name.
 */
namespace Mps.Client.Mfp.CloudConnector.Constants
{
    /// <summary>
    /// These are const, so their values are compiled into the assemblies that reference them, and
    /// changing one needs those assemblies rebuilt. Renaming a member does not change its string
    /// value.
    /// </summary>
    public static class ResponseCodes
    {
        public const string Secured = "Secured";
        public const string Unsecured = "Unsecured";
        public const string IncorrectAdminPassword = "IncorrectAdminPassword";
        public const string PrinterUncontactable = "PrinterUncontactable";
        public const string InstallFail = "InstallFail";
        public const string UninstallFail = "UninstallFail";
        /// <summary>
        /// The value is "ValidateInstallError", not the member name, so a search for the text that
        /// is sent must use the value.
        /// </summary>
        public const string ValidateFail = "ValidateInstallError";
        public const string Uncontactable = "Uncontactable";
        public const string GeneralInstallError = "GeneralInstallError";
        public const string GeneralUninstallError = "GeneralUninstallError";
        public const string IncompatibleFirmware = "IncompatibleFirmware";
        public const string IncompatibleFirmwareUninstall = "IncompatibleFirmwareUninstall";
        public const string InvalidServerName = "InvalidServerName";
        public const string ExistingAuthAppInstalled = "ExistingAuthAppInstalled";
        public const string DeviceIsLocked = "DeviceIsLocked";
        public const string DeviceIsLockedUninstall = "DeviceIsLockedUninstall";
        public const string InvalidCredentials = "InvalidCredentials";
        public const string InvalidCredentialsUninstall = "InvalidCredentialsUninstall";
        public const string NoExtendedMemory = "NoExtendedMemory";
        public const string NoExtendedMemoryUninstall = "NoExtendedMemoryUninstall";
        public const string SslNotEnabled = "SslNotEnabled";
        public const string SslNotEnabledUninstall = "SslNotEnabledUninstall";
        public const string InvalidSetupFunctionVersion = "InvalidSetupFunctionVersion";
        public const string InvalidSetupFunctionVersionUninstall = "InvalidSetupFunctionVersionUninstall";
        public const string InvalidAuthBrowserFunctionVersion = "InvalidAuthBrowserFunctionVersion";
        public const string InvalidAuthBrowserFunctionVersionUninstall = "InvalidAuthBrowserFunctionVersionUninstall";
        /// <summary>
        /// This pair says PullBrowser, while the similar member in ErrorConditions is named
        /// InvalidPullPrintFunctionVersion.
        /// </summary>
        public const string InvalidPullBrowserFunctionVersion = "InvalidPullBrowserFunctionVersion";
        public const string InvalidPullBrowserFunctionVersionUninstall = "InvalidPullBrowserFunctionVersionUninstall";
        public const string InternalAuthEnabled = "InternalAuthEnabled";
    }
}
