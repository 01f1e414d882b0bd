/*
 * Declares asynchronous job operations, each taking an access token and an optional cancellation
 * token. They cover fetching, listing, deleting and releasing jobs, and recording copy, fax and
 * scan transactions.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Evritro.Rest;
using Evritro.Mps.SecurePullPrint.iMFP.DataService.Models;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces
{
    public interface ISppJobsService
    {
        Task DeleteJobByIdAsync(AccessToken token, Guid jobGuid, CancellationToken cancellationToken = default(CancellationToken));

        Task<JobDelete> DeleteJobsAsync(AccessToken token, DeleteJobsRequest deleteJobsRequest,
            CancellationToken cancellationToken = default(CancellationToken));

        Task<Job> GetJobByIdAsync(AccessToken token, Guid jobGuid, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Takes an explicit page limit, while GetAllJobsAsync has none; both return a paged
        /// response scoped to one asset id.
        /// </summary>
        Task<PagedQueryResponse<Job>> GetJobsAsync(AccessToken token, Guid assetId, int limit, CancellationToken cancellationToken = default(CancellationToken));

        Task<PagedQueryResponse<Job>> GetAllJobsAsync(AccessToken token, Guid assetId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Release calls take a vendor string alongside the request and return a JobRelease result,
        /// unlike the transaction calls, which return no value.
        /// </summary>
        Task<JobRelease> ReleaseAllJobsAsync(AccessToken token, ReleaseAllJobsRequest request, string vendor,
            CancellationToken cancellationToken = default(CancellationToken));

        Task<JobRelease> ReleaseJobsAsync(AccessToken token, ReleaseJobsRequest request, string vendor,
            CancellationToken cancellationToken = default(CancellationToken));

        Task TransactCopyJobAsync(AccessToken token, CopyTransaction request,
            CancellationToken cancellationToken = default(CancellationToken));

        Task TransactFaxJobAsync(AccessToken token, FaxTransaction request,
            CancellationToken cancellationToken = default(CancellationToken));

        Task TransactScanJobAsync(AccessToken token, ScanTransaction request,
            CancellationToken cancellationToken = default(CancellationToken));
    }
}
