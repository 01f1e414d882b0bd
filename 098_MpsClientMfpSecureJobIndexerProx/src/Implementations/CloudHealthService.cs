/*
 * Reports whether the secure print dashboard says it is healthy, using the dashboard client
 * fetched once from the provider at construction. A missing dashboard counts as healthy, while any
 * exception from the state call counts as unhealthy; both cases are logged.
 */
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using ElteLix.Mps.Client.Mfp;
using ElteLix.Mps.Client.Mfp.Interfaces;
using System;
using System.Threading.Tasks;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Implementations
{
    public class CloudHealthService : ICloudHealthService
    {
        private readonly ILogProvider _logger;
        private readonly Evritro.SecurePrintDashboard.ISecurePrintDashboard? _securePrintDashboard;

        public CloudHealthService(ILogProvider logger, ISecurePrintDashboardProvider securePrintDashboardProvider) 
        {
            _logger = logger;
            _securePrintDashboard = securePrintDashboardProvider.Get();
        }

        /// <summary>
        /// Determine if the cloud may be able to establish a connection to the MFP Controller
        /// </summary>
        public async Task<bool> IsHealthy()
        {
            // The provider holds null when no dashboard URI was configured (see the module's
            // registration), and that case returns true, so an unconfigured dashboard never
            // reports the cloud as down.
            if (_securePrintDashboard == null)
            {
                 _logger.Runtime.LogError(Constants.Vendor.Ralvirix, $"[CloudHealthService.IsHealthy] Tried to check health state of secure print dashboard, but endpoint was not provided.");
                return true;
            }

            try
            {
                var state = await _securePrintDashboard.GetStateAsync();
                return state.IsHealthy;
            }
            catch (Exception ex)
            {
                _logger.Runtime.LogError(Constants.Vendor.Ralvirix, ex, $"[CloudHealthService.IsHealthy] Error getting state from secure print dashboard.");
                return false;
            }
        }
    }
}
