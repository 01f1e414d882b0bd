/*
 * Wraps HTTP calls to the secure-print dashboard service, identified to ClientBase by the service
 * details passed from the constructor. Each method builds a request on the inherited Client and
 * reads state, a failover flag, diagnostics text or health status. Health calls are forwarded to
 * the base class.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Flurl;
using Flurl.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Microsoft.Extensions.Logging;
using Evritro.Bases.Client;
using Evritro.Interfaces.Client;

namespace Evritro.SecurePrintDashboard
{
  [GenerateClient(new[] { "Evritro.SecurePrintDashboard.Interfaces" })]
  public class SecurePrintDashboard : ClientBase, ISecurePrintDashboard
  {
    public SecurePrintDashboard(IFlurlClient client, IConfiguration configuration = null, ILogger<SecurePrintDashboard> logger = null) :
      base(new ServiceDetails("secure-print-dashboard", "SecurePrintDashboard", "http://secure-print-dashboard/secure-print-dashboard"), client,
        configuration, logger) {}

    public Task<StateResponse> GetStateAsync(Guid? customerId = null)
    {
      // The anonymous object turns customerId into a query parameter on the state/health path.
      return Client.Request("state", "health").SetQueryParams(new {customerId}).GetJsonAsync<StateResponse>();
    }

    public async Task<bool> GetUseSecurePrintFailoverAsync(Guid customerId, bool noCache = false)
    {
      // The response is read by hand rather than as JSON, because the body is a plain boolean
      // word.
      var response = await Client.Request("state", "useSecurePrintFailover").SetQueryParams(new {customerId, noCache}).GetAsync();
      if (!response.IsSuccessStatusCode)
        return false;
      var resultString = await response.Content.ReadAsStringAsync();
      // TryParse accepts "true" or "false" in any letter case, so a body of "True" yields true,
      // while "yes" or empty text leaves result false.
      bool.TryParse(resultString, out var result);
      return result;
    }

    public Task<string> GetDiagnosticsData()
    {
      return Client.Request(".diagnostics/configuration").GetStringAsync();
    }

    // This explicit interface implementation only hands off to the ClientBase health check.
    Task<HealthStatus> IHealth.GetHealthLiveAsync()
    {
      return base.GetHealthLiveAsync();
    }

    Task<HealthStatus> IHealth.GetHealthReadyAsync()
    {
      return base.GetHealthReadyAsync();
    }
  }
}
