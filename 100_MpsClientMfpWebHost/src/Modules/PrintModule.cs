/*
 * Serves the print job endpoints for a device: release all, release selected, job summary, job
 * list and delete. Each handler reads the asset, customer and, where needed, vendor from request
 * headers through the header resolver. It then opens a customer context scope, pulls the access
 * token from the header dictionary and calls the jobs service with that token. Results are
 * returned as JSON with 200. The job list also reads per-customer settings for owner display and
 * list size, sorts jobs newest first and decrypts names when cloud authentication is on. Failures
 * are logged and turned by HandleError into a 500 response, or a 503 for network-like errors.
 */
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Mps.Client.Mfp.Service.Commons.Profiling;
using Mps.Client.Mfp.Service.Commons.Profiling.Interfaces;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Mps.Client.Mfp.WebHost.Interfaces;
using Mps.Client.Mfp.WebHost.Model;
using Nancy;
using Nancy.ModelBinding;
using Evritro.Mps.SecurePullPrint.iMFP.DataService.Models;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Web.Commons.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Mps.Client.Mfp.WebHost.Modules
{
    /// <summary>
    /// PrintModule of the application.
    /// </summary>
    /// <seealso cref="Nancy.NancyModule" />
    public class PrintModule : NancyModule
    {
        /// <summary>
        /// Read once from UseCloudAuthentication at construction and fixed for this module
        /// instance; GetJobsAsync uses it to decide whether document names are decrypted.
        /// </summary>
        private readonly bool _jobNamesAreEncrypted;
        private readonly ILogProvider _logger;
        private readonly IProfilingService _profilingService;
        private readonly ISppJobsService _sppJobsService;
        private readonly ISppSettingsService _sppSettingsService;

        private readonly IAuthorizationHeaderParser _authorizationHeaderParser;

        private readonly INancyHeaderResolver _nancyHeaderResolver;
        private readonly IDocumentNameDecrypter _documentNameDecrypter;
        private readonly ICustomerContextHelper _customerContextHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintModule"/> class.
        /// </summary>
        /// <param name="logger">Provides logging resources.</param>
        /// <param name="profilingService">Provides Profiling services</param>
        /// <param name="sppJobsService">Spp Job service</param>
        /// <param name="authorizationHeaderParser">Provides Authorization Header Parser.</param>
        /// <param name="sppEnvironmentService">Provides Spp Environment info.</param>
        /// <param name="sppSettingsService">Provides info about Spp Settings.</param>
        /// <param name="nancyHeaderResolver">Provides the ability to retrieve HTTP Headers.</param>
        /// <param name="documentNameDecrypter">Provides document Name Decrypter service.</param>
        /// <param name="customerContextHelper">Provides the ability to set the logging context specific to customer, asset, and user</param>
        /// <exception cref="System.ArgumentNullException">sppSettingsService</exception>
        public PrintModule(ILogProvider logger,
            IProfilingService profilingService,
            ISppJobsService sppJobsService,
            IAuthorizationHeaderParser authorizationHeaderParser,
            ISecurePullPrintEnvironment sppEnvironmentService,
            ISppSettingsService sppSettingsService,
            INancyHeaderResolver nancyHeaderResolver,
            IDocumentNameDecrypter documentNameDecrypter,
            ICustomerContextHelper customerContextHelper)
        {
            _logger = logger;
            _profilingService = profilingService;
            _sppJobsService = sppJobsService;
            _authorizationHeaderParser = authorizationHeaderParser;
            _nancyHeaderResolver = nancyHeaderResolver;
            // Only the settings service is null-checked; sppEnvironmentService is dereferenced two
            // lines down, so a null one throws during construction instead.
            _sppSettingsService = sppSettingsService ?? throw new ArgumentNullException(nameof(sppSettingsService));
            _customerContextHelper = customerContextHelper;
            _jobNamesAreEncrypted = sppEnvironmentService.UseCloudAuthentication;
            _documentNameDecrypter = documentNameDecrypter;

            // The true flag registers async routes; each lambda awaits a handler that catches its
            // own exceptions.
            Post["api/print/jobs/actions/releaseAll", true] = async (parameters, ct) =>
            {
                return await ReleaseAllJobs();
            };
            Post["api/print/jobs/actions/release", true] = async (parameters, ct) =>
            {
                // Binding runs before Release is entered, so a binding exception propagates to
                // Nancy rather than to Release's catch and HandleError.
                var jobs = this.Bind<ReleaseJobsRequest>();
                return await Release(jobs);
            };
            Get["api/print/jobs/summary", true] = async (parameters, ct) =>
            {
                return await GetJobSummaryAsync();
            };
            Get["api/print/jobs", true] = async (parameters, ct) =>
            {
                return await GetJobsAsync();
            };

            Post["api/print/jobs/actions/delete", true] = async (parameters, ct) =>
            {
                var deleteRequest = this.Bind<DeleteJobsRequest>();
                return await DeleteJobAsync(deleteRequest);
            };
        }

        /// <summary>
        /// Asks the jobs service to release every job on the requesting asset, using the caller's
        /// token and the vendor from the headers.
        /// </summary>
        public async Task<Response> ReleaseAllJobs()
        {
            string methodName = "[PrintModule.ReleaseAllJobs]";

            try
            {
                var assetID = _nancyHeaderResolver.GetAssetIdFromRequest(Request);
                var vendor = _nancyHeaderResolver.GetVendorFromRequest(Request);
                var customerId = _nancyHeaderResolver.GetCustomerIdFromRequest(Request);

                using (_customerContextHelper.BeginCustomerContext(customerId))
                {
                    // Header pairs are copied into a dictionary for the token parser; the result
                    // is null if Request or its Headers are null.
                    var headerInformation = Request?.Headers?.ToDictionary(a => a.Key, a => a.Value);
                    
                    string accessToken = _authorizationHeaderParser.TryRetrieveTokenFromHeader(headerInformation);
                    // Profiling checkpoints keyed by the asset id bracket the service call; the
                    // second one is recorded only if the call completes without throwing.
                    _profilingService.RecordCheckpoint(assetID.ToString(), Category.ReleasePrintJobs, Vendor.All, methodName + " Requesting all print jobs to be released.");

                    ReleaseAllJobsRequest releaseAllRequest = new ReleaseAllJobsRequest();
                    // The release-all request carries only the asset id, resolved from the headers
                    // and not from a body.
                    releaseAllRequest.AssetId = _nancyHeaderResolver.GetAssetIdFromRequest(Request);
                    //Requesting all jobs on asset to be released - so current user may not be the owner 
                    var result = await _sppJobsService.ReleaseAllJobsAsync(new Evritro.Rest.AccessToken() { AccessToken = accessToken }, releaseAllRequest, vendor);

                    _profilingService.RecordCheckpoint(assetID.ToString(), Category.ReleasePrintJobs, Vendor.All, methodName + " All Print Jobs were released successfully.");

                    return Response.AsJson(result, HttpStatusCode.OK);
                }
            }
            catch (Exception e)
            {
                _logger.Runtime.LogError(Vendor.All, e, methodName + " Error releasing All print jobs");
                return HandleError(HttpStatusCode.InternalServerError, e);
            }
        }

        /// <summary>
        /// Releases the jobs named in the bound body for the header asset and returns the service
        /// result as JSON.
        /// </summary>
        public async Task<Response> Release(ReleaseJobsRequest releaseRequest)
        {
            string methodName = "[PrintModule.Release]";

            try
            {
                var assetID = _nancyHeaderResolver.GetAssetIdFromRequest(Request);
                var vendor = _nancyHeaderResolver.GetVendorFromRequest(Request);
                var customerId = _nancyHeaderResolver.GetCustomerIdFromRequest(Request);

                using (_customerContextHelper.BeginCustomerContext(customerId))
                {
                    var headerInformation = Request?.Headers?.ToDictionary(a => a.Key, a => a.Value);
                    
                    string accessToken = _authorizationHeaderParser.TryRetrieveTokenFromHeader(headerInformation);
                    _profilingService.RecordCheckpoint(assetID.ToString(), Category.DeletePrintJobs, Vendor.All, methodName + " Requesting Print Jobs to be released.");

                    // The header asset id overwrites any AssetId sent in the body, so the release
                    // always targets the requesting asset.
                    releaseRequest.AssetId = assetID;
                    var result = await _sppJobsService.ReleaseJobsAsync(new Evritro.Rest.AccessToken() { AccessToken = accessToken }, releaseRequest, vendor);

                    _profilingService.RecordCheckpoint(assetID.ToString(), Category.DeletePrintJobs, Vendor.All, methodName + " Print Jobs were released successfully.");

                    return Response.AsJson(result, HttpStatusCode.OK);
                }
            }
            catch (Exception e)
            {
                _logger.Runtime.LogError(Vendor.All, e, methodName + " Error releasing Print Jobs");
                return HandleError(HttpStatusCode.InternalServerError, e);
            }
        }

        /// <summary>
        /// Builds a count and page total over all jobs on the asset, not only the current user's.
        /// </summary>
        public async Task<Response> GetJobSummaryAsync()
        {
            string methodName = "[PrintModule.GetJobSummaryAsync]";

            try
            {
                var assetID = _nancyHeaderResolver.GetAssetIdFromRequest(Request);
                var customerId = _nancyHeaderResolver.GetCustomerIdFromRequest(Request);

                using (_customerContextHelper.BeginCustomerContext(customerId))
                {
                    var headerInformation = Request?.Headers?.ToDictionary(a => a.Key, a => a.Value);
                    
                    string accessToken = _authorizationHeaderParser.TryRetrieveTokenFromHeader(headerInformation);

                    //Requesting all jobs on asset as this is used to show summary - Display All Job Model same as Job List UI
                    var jobResult = await _sppJobsService.GetAllJobsAsync(new Evritro.Rest.AccessToken() { AccessToken = accessToken }, assetID);

                    // A null service result yields a null response instead of a JSON summary.
                    if (jobResult == null) { return null; }

                    // DocumentCount comes from the service's nullable Count, with null treated as
                    // 0, and does not come from counting Items.
                    var summary = new PrintJobsSummaryModel
                    {
                        DocumentCount = jobResult.Count ?? 0,
                        TotalPageCount = 0
                    };

                    // Pages are summed over the returned items; for example, jobs of 3 and 5 pages
                    // give a TotalPageCount of 8.
                    foreach (var j in jobResult.Items) summary.TotalPageCount += j.TotalPages;

                    return Response.AsJson(summary, HttpStatusCode.OK);
                }
            }
            catch (Exception e)
            {
                _logger.Runtime.LogError(Vendor.All, e, methodName + " Error Retreiving Print Jobs Summary.");
                return HandleError(HttpStatusCode.InternalServerError, e);
            }
        }

        /// <summary>
        /// Returns the asset's jobs, newest first, with names decrypted when required and owners
        /// hidden when the customer setting says so.
        /// </summary>
        public async Task<Response> GetJobsAsync()
        {
            string methodName = "[PrintModule.GetJobsAsync]";

            try
            {
                var assetID = _nancyHeaderResolver.GetAssetIdFromRequest(Request);
                var customerId = _nancyHeaderResolver.GetCustomerIdFromRequest(Request);

                // Both settings are fetched per customer before the context scope opens; the limit
                // is passed to the service to cap how many jobs come back.
                var displayJobOwner = await _sppSettingsService.GetDisplayJobOwnerAsync(customerId);
                var assetJobListLimit = await _sppSettingsService.GetJobRequestLimitAsync(customerId);

                using (_customerContextHelper.BeginCustomerContext(customerId))
                {
                    var headerInformation = Request?.Headers?.ToDictionary(a => a.Key, a => a.Value);
                    var accessToken = _authorizationHeaderParser.TryRetrieveTokenFromHeader(headerInformation);
                    var jobResult = await _sppJobsService.GetJobsAsync(new Evritro.Rest.AccessToken() { AccessToken = accessToken }, assetID, assetJobListLimit);

                    if (jobResult == null) { return null; }

                    // Items becomes a deferred sorted sequence that is enumerated twice, by the
                    // loop and by the JSON serialiser. The loop changes the job objects
                    // themselves, so the serialised list carries those changes.
                    jobResult.Items = jobResult.Items.OrderByDescending(x => x.SubmittedTime);
                    foreach (var job in jobResult.Items)
                    {
                        // Decryption uses the job's Identifier parsed as a Guid; an identifier
                        // that is not a GUID makes Guid.Parse throw, which ends in a 500 response.
                        var decryptedDocumentName = _jobNamesAreEncrypted ? _documentNameDecrypter.Decrypt(job.DocumentName, Guid.Parse(job.Identifier)) : job.DocumentName;
                        job.DocumentName = decryptedDocumentName;
                        // When owner display is off, the owner is replaced with an empty string
                        // rather than removed from the JSON.
                        job.Owner = displayJobOwner ? job.Owner : "";
                    }
                    return Response.AsJson(jobResult.Items, HttpStatusCode.OK);
                }
            }
            catch (Exception e)
            {
                _logger.Runtime.LogError(Vendor.All, e, methodName + " Error Retreiving Print Job List.");
                return HandleError(HttpStatusCode.InternalServerError, e);
            }
        }

        /// <summary>
        /// Passes the bound delete request to the jobs service with the caller's token and returns
        /// the service's JobDelete result.
        /// </summary>
        public async Task<Response> DeleteJobAsync(DeleteJobsRequest deleteJobsRequest)
        {
            string methodName = "[PrintModule.DeleteJobAsync]";

            try
            {
                var assetID = _nancyHeaderResolver.GetAssetIdFromRequest(Request);
                var customerId = _nancyHeaderResolver.GetCustomerIdFromRequest(Request);

                using (_customerContextHelper.BeginCustomerContext(customerId))
                {
                    var headerInformation = Request?.Headers?.ToDictionary(a => a.Key, a => a.Value);
                    string accessToken = _authorizationHeaderParser.TryRetrieveTokenFromHeader(headerInformation);

                    JobDelete jobResult = await _sppJobsService.DeleteJobsAsync(new Evritro.Rest.AccessToken() { AccessToken = accessToken }, deleteJobsRequest);
                    return Response.AsJson(jobResult, HttpStatusCode.OK);
                }
            }
            catch (Exception e)
            {
                _logger.Runtime.LogError(Vendor.All, e, methodName + " Error Retreiving Print Job List.");
                return HandleError(HttpStatusCode.InternalServerError, e);
            }
        }



        /// <summary>
        /// Produces an empty-body response carrying only a status code; the exception text itself
        /// is never sent. For example, "Error connecting to host" matches a phrase and becomes 503.
        /// "Timed out" matches none and stays 500. An empty message with the inner text "Unable to
        /// connect to the remote server" becomes 503.
        /// </summary>
        private Response HandleError(HttpStatusCode statusCode, Exception e)
        {
            var message = e?.Message;

            // For connection exception, the error message will contain "error connecting to", "did not properly respond" or "failed to respond"
            if (!string.IsNullOrEmpty(message))
            {
                // Lower-casing makes the phrase match case-insensitive, so "Failed To Respond"
                // also counts.
                message = message.ToLower();
                if (message.Contains("error connecting to") || message.Contains("did not properly respond") || message.Contains("failed to respond"))
                {
                    message = "errorNetwork";
                }
            }
            // For timeout exception, the inner message will contain "unable to connect";    
            else if (e.InnerException != null && e.InnerException.Message.ToLower().Contains("unable to connect"))
            {
                message = "errorNetwork";
            }

            // "errorNetwork" acts only as a marker that one of the network phrases was found, and
            // it switches the status to 503.
            if (message == "errorNetwork")
            {
                // Network error -> change to 503 status code to indicate the service is unavailable
                statusCode = HttpStatusCode.ServiceUnavailable;
            }

            return new Response { StatusCode = statusCode };
        }
    }
}
