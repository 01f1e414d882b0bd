/*
 * Calls the iMFP data service's REST API through Flurl. Each interface method adds its path to a
 * request started from the injected client's base address and passes a lambda to Send. Send
 * attaches the bearer token and turns HTTP error replies into HttpErrorResponseException. The
 * extension class posts printer-provisioning answers through the same Client property with the
 * same token and error handling. Any implementation of the interface must therefore expose a Flurl
 * client set to the service's base address.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Evritro.Mps.Secure.Printer.Provisioning.ClientModels;
using Evritro.Mps.SecurePullPrint.iMFP.DataService.Models;
using Evritro.Rest;
using Flurl.Http;

namespace Evritro.Mps.SecurePullPrint.iMFP
{
    /// <summary>The iMFP data service of the Secure Pull Print cloud: jobs, settings and device transactions.</summary>
    public interface IiMFPDataServiceClient
    {
        IFlurlClient Client { get; }
        Task<PagedQueryResponse<Job>> GetJobsAsync(string token, Guid assetId, int limit);
        Task<Job> GetJobByIdAsync(string token, Guid jobId);
        Task DeleteJobByIdAsync(string token, Guid jobId);
        Task<JobDelete> DeleteJobsAsync(string token, DeleteJobsRequest request);
        Task<JobRelease> ReleaseJobsAsync(string token, ReleaseJobsRequest request);
        Task<JobRelease> ReleaseAllJobsAsync(string token, ReleaseAllJobsRequest request);
        Task CreateCopyTransactionAsync(string token, CopyTransaction request);
        Task CreateFaxTransactionAsync(string token, FaxTransaction request);
        Task CreateScanTransactionAsync(string token, ScanTransaction request);
        Task<SettingsResponse> GetSettingsAsync(string token);
        Task<SecurePrinterSettingsResponse> GetSecurePrinterSettingsAsync(string token, Guid assetId);
        Task<ThemeResponse> GetThemeAsync(string token, string theme);
    }

    /// <summary>
    /// REST client of the iMFP data service, on the Flurl client given for its base address. Every
    /// call carries the bearer token; an error status throws HttpErrorResponseException.
    /// </summary>
    public class iMFPDataServiceClient : IiMFPDataServiceClient
    {
        /// <summary>
        /// The client is kept as given, and every request is built from it. Its base address and
        /// settings therefore apply to all calls.
        /// </summary>
        public iMFPDataServiceClient(IFlurlClient client)
        {
            Client = client;
        }

        public IFlurlClient Client { get; }

        /// <summary>
        /// For example, GetJobsAsync(t, id, 50) sends GET jobs?assetId=id&amp;limit=50. The query
        /// keys come from the anonymous object's property names, and the JSON reply is read as a
        /// paged list of jobs.
        /// </summary>
        public Task<PagedQueryResponse<Job>> GetJobsAsync(string token, Guid assetId, int limit) =>
            Send(token, r => r.AppendPathSegment("jobs").SetQueryParams(new { assetId, limit }).GetJsonAsync<PagedQueryResponse<Job>>());

        /// <summary>
        /// The Guid is added as one more path segment, giving jobs/{jobId}.
        /// </summary>
        public Task<Job> GetJobByIdAsync(string token, Guid jobId) =>
            Send(token, r => r.AppendPathSegments("jobs", jobId).GetJsonAsync<Job>());

        /// <summary>
        /// Nothing comes back; the HttpResponseMessage overload of Send awaits the DELETE and
        /// throws the reply away.
        /// </summary>
        public Task DeleteJobByIdAsync(string token, Guid jobId) =>
            Send(token, r => r.AppendPathSegments("jobs", jobId).DeleteAsync());

        /// <summary>
        /// The three job actions POST their request as JSON to jobs/actions/delete, release or
        /// releaseAll and read the JSON reply.
        /// </summary>
        public Task<JobDelete> DeleteJobsAsync(string token, DeleteJobsRequest request) =>
            Send(token, r => r.AppendPathSegments("jobs", "actions", "delete").PostJsonAsync(request).ReceiveJson<JobDelete>());

        public Task<JobRelease> ReleaseJobsAsync(string token, ReleaseJobsRequest request) =>
            Send(token, r => r.AppendPathSegments("jobs", "actions", "release").PostJsonAsync(request).ReceiveJson<JobRelease>());

        public Task<JobRelease> ReleaseAllJobsAsync(string token, ReleaseAllJobsRequest request) =>
            Send(token, r => r.AppendPathSegments("jobs", "actions", "releaseAll").PostJsonAsync(request).ReceiveJson<JobRelease>());

        /// <summary>
        /// The copy, fax and scan transactions POST to transactions/{kind}. Only success or failure
        /// matters, so the response message is awaited and thrown away.
        /// </summary>
        public Task CreateCopyTransactionAsync(string token, CopyTransaction request) =>
            Send(token, r => r.AppendPathSegments("transactions", "copy").PostJsonAsync(request));

        public Task CreateFaxTransactionAsync(string token, FaxTransaction request) =>
            Send(token, r => r.AppendPathSegments("transactions", "fax").PostJsonAsync(request));

        public Task CreateScanTransactionAsync(string token, ScanTransaction request) =>
            Send(token, r => r.AppendPathSegments("transactions", "scan").PostJsonAsync(request));

        public Task<SettingsResponse> GetSettingsAsync(string token) =>
            Send(token, r => r.AppendPathSegment("settings").GetJsonAsync<SettingsResponse>());

        /// <summary>
        /// The path is securePrinters/{assetId}/settings, with the asset id in the middle segment.
        /// </summary>
        public Task<SecurePrinterSettingsResponse> GetSecurePrinterSettingsAsync(string token, Guid assetId) =>
            Send(token, r => r.AppendPathSegments("securePrinters", assetId, "settings").GetJsonAsync<SecurePrinterSettingsResponse>());

        /// <summary>
        /// The theme name becomes its own path segment after themes.
        /// </summary>
        public Task<ThemeResponse> GetThemeAsync(string token, string theme) =>
            Send(token, r => r.AppendPathSegments("themes", theme).GetJsonAsync<ThemeResponse>());

        /// <summary>
        /// Each call gets a new request from the shared client, so one call's bearer header is
        /// never left on another. ConfigureAwait(false) keeps the continuation off the caller's
        /// synchronisation context.
        /// </summary>
        internal async Task<T> Send<T>(string token, Func<IFlurlRequest, Task<T>> call)
        {
            try
            {
                return await call(Client.Request().WithOAuthBearerToken(token)).ConfigureAwait(false);
            }
            catch (FlurlHttpException ex) when (ex.Call.Response != null)
            {
                // Only failures that carried an HTTP response are wrapped. Timeouts and connection
                // errors have no response, fail the filter, and propagate as the original
                // FlurlHttpException.
                throw new HttpErrorResponseException(ex.Call.Response);
            }
        }

        /// <summary>
        /// This lets calls with no result reuse the generic Send for the token and error handling
        /// by treating the response message as the result and dropping it.
        /// </summary>
        internal async Task Send(string token, Func<IFlurlRequest, Task<HttpResponseMessage>> call)
        {
            await Send<HttpResponseMessage>(token, call).ConfigureAwait(false);
        }
    }

    /// <summary>The answers of the site service to the cloud's printer provisioning requests.</summary>
    public static class IiMFPDataServiceClientSecurePrinterProvisioningExtensions
    {
        /// <summary>
        /// Each named answer posts its body to securePrinterProvisioning/&lt;fragment&gt;, for
        /// example the installed fragment for an install response.
        /// </summary>
        public static Task SecurePrinterProvisioningInstalledResponseAsync(this IiMFPDataServiceClient client, string token, InstallResponse response) =>
            SecurePrinterProvisioningResponseAsync(client, token, "installed", response);

        public static Task SecurePrinterProvisioningUninstalledResponseAsync(this IiMFPDataServiceClient client, string token, UninstallResponse response) =>
            SecurePrinterProvisioningResponseAsync(client, token, "uninstalled", response);

        public static Task SecurePrinterProvisioningPingResponseAsync(this IiMFPDataServiceClient client, string token, PingResponse response) =>
            SecurePrinterProvisioningResponseAsync(client, token, "ping", response);

        public static Task SecurePrinterProvisioningValidatedInstallResponseAsync(this IiMFPDataServiceClient client, string token, ValidatedInstallResponse response) =>
            SecurePrinterProvisioningResponseAsync(client, token, "validatedInstall", response);

        /// <summary>
        /// The workflow id is put into the fragment, so "wf1" gives the fragment
        /// workflows/wf1/progress.
        /// </summary>
        public static Task SecurePrinterProvisioningExecutionProgressAsync(this IiMFPDataServiceClient client, string token, string workflowId, ExecutionProgress progress) =>
            SecurePrinterProvisioningResponseAsync(client, token, $"workflows/{workflowId}/progress", progress);

        /// <summary>
        /// This cannot use the client's internal Send through the interface, so it repeats the same
        /// token and error translation. Callers therefore see HttpErrorResponseException here as
        /// well.
        /// </summary>
        public static async Task SecurePrinterProvisioningResponseAsync<T>(this IiMFPDataServiceClient client, string token, string callbackUriFragment, T response)
        {
            try
            {
                // Request starts a new request from the client with these segments added to its
                // base address; the body is the response object serialized as JSON.
                await client.Client.Request("securePrinterProvisioning", callbackUriFragment)
                    .WithOAuthBearerToken(token).PostJsonAsync(response).ConfigureAwait(false);
            }
            catch (FlurlHttpException ex) when (ex.Call.Response != null)
            {
                throw new HttpErrorResponseException(ex.Call.Response);
            }
        }
    }
}
