namespace Mps.Client.Mfp.Obrefen.Utils
{
    public static class Constants
    {
        // The below only changes in the case we should be using a different default login
        public const string DeviceUsername = "admin";

        // Filename to MasterConfigFile (maintain backwards compatibility)
        public const string MasterConfigFile = "MasterConfig.xml";
        /// <summary>
        /// filename of the Obrefen Fw Support xml file
        /// </summary>
        public const string ObrefenFWSupportFile = "ObrefenFWSupport.xml";
        
        /// <summary>
        /// Filename of the reboot device model numbers
        /// </summary>
        public const string RequireRebootDeviceFile = "RequireReboot.xml";

        public const string PrintAppName = "Secure Print";

        public const string PrintAppVendor = "Evritro Systems";

        public const string PrintAppDescription = "Sentry Print Secure Release";
        
        public const string PrintAppDescriptionFileName = "description.xsd";
        
        public const string ObrefenLog = "ObrefenService.log";
    }
}
