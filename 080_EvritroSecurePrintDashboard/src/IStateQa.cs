namespace Evritro.SecurePrintDashboard
{
    /// <summary>
    /// Support for state QA API endpoints.
    /// </summary>
    public interface IStateQa
    {
        /// <summary>
        /// Forces the solution's global state to maintain a healthy or unhealthy state.
        /// </summary>
        /// <param name="customerId">The customer to force the state for, or <c>null</c> to force all customers' state.</param>
        /// <param name="state">Whether to force a healthy or unhealthy state.</param>
        void ForceState(string customerId, bool state);

        /// <summary>
        /// Clears the QA state, resuming normal operation of the solution.
        /// </summary>
        /// <param name="customerId">The customer to clear the state for, or <c>null</c> to clear all customers' QA state.</param>
        void ClearState(string customerId);
    }
}
