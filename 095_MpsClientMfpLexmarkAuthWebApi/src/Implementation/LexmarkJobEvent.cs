using System;
using System.Collections.Generic;
using System.Linq;
using Evritro.Mps.SecurePullPrint.iMFP.DataService.Models;
using Mps.Client.Mfp.Lexmark.Auth.WebApi.Contracts;
using Mps.Client.Mfp.Lexmark.Auth.WebApi.Enums;
using Mps.Client.Mfp.Lexmark.Auth.WebApi.Interfaces;

namespace Mps.Client.Mfp.Lexmark.Auth.WebApi.Implementation
{
    /// <summary>A job event of a Lexmark device's tracking beacon (the JobData contract, with its data read).</summary>
    public class LexmarkJobEvent
    {
        public string Id { get; set; }
        public string Date { get; set; }
        public string SubscriptionId { get; set; }
        public LexmarkJobEventData Data { get; set; }
    }

    public class LexmarkJobEventData
    {
        /// <summary>A JobType name: Copy, Scan, ...</summary>
        public string JobType { get; set; }

        /// <summary>What the job's pages were, as the beacon detected them.</summary>
        public List<DetectionEvent> Events { get; set; } = new List<DetectionEvent>();
    }

    public class LexmarkCopyJob : ICopyJob
    {
        public Guid AssetId { get; set; }
        public bool Duplex { get; set; }
        public string PaperSize { get; set; }
        public DocumentTransactionCounts CopyJobCounts { get; set; }
    }

    public class LexmarkScanJob : IScanJob
    {
        public Guid AssetId { get; set; }
        public bool Duplex { get; set; }
        public string PaperSize { get; set; }
        public DocumentTransactionCounts ScanJobCounts { get; set; }
    }

    /// <summary>
    /// Counts a job event's pages: colour and black by each detection's colour mode (JobDetails names), duplex when any
    /// detection was, the paper size of the first that names one. A job whose events count no page gives null.
    /// </summary>
    public class BeaconConversionHelper : IBeaconConversionHelper
    {
        public LexmarkCopyJob TranslateToBeaconCopyJob(Guid assetId, LexmarkJobEvent jobEvent) =>
            Counts(jobEvent) is DocumentTransactionCounts counts
                ? new LexmarkCopyJob { AssetId = assetId, CopyJobCounts = counts, Duplex = Duplex(jobEvent), PaperSize = PaperSize(jobEvent) }
                : null;

        public LexmarkScanJob TranslateToBeaconScanJob(Guid assetId, LexmarkJobEvent jobEvent) =>
            Counts(jobEvent) is DocumentTransactionCounts counts
                ? new LexmarkScanJob { AssetId = assetId, ScanJobCounts = counts, Duplex = Duplex(jobEvent), PaperSize = PaperSize(jobEvent) }
                : null;

        private static DocumentTransactionCounts Counts(LexmarkJobEvent jobEvent)
        {
            var events = jobEvent.Data?.Events ?? new List<DetectionEvent>();
            var pages = events.Sum(e => e.count);
            var color = events.Where(e => Is(e.colorMode, JobDetails.Color)).Sum(e => e.count);
            return pages > 0 ? new DocumentTransactionCounts { Pages = pages, PagesColor = color, PagesBW = pages - color } : null;
        }

        private static bool Duplex(LexmarkJobEvent jobEvent) => jobEvent.Data.Events.Any(e => Is(e.duplexMode, JobDetails.Duplex));

        private static string PaperSize(LexmarkJobEvent jobEvent) =>
            jobEvent.Data.Events.Select(e => e.paperSize).FirstOrDefault(size => !string.IsNullOrEmpty(size));

        private static bool Is(string value, JobDetails detail) => Enum.TryParse<JobDetails>(value, true, out var parsed) && parsed == detail;
    }
}
