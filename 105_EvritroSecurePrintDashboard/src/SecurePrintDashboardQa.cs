/*
 * Extends the dashboard client with QA calls that force or clear a customer's state by POSTing to
 * qa path segments.
 */
using Flurl.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Evritro.Bases.Client;

namespace Evritro.SecurePrintDashboard
{
  [GenerateClient(new[] { "Evritro.SecurePrintDashboard.Interfaces" }, className: nameof(SecurePrintDashboardQa))]
  public class SecurePrintDashboardQa : SecurePrintDashboard, IStateQa
  {
    public SecurePrintDashboardQa(IFlurlClient client, IConfiguration configuration = null, ILogger<SecurePrintDashboard> logger = null) : base(client, configuration, logger) {}

    public void ForceState(string customerId, bool state)
    {
      // Each argument becomes a path segment, such as qa/force/{customerId}/True; the task is
      // discarded, so the method returns before the POST completes.
      _ = Client.Request("qa", "force", customerId, state).PostAsync();

    }

    public void ClearState(string customerId)
    {
      _ = Client.Request("qa", "clear", customerId).PostAsync();
    }
  }
}
