using Mps.Client.Mfp.Obrefen.Deployment.Schema;
using Evritro.Mps.Client.Mfp.Enums;
using Evritro.Mps.Client.Mfp.Interfaces;


namespace Mps.Client.Mfp.Obrefen.Deployment.Interface
{
    /// <summary>
    /// Contract for putting a device under or out of management.
    /// </summary>
    public interface IDevice
    {  

        /// <summary>
        /// On return, msg holds the outcome text for the caller.
        /// </summary>
        bool Manage(out string msg);

        bool Unmanage(out string msg);

    }
}
