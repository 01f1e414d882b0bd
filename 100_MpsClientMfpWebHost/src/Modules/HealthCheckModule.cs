/*
 * Exposes two health endpoints on a Nancy module. The plain route always answers 200 with an empty
 * text body. The cloud route reads asset and customer ids from request headers and opens a
 * customer context around logging and the health query. It then maps the cloud health service's
 * answer to 200 or NoResponse, and turns any exception from header resolution or the health check
 * into NoResponse as well.
 */
using System;
using Nancy;
using Nancy.Responses;
using ElteLix.Mps.Client.Mfp;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Mps.Client.Mfp.WebHost.Interfaces;

namespace Mps.Client.Mfp.WebHost.Modules
{
	public class HealthCheckModule : NancyModule
	{
		private readonly ILogProvider _logger;
		private readonly ICustomerContextHelper _customerContextHelper;
		private readonly INancyHeaderResolver _nancyHeaderResolver;
		private readonly ICloudHealthService _cloudHealthService;

		public HealthCheckModule(ILogProvider logger,
							 ICustomerContextHelper customerContextHelper,
							 INancyHeaderResolver nancyHeaderResolver,
							 ICloudHealthService cloudHealthService)
		{
			_customerContextHelper = customerContextHelper;
			_logger = logger;
			_nancyHeaderResolver = nancyHeaderResolver;
			_cloudHealthService = cloudHealthService;

			Get["/api/healthcheck"] = parameters =>
			{
				var response = new TextResponse(HttpStatusCode.OK);
				return response;
			};

			// The true argument registers an async route, so the handler receives a cancellation
			// token, which is not passed on to CloudCheck.
			Get["/api/healthcheck/cloud", true] = async (parameters, ct) =>
			{
				return await CloudCheck();
			};
		}

		private async System.Threading.Tasks.Task<Response> CloudCheck()
		{
			string methodName = "HealthCheckModule.CloudCheck";

			try
			{
				var assetId = _nancyHeaderResolver.GetAssetIdFromRequest(Request);
				var customerId = _nancyHeaderResolver.GetCustomerIdFromRequest(Request);

				using (_customerContextHelper.BeginCustomerContext(customerId))
				{
					_logger.Runtime.LogVerbose(Constants.Vendor.Hp, $"[{methodName}] called for customer {customerId} from asset {assetId}");

					// A false result and a caught exception both produce NoResponse, so the status
					// alone does not tell them apart.
					var statusCode = await _cloudHealthService.IsHealthy() ? HttpStatusCode.OK : HttpStatusCode.NoResponse;
					return new Response { StatusCode = statusCode };
				}
			}
			catch (Exception ex)
			{
				_logger.Runtime.LogError(Constants.Vendor.Hp, ex, $"[{methodName}] Error servicing health check request.");
				return new Response { StatusCode = HttpStatusCode.NoResponse };
			}
		}
	}
}
