using System.Threading.Tasks;

namespace Evritro.Mps.SecureReleaseSettingsService
{
    /// <summary>
    /// Provides a mechanism to check the health of a service.
    /// </summary>
    public interface IHealthCheck
    {
        /// <summary>
        /// Completes when the service is reachable and working; callers treat a faulted task as
        /// unhealthy.
        /// </summary>
        Task HealthCheck();
    }
}
