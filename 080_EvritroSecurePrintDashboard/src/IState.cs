using System;
using System.Threading.Tasks;

namespace Evritro.SecurePrintDashboard
{
    /// <summary>
    /// Responsible for working out if secure print failover mode should be entered or exited.
    /// </summary>
    public interface IState
    {
        /// <summary>
        /// Gets the internal state for the specified customer.
        /// </summary>
        /// <param name="customerId">The customer.</param>
        /// <returns>The state, including whether it is healthy.</returns>
        Task<StateResponse> GetStateAsync(Guid? customerId = null);

        /// <summary>
        /// Gets whether failover mode should be used for the specified customer's print jobs.
        /// </summary>
        /// <param name="customerId">The customer ID.</param>
        /// <param name="noCache">Whether to reload customer settings.</param>
        /// <returns>Whether secure print failover mode should be used.</returns>
        Task<bool> GetUseSecurePrintFailoverAsync(Guid customerId, bool noCache = false);
    }
}
