namespace DRADEVIO.OpenAPISDK.CommonLibrary.Facade.DeviceInfos
{
    /// <summary>
    /// User authentication
    /// </summary>
    public enum UserAuthenticationType
    {
        /// <summary>
        /// Off
        /// </summary>
        Off = 1,
        /// <summary>
        /// External server
        /// </summary>
        ExternalServer = 2,
        /// <summary>
        /// MFP
        /// </summary>
        Mfp = 3,
        /// <summary>
        /// Relay servere
        /// </summary>
        RelayServer = 4,
        /// <summary>
        /// MFP and external server
        /// </summary>
        MFPandExternalserver = 5,
        /// <summary>
        /// MFP and Relay server
        /// </summary>
        MfpandRelayServer = 6,
        /// <summary>
        /// Undefined
        /// </summary>
        Undefined = -1,
    }
    /// <summary>
    /// Track authentication
    /// </summary>
    public enum TrackAuthenticationType
    {
        /// <summary>
        /// Off
        /// </summary>
        Off = 1,
        /// <summary>
        /// Account name and password
        /// </summary>
        AcountNameAndPassword = 2,
        /// <summary>
        /// Password only
        /// </summary>
        PasswordOnly = 3,
        /// <summary>
        /// Sync user authentication
        /// </summary>
        SyncUserAuthentication = 4,
        /// <summary>
        /// Undefined
        /// </summary>
        Undefined = -1,
    }
}
