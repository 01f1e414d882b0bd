/*
 * Contract for asynchronously producing the service's diagnostics data as one string.
 */
using System.Threading.Tasks;

namespace Evritro.SecurePrintDashboard
{
    public interface IDiagnostics
    {
        Task<string> GetDiagnosticsData();
    }
}
