using System.Collections.Generic;
using ElteLix.Mps.Client.Mfp.Deployment.Interface;

namespace Mps.Client.Mfp.Ralvirix.Deployment.Interface
{
    /// <summary>
    /// Provides for consuming the Ralvirix device setup details. This is deserialized json encapsulated within the install parameters
    /// of the DeviceSetupRequest object from the SPS.
    /// </summary>
    /// <seealso cref="ElteLix.Mps.Client.Mfp.Deployment.Interface.IDeviceSetupDetails" />
    public interface IRalvirixDeviceSetupDetails : IDeviceSetupDetails
    {
        /// <summary>
        /// Gets or sets the password list, which if not null is passed to the Smartsdk-Installer
        /// for attempting connection to the device (in this order)
        /// </summary>
        /// <value>
        /// The password list.
        /// </value>
        IList<string> PasswordList { get; set; }
    }
}
