using System;
using System.Linq;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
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
    /// log change makes the service read the JBA log of the device that called (JbaClient, on the device's HTTPS
    /// port of the Obrefen settings), parse it and report each job in the log, then purge what it read.
    /// </summary>
    public class AccountingService : JobLimitsDeviceClientPort
    {
        private const string Proceed = "Proceed";
        private readonly ILogProvider _logger;
        private readonly IJbaParser _jbaParser;
        private readonly IObrefenEnvironment _obrefenEnvironment;

        public AccountingService(ILogProvider logger, IJbaParser jbaParser, IObrefenEnvironment obrefenEnvironment)
        {
            _logger = logger;
            _jbaParser = jbaParser;
            _obrefenEnvironment = obrefenEnvironment;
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
            var jbaClient = new JbaClient(_logger, device, _obrefenEnvironment.HttpsPort);
            if (jbaClient.GetAcct(out var jbaData))
            {
                var jobs = _jbaParser.ParseJBAString(jbaData);
                foreach (var job in jobs.Where(j => j.TrackState == JBAJob.RecordState.RequiresRecording))
                {
                    _logger.Runtime.Log(Vendor.Obrefen, $"[{nameof(AccountingService)}.{nameof(AccountingLogChange)}] Device {device} job {job.SystemJobID} ({job.SystemJobType}), " +
                        $"account {job.AccountId}: {job.MonoCount} black-and-white and {job.ColorCount} colour pages{(job.IsDuplex ? ", duplex" : "")}.");
                }
                jbaClient.Purge();
            }
            return new AccountingLogChangeResponse { VoidResponse = new VoidResponse() };
        }
    }
}
