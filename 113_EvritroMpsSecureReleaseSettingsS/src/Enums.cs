namespace Evritro.Mps.SecureReleaseSettingsService
{
    /// <summary>
    /// Represents supported authentication providers for the portal.
    /// </summary>
    public enum AuthenticationProvider
    {
        /// <summary>
        /// Use MPS authentication/login.
        /// </summary>
        Internal,

        /// <summary>
        /// Use OpenId Custom authentication/login.
        /// </summary>
        OpenIdCustom
    }

    /// <summary>
    /// Where callers reach the service. BaseUrl is WellKnownHost on port 8080 followed by BasePath,
    /// so changing the host or the path means changing BaseUrl too, or the two will point at
    /// different places.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The service name.
        /// </summary>
        public const string ServiceName = "SecureReleaseSettingsService";

        /// <summary>
        /// The service well known host name.
        /// </summary>
        public const string WellKnownHost = "secure-release-settings-service";

        /// <summary>
        /// The key used to retrieve the service configuration.
        /// </summary>
        public const string ConfigKey = "SecurePrintDashboard";

        /// <summary>
        /// The base service path.
        /// </summary>
        public const string BasePath = "/SecureReleaseSettingsService";

        /// <summary>
        /// The base service url.
        /// </summary>
        public const string BaseUrl = "http://secure-release-settings-service:8080/SecureReleaseSettingsService";
    }

    /// <summary>
    /// Enum defining the different device login options.
    /// </summary>
    public enum DeviceLoginOption
    {
        /// <summary>
        /// Use one default password for all devices.
        /// </summary>
        UseDefaultDevicePassword,

        /// <summary>
        /// Use known or secret device password.
        /// </summary>
        PerDevicePassword
    }

    /// <summary>
    /// Represents email authentication types.
    /// </summary>
    public enum EmailAuthType
    {
        /// <summary>
        /// Not a specific authentication type. Defaults apply.
        /// </summary>
        Default,

        /// <summary>
        /// Enable authentication.
        /// </summary>
        Enable,

        /// <summary>
        /// Disable authentication.
        /// </summary>
        Disable
    }

    /// <summary>
    /// Indicates whether QR code position.
    /// </summary>
    public enum LabelOrientation
    {
        /// <summary>
        /// Qr code image is on the left and text is on the right.
        /// </summary>
        LeftRight,

        /// <summary>
        /// Qr Code image is on the right and text is on the left.
        /// </summary>
        RightLeft,

        /// <summary>
        /// Qr Code image is on the top and text is on the bottom.
        /// </summary>
        TopBottom,

        /// <summary>
        /// Qr Code image is on the bottom and text is on the top.
        /// </summary>
        BottomTop
    }

    /// <summary>
    /// Represents types of release.
    /// </summary>
    [System.Flags]
    public enum ReleaseType
    {
        /// <summary>
        /// Not a specific release type. Defaults apply.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// SmartDevice
        /// </summary>
        MobileRelease = 1,

        /// <summary>
        /// MiCard/ProxyCard
        /// </summary>
        ProximityCard = 2,

        /// <summary>
        /// Login
        /// </summary>
        UsernameAndPassword = 4,

        /// <summary>
        /// SR25
        /// </summary>
        SR25 = 8
    }

    /// <summary>
    /// Represents job release formats.
    /// </summary>
    public enum ReleaseOptions
    {
        /// <summary>
        /// Optimized list for PageRelease view.
        /// </summary>
        Optimized,

        /// <summary>
        /// List of all jobs on the Server.
        /// </summary>
        AllJobs,

        /// <summary>
        /// Show's SelectJob view on the panel.
        /// </summary>
        SelectFromList
    }

    /// <summary>
    /// Represents job storage locatins.
    /// </summary>
    public enum JobStorageLocations
    {
        /// <summary>
        /// Jobs are stored on premise.
        /// </summary>
        CloudAndOnPremise,

        /// <summary>
        /// Jobs are not stored in the cloud.
        /// </summary>
        OnPremiseOnly
    }

    /// <summary>
    /// Types of character sets.
    /// </summary>
    public enum PinCodeCharSet
    {
        /// <summary>
        /// Pin code includes only numbers.
        /// </summary>
        Numeric,

        /// <summary>
        /// Pin code includes both alphabetic and numeric characters.
        /// </summary>
        AlphaNumeric
    }
}
