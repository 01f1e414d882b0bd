/*
 * Declares a parameterless accessor returning an ISecurePrintDashboard instance.
 */
using Evritro.SecurePrintDashboard;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces
{
    public interface ISecurePrintDashboardProvider
    {
        ISecurePrintDashboard Get();
    }
}
