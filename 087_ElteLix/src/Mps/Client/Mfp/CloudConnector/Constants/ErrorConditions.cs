/*
 * Holds lower-case text fragments as string constants. Several are very short, such as "password"
 * or "ssl enabled", and many member names also appear in ResponseCodes.
 */
namespace Mps.Client.Mfp.CloudConnector.Constants
{
    /// <summary>
    /// Being const, these values are copied into each assembly that uses them, so a changed text
    /// takes effect there only after that assembly is rebuilt.
    /// </summary>
    public static class ErrorConditions
    {
        public const string PrinterUncontactable = "can't communicate with device";
        /// <summary>
        /// Unlike the other members, this one has no entry of the same name in ResponseCodes.
        /// </summary>
        public const string HpPrinterUncontactable = "can't communicate with hp device.";
        public const string IncompatibleFirmware = "unable to install secure print because the device firmware is too old";
        public const string InvalidServerName = "fully qualified domain name has changed since installation and invalidated the configuration";
        public const string DeviceIsLocked = "device is currently locked";
        public const string InvalidCredentials = "credentials are invalid";
        public const string NoExtendedMemory = "extended memory";
        public const string SslNotEnabled = "ssl enabled";
        public const string InvalidSetupFunctionVersion = "setup function version";
        public const string InvalidAuthBrowserFunctionVersion = "authentication browser function version";
        public const string InvalidPullPrintFunctionVersion = "pull print browser function version";
        public const string ExistingAuthAppInstalled = "existing authentication";
        public const string IncorrectAdminPassword = "password";
        public const string InternalAuthEnabled = "internal authentication is enabled";
    }
}
