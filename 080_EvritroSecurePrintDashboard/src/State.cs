/*
 * Data shapes for state calls: a customer identifier as a string in, and a single health flag out.
 */
namespace Evritro.SecurePrintDashboard
{
    #region Requests

    public class StateRequest
    {
        public string CustomerId { get; set; }
    }
    #endregion

    #region Responses

    public class StateResponse
    {
        public bool IsHealthy { get; set; }
    }
    #endregion
}
