using Microsoft.Extensions.Diagnostics.HealthChecks;
using System.Threading.Tasks;

namespace Evritro.SecurePrintDashboard
{
    /// <summary>
    /// Splits liveness from readiness so a still-initialising instance can report alive without
    /// being counted ready.
    /// </summary>
    public interface IHealth
    {
        /// <summary>
        /// Gets whether the service process is running and able to respond.
        /// </summary>
        Task<HealthStatus> GetHealthLiveAsync();

        /// <summary>
        /// Gets whether the service is ready (fully initialised) or not (still initialising).
        /// </summary>
        Task<HealthStatus> GetHealthReadyAsync();
    }
}
