/*
 * Receives job-tracking beacons posted by a device and records copy and scan usage against the
 * signed-in user. JobData reads the asset id from the request headers and looks up the customer
 * for logging. It exchanges the bearer token in the Authorization header for the stored access
 * token and passes the event to ProcessBeaconData. That method checks its inputs and picks a path
 * from the event's job type. It converts the event through the beacon conversion helper and
 * submits a copy or scan transaction to the jobs service. The reply has no body: 200 when a
 * transaction was submitted, 500 for every other outcome, exceptions included.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using Mps.Client.Mfp.Lexmark.Auth.WebApi.Enums;
using Mps.Client.Mfp.Lexmark.Auth.WebApi.Implementation;
using Mps.Client.Mfp.Lexmark.Auth.WebApi.Interfaces;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using Evritro.Mps.SecurePullPrint.iMFP.DataService.Models;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Web.Commons.Interface;

namespace Mps.Client.Mfp.Lexmark.Auth.WebApi.Controllers
{
    /// <summary>
    /// Tracking controller for Lexmark Tracking Beacon
    /// </summary>
    public class LexmarkTrackingController : ApiController
    {
        private readonly ILogProvider _logger;
        /// <summary>
        /// Records copy and scan transactions under the caller's access token.
        /// </summary>
        private readonly ISppJobsService _sppJobsService;
        private readonly ISessionService _sessionService;
        private readonly IAuthorizationHeaderParser _authorizationHeaderParser;
        /// <summary>
        /// Turns a raw job event into copy or scan job data; a null result means the event cannot
        /// be recorded.
        /// </summary>
        private readonly IBeaconConversionHelper _beaconConversionHelper;
        private readonly IDeviceRequestHeaderParser _deviceRequestHeaderParser;

        /// <summary>
        /// constructor with injection.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="sessionService"></param>
        /// <param name="authorizationHeaderParser"></param>
        /// <param name="sppJobsService"></param>
        /// <param name="deviceRequestHeaderParser"></param>
        /// <param name="beaconConversionHelper"></param>
        public LexmarkTrackingController(
            ILogProvider logger,
            ISessionService sessionService,
            IAuthorizationHeaderParser authorizationHeaderParser,
            ISppJobsService sppJobsService,
            IDeviceRequestHeaderParser deviceRequestHeaderParser,
            IBeaconConversionHelper beaconConversionHelper)
        {
            _logger = logger;
            _sessionService = sessionService;
            _authorizationHeaderParser = authorizationHeaderParser;
            _sppJobsService = sppJobsService;
            _beaconConversionHelper = beaconConversionHelper;
            _deviceRequestHeaderParser = deviceRequestHeaderParser;
        }

        /// <summary>
        /// Jobs Data POST - api/Tracking/jobData
        /// </summary>
        /// <param name="jobData"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("api/tracking/jobData")]
        public async Task<HttpResponseMessage> JobData([FromBody] LexmarkJobEvent jobData)
        {
            // Stays false unless ProcessBeaconData returns true, so any exception below yields
            // 500.
            var result = false;

            try
            {
                var assetId = _deviceRequestHeaderParser.GetAssetIdFromRequestHeaders(Request.Headers);

                _logger.Runtime.LogVerbose(Vendor.Lexmark, $"[LexmarkTrackingController.JobData] Content is: {jobData}");

                // The customer id only appears in log lines; processing does not use it.
                var customerId = await _sessionService.GetCustomerIdAsync(assetId, CancellationToken.None);

                // The bearer token from the Authorization header is exchanged for the access token
                // stored with the session; a null token is rejected later in ProcessBeaconData.
                var bearerToken = _authorizationHeaderParser
                    .GetBearerTokenFromAuthorizationHeader(Request.Headers);

                var token = await _sessionService.GetAccessTokenAsync(bearerToken);

                // Reads jobData.Id, and the next call reads jobData.Data.JobType, before the null
                // checks in ProcessBeaconData, so a missing body or Data throws here and ends as
                // 500.
                _logger.Runtime.LogVerbose(Vendor.Lexmark, $"[LexmarkTrackingController.JobData] Customer id: {customerId} Asset Id: {assetId} Event Id: {jobData.Id}");

                result = await ProcessBeaconData(
                    assetId,
                    jobData,
                    token,
                    jobData.Data.JobType);

                if (result)
                {
                    _logger.Runtime.LogVerbose(Vendor.Lexmark, $"[LexmarkTrackingController.JobData] completed successfully. Customer id: {customerId} Asset Id: {assetId} Event Id: {jobData.Id}");
                }
                else
                {
                    _logger.Runtime.LogVerbose(Vendor.Lexmark, $"[LexmarkTrackingController.JobData] returned false!!!! Customer id: {customerId} Asset Id: {assetId} Event Id: {jobData.Id}");
                }
            }
            catch (Exception exception)
            {
                _logger.Runtime.LogError(Vendor.Lexmark, exception, "[LexmarkTrackingController.JobData] exception caught: ");
            }

            // Only the status code is sent back; 500 also covers validation failures, unsupported
            // job types and exceptions.
            return result
                ? Request.CreateResponse(HttpStatusCode.OK)
                : Request.CreateResponse(HttpStatusCode.InternalServerError);
        }

        /// <summary>
        /// Returns true only after a copy or scan transaction has been submitted; each rejection
        /// logs an error and returns false. Exceptions from the conversion helper or the jobs
        /// service are not caught here and reach the catch in JobData.
        /// </summary>
        private async Task<bool> ProcessBeaconData(
            Guid assetId,
            LexmarkJobEvent jobData,
            Evritro.Rest.AccessToken token,
            string jobType)
        {
            // Guid.Empty counts as missing, so an empty asset id from the headers is rejected.
            if (jobData == null || token == null || jobType == null || assetId == Guid.Empty)
            {
                _logger.Runtime.LogError(Vendor.Lexmark, $"[LexmarkTrackingController.ProcessBeaconData] A required value was null. assetId: {assetId} jobData exists: {jobData != null} access token exists: {token != null} jobtype: {jobType}.");
                return false;
            }

            // Matching is case-sensitive and numeric text also parses, so "Scan" and "1" both
            // select Scan while "scan" matches no name.
            Enum.TryParse<JobType>(jobType, out var convertedJobType);

            if (convertedJobType == JobType.Copy)
            {
                var beaconCopyJob = _beaconConversionHelper
                    .TranslateToBeaconCopyJob(assetId, jobData);

                if (beaconCopyJob == null)
                {
                    _logger.Runtime.LogError(Vendor.Lexmark, $"[LexmarkTrackingController.ProcessBeaconData] Unable to record copy data for assetId: {assetId}");
                    return false;
                }

                // Counts, duplex flag and paper size come from the converted job; the asset id
                // from the header is reused.
                var copyTransaction = new CopyTransaction
                {
                    AssetId = assetId,
                    Counts = beaconCopyJob.CopyJobCounts,
                    Duplex = beaconCopyJob.Duplex,
                    PaperSize = beaconCopyJob.PaperSize
                };

                await _sppJobsService
                    .TransactCopyJobAsync(
                        token,
                        copyTransaction);

                // Returning true here makes JobData answer 200.
                return true;
            }

            if (convertedJobType == JobType.Scan)
            {
                var beaconScanJob = _beaconConversionHelper
                    .TranslateToBeaconScanJob(assetId, jobData);
                if (beaconScanJob == null)
                {
                    _logger.Runtime.LogError(Vendor.Lexmark, $"[LexmarkTrackingController.ProcessBeaconData] Unable to record scan data for assetId: {assetId}");
                    return false;
                }

                // The scan destination is always recorded as email, whatever the event holds.
                var scanTransaction = new ScanTransaction
                {
                    AssetId = assetId,
                    Counts = beaconScanJob.ScanJobCounts,
                    Duplex = beaconScanJob.Duplex,
                    PaperSize = beaconScanJob.PaperSize,
                    DestinationType = ScanTransaction.ScanDestinationType.Email
                };

                await _sppJobsService
                    .TransactScanJobAsync(
                        token,
                        scanTransaction);

                return true;
            }

            // Print, FaxSend, FaxReceive and Staple reach this point and produce 500.
            _logger.Runtime.LogError(Vendor.Lexmark, $"[LexmarkTrackingController.ProcessBeaconData] Unexpected tracking job type for assetId: {assetId} job type: {jobType}");
            return false;
        }
    }
}
