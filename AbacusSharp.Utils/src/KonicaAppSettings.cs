namespace AbacusSharp.Utils
{
    /// <summary>Who authenticates the user of a pull-print application.</summary>
    public enum eAuthMode
    {
        /// <summary>The MFP's own user authentication.</summary>
        KonicaBuiltIn,
        /// <summary>The Abacus authentication application installed on the MFP.</summary>
        AbacusClientApp
    }

    /// <summary>What installing or removing a pull-print application on a Konica MFP needs.</summary>
    public class PullPrintAppSettings
    {
        public string AdminPassword = string.Empty;
        public eAuthMode AuthentacationMode = eAuthMode.AbacusClientApp;
        public string DeviceIP = string.Empty;
        public string DeviceSerial = string.Empty;
        public int DeviceOpenAPIPort;
        /// <summary>The OpenAPI SDK version the MFP speaks: "2.0", "2.1", "3.5" or "3.6".</summary>
        public string OpenSKDVersion = string.Empty;
        /// <summary>The address the MFP reaches this server at.</summary>
        public string ServerIP = string.Empty;
        public int ServerOpenAPIPort;
        /// <summary>Talk to the MFP's OpenAPI over SSL.</summary>
        public bool UseSSL;
        /// <summary>The browser application shows the print options.</summary>
        public bool EnablePrintOptions;
    }

    /// <summary>What installing or removing the job-log application on a Konica MFP needs.</summary>
    public class KonicaLogApplicationSettings
    {
        public string DeviceIPAddress = string.Empty;
        public int DeviceOpenAPIPort;
        /// <summary>The MFP tells the server when its job-log memory is nearly full.</summary>
        public bool NearFullSettingsNotification;
        public string OpenSDKVersion = string.Empty;
        /// <summary>The address the MFP sends its job log to.</summary>
        public string ServerAddress = string.Empty;
        public string AdminPassword = string.Empty;
        public int ServerPort;
        /// <summary>Talk to the MFP's OpenAPI over SSL.</summary>
        public bool UseSSL;
    }
}
