using System;
using System.Threading;
using System.Threading.Tasks;
using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Evritro.Mps.SecurePullPrint.iMFP;
using Evritro.Mps.SecurePullPrint.iMFP.DataService.Models;
using Evritro.Rest;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Implementations
{
    /// <summary>
    /// Class to wrap calls to the web API controller which manages print/copy/fax tasks
    /// </summary>
    public class SppJobsService : ISppJobsService
    {
        private readonly IiMFPDataServiceClient _dataServiceClient;
        private readonly ICustomerIdResolver _customerIdResolver;
        private readonly ISppSettingsService _sppSettingsService;

        /// <summary>
        /// All three dependencies are required and null-checked.
        /// </summary>
        public SppJobsService(
            ICustomerIdResolver customerIdResolver,
            ISppSettingsService sppSettingsService,
            IiMFPDataServiceClient dataClientService)
        {
            _customerIdResolver = customerIdResolver ?? throw new ArgumentNullException(nameof(customerIdResolver));
            _sppSettingsService = sppSettingsService ?? throw new ArgumentNullException(nameof(sppSettingsService));
            _dataServiceClient = dataClientService ?? throw new ArgumentNullException(nameof(dataClientService));
        }

        /// <summary>
        /// Delete a specific Job by its unique job identifier
        /// </summary>
        /// <param name="token"></param>
        /// <param name="jobGuid"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public Task DeleteJobByIdAsync(AccessToken token, Guid jobGuid, CancellationToken cancellationToken = default(CancellationToken))
		{
			// token is dereferenced here, so a null token throws before any request is made.
			return _dataServiceClient.DeleteJobByIdAsync(token.AccessToken, jobGuid);
		}

        /// <summary>
        /// Delete jobs, as instructed in the specified delete queue msg request.  Internally,
        /// jobs can be managed by either job ID or its document ID.
        /// </summary>
        /// <param name="token"></param>
        /// <param name="deleteJobsRequest"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
		public Task<JobDelete> DeleteJobsAsync(AccessToken token, DeleteJobsRequest deleteJobsRequest, CancellationToken cancellationToken = default(CancellationToken))
		{
			// The request is forwarded as given; whether jobs are matched by job ID or document ID
			// is decided by the contents of deleteJobsRequest.
			return _dataServiceClient.DeleteJobsAsync(token.AccessToken, deleteJobsRequest);
		}

        /// <summary>
        /// Gets a specific Job by its unique job identifier
        /// </summary>
        /// <param name="token"></param>
        /// <param name="jobGuid"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
		public Task<Job> GetJobByIdAsync(AccessToken token, Guid jobGuid, CancellationToken cancellationToken = default(CancellationToken))
		{
			return _dataServiceClient.GetJobByIdAsync(token.AccessToken, jobGuid);
		}

        /// <summary>
        /// Fetches a list of jobs for a single asset up to the specified limit
        /// </summary>
        /// <param name="token"></param>
        /// <param name="assetId">asset Guid</param>
        /// <param name="limit">limit of N jobs to get from server</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<PagedQueryResponse<Job>> GetJobsAsync(AccessToken token, Guid assetId, int limit, CancellationToken cancellationToken = default(CancellationToken))
		{
			// limit is forwarded unchanged to the data service.
			return await _dataServiceClient.GetJobsAsync(token.AccessToken, assetId, limit);
		}

        /// <summary>
        /// Fetches a list of jobs all jobs
        /// </summary>
        /// <param name="token"></param>
        /// <param name="assetId">asset Guid</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<PagedQueryResponse<Job>> GetAllJobsAsync(AccessToken token, Guid assetId, CancellationToken cancellationToken = default(CancellationToken))
		{
			// Passes 0 as the limit to request all jobs through the same call GetJobsAsync makes.
			return await GetJobsAsync(token, assetId, 0, cancellationToken);
        }

        /// <summary>
        /// Performs an operation to "release" a batch of jobs for a given Asset
        /// </summary>
        /// <param name="token"></param>
        /// <param name="request">get data transfer object with asset Guid as a property</param>
        /// <param name="vendor"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<JobRelease> ReleaseAllJobsAsync(AccessToken token, ReleaseAllJobsRequest request, string vendor, CancellationToken cancellationToken = default(CancellationToken))
		{
            // Response Vendor will be iMFP. Getting CustomerId from AssetId is needed to read setting at customer level.
            var customerId = await _customerIdResolver.CustomerIdFromAssetIdAsync(request.AssetId);
            // Any IsDownload value supplied by the caller is overwritten. It is true only when the
            // customer enables pull print and the vendor supports it. The customer ID must be
            // resolved from the asset first, because the setting is stored per customer.
            request.IsDownload = await _sppSettingsService.GetPullPrintEnabledAsync(customerId, vendor);
			return await _dataServiceClient.ReleaseAllJobsAsync(token.AccessToken, request);
		}

        /// <summary>
        /// Performs an operation to "release" a specific set of jobs for a given Asset
        /// </summary>
        /// <param name="token"></param>
        /// <param name="request"></param>
        /// <param name="vendor"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<JobRelease> ReleaseJobsAsync(AccessToken token, ReleaseJobsRequest request, string vendor, CancellationToken cancellationToken = default(CancellationToken))
		{
            // Response Vendor will be iMFP. Getting CustomerId from AssetId is needed to read setting at customer level.
            var customerId = await _customerIdResolver.CustomerIdFromAssetIdAsync(request.AssetId);
            // Same rule as ReleaseAllJobsAsync: the caller's IsDownload value is replaced by the
            // customer setting combined with vendor support.
            request.IsDownload = await _sppSettingsService.GetPullPrintEnabledAsync(customerId, vendor);
			return await _dataServiceClient.ReleaseJobsAsync(token.AccessToken, request);
		}

        /// <summary>
        /// Performs a single copy job using details provided from a MFP print request
        /// </summary>
        /// <param name="token"></param>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
		public Task TransactCopyJobAsync(AccessToken token, CopyTransaction request, CancellationToken cancellationToken = default(CancellationToken))
		{
			// The task is returned without awaiting it, so failures surface when the caller
			// awaits.
			return _dataServiceClient.CreateCopyTransactionAsync(token.AccessToken, request);
		}

        /// <summary>
        /// Performs a single fax job using details provided from a MFP print request
        /// </summary>
        /// <param name="token"></param>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
		public Task TransactFaxJobAsync(AccessToken token, FaxTransaction request, CancellationToken cancellationToken = default(CancellationToken))
		{
			return _dataServiceClient.CreateFaxTransactionAsync(token.AccessToken, request);
		}

        /// <summary>
        /// Performs a single scan job using details provided from a MFP print request
        /// </summary>
        /// <param name="token"></param>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
		public Task TransactScanJobAsync(AccessToken token, ScanTransaction request, CancellationToken cancellationToken = default(CancellationToken))
		{
			return _dataServiceClient.CreateScanTransactionAsync(token.AccessToken, request);
		}
    }
}
