using System.ComponentModel;

namespace Mps.Client.Mfp.Obrefen.Utils.Enum
{
    /// <summary>
    /// Enum used to describe the device status 
    /// </summary>
    public enum DeviceStatus
    {
        /// <summary>
        /// Device is managed friendly to the end user
        /// </summary>
        Managed,
        /// <summary>
        /// Device is managed but does not have access control panel mode. Therefor, the end user need to setup the access
        ///  control mode manually.
        /// </summary>
        [Description("Managed, requires Manual Setup")]
        Managed_Manual_Setup,
        /// <summary>
        /// Device is not managed
        /// </summary>
        Unmanaged,
        /// <summary>
        /// Device status is unknown. Unkown happens for many reasons e.g. timeouts, errors, or unvalidated assumptions 
        /// </summary>
        Unknown,
        /// <summary>
        /// Device managed with errors e.g. security profile defined but not found on device 
        /// </summary>
        Error,
        /// <summary>
        /// unsupported imaging service
        /// </summary>
        Unsupported
    }
}
