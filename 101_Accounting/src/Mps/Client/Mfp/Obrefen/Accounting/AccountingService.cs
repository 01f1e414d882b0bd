using System;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Obrefen.ConvAuth;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using Mps.Client.Mfp.Obrefen.Utils;
using Mps.Client.Mfp.Obrefen.Utils.Interface;
using Mps.Client.Mfp.Obrefen.Utils.Parsers;
using Mps.Client.Mfp.Obrefen.Utils.Schemata;
using Mps.Client.Mfp.Service.Commons.Web.Implementation;

namespace Mps.Client.Mfp.Obrefen.Accounting
{
    /// <summary>
    /// The job limits and accounting service an Obrefen device calls (JobLimitsDeviceClientPort). A job approval
    /// request is parsed into the log (owner, account, counts, paper size) and the job may proceed. An accounting
    /// log change makes the service find the calling device's asset and HTTPS port in its convenience
    /// authentication path (SNMP, as the deployment set it) and record the device's JBA log as the device session
    /// user's copy and scan transactions, as ConvAuth records it at a sign-in, which purges the log. Without a
    /// signed-in user the log waits for the next sign-in.
    /// </summary>
    public class AccountingService : JobLimitsDeviceClientPort
    {
        private const string Proceed = "Proceed";
        private readonly ILogProvider _logger;
        private readonly IObrefenEnvironment _obrefenEnvironment;
        private readonly ISessionService _sessionService;
        private readonly ConvAuthService _convAuthService;

        public AccountingService(ILogProvider logger, IObrefenEnvironment obrefenEnvironment, ISessionService sessionService, ConvAuthService convAuthService)
        {
            _logger = logger;
            _obrefenEnvironment = obrefenEnvironment;
            _sessionService = sessionService;
            _convAuthService = convAuthService;
        }

        public JobApprovalResponse JobApproval(JobApprovalRequest request)
        {
            var payload = request.JobApprovalRequest1?.JobApprovalRequestPayload;
            if (payload == null)
                throw new ArgumentException("The job approval request holds no job limits payload.");
            new JobLimitsJobParser(_logger.Runtime).CreateJobFromRequest(payload);
            _logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(AccountingService)}.{nameof(JobApproval)}] Job {payload.JobIdentifier?.JobIdentifierString} ({payload.JobType}) may proceed.");
            return new JobApprovalResponse
            {
                JobApprovalResponse1 = new JobApprovalResponseBody
                {
                    JobApprovalUpdateRequestPayload = new JobApprovalUpdateRequestPayload
                    {
                        schemaVersion = new schemaVersion1(),
                        ProceedState = Proceed,
                        JobIdentifier = payload.JobIdentifier,
                        JobType = payload.JobType,
                        GenerateInfoScreen = false,
                        GenerateInfoScreenSpecified = true
                    }
                }
            };
        }

        public AccountingLogChangeResponse AccountingLogChange(AccountingLogChangeRequest request)
        {
            var device = new WcfRequestDataResolver().GetIpAddress();
            ConvAuthService.InitializeSnmpClient(device, string.Empty, _obrefenEnvironment, _logger).getServerPath(out var path);
            var asset = ConvAuthQueryParams.Parse(path?.Substring(path.IndexOf('?') + 1) ?? string.Empty);
            var session = asset == null ? null : _sessionService.GetSessionAsync(asset.AssetId).Result;
            if (session?.User?.AccessToken == null)
                _logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(AccountingService)}.{nameof(AccountingLogChange)}] Device {device} has no signed-in user; its JBA log waits for the next sign-in.");
            else
                _convAuthService.RecordJbaRecords(device, asset.HttpsPort, asset.AssetId, session.User.AccessToken).Wait();
            return new AccountingLogChangeResponse { VoidResponse = new VoidResponse() };
        }
    }
}
