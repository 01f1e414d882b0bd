/*
 * Declares two device operations, Manage and Unmanage, each returning a bool plus an out message.
 */
using Mps.Client.Mfp.Obrefen.Deployment.Schema;


namespace Mps.Client.Mfp.Obrefen.Deployment.Interface
{
    public partial interface IDevice
    {  

        bool Manage(out string msg);

        bool Unmanage(out string msg);

    }
}
