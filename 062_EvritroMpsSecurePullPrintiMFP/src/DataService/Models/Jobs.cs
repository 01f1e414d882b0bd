/*
 * These are the JSON shapes exchanged with the iMFP data service. They cover held jobs and a paged
 * list of them, requests to release or delete jobs with their per-job outcomes, and the page
 * counts of copy, fax and scan transactions reported from a device. Nullable properties stay null
 * when the JSON omits them. Non-nullable numbers fall back to 0 instead.
 */
using System;
using System.Collections.Generic;

namespace Evritro.Mps.SecurePullPrint.iMFP.DataService.Models
{
    /// <summary>A print job held for its owner.</summary>
    public class Job
    {
        public string Identifier { get; set; }
        public string DocumentName { get; set; }
        public string Owner { get; set; }
        public int TotalPages { get; set; }
        public DateTime? SubmittedTime { get; set; }
    }

    /// <summary>One page of a query's results, with the total count.</summary>
    public class PagedQueryResponse<T>
    {
        public IEnumerable<T> Items { get; set; }
        /// <summary>
        /// Count is nullable, so a reply without a total leaves it null rather than 0, and Items
        /// may hold fewer entries than Count.
        /// </summary>
        public int? Count { get; set; }
    }

    public class ReleaseJobsRequest
    {
        public Guid AssetId { get; set; }
        /// <summary>
        /// IsDownload is nullable, so leaving it unset lets the request go without a value instead
        /// of sending false.
        /// </summary>
        public bool? IsDownload { get; set; }
        /// <summary>
        /// These are the job identifiers, as strings, to release to the device given by AssetId.
        /// </summary>
        public IList<string> JobIds { get; set; }
    }

    public class ReleaseAllJobsRequest
    {
        public Guid AssetId { get; set; }
        public bool? IsDownload { get; set; }
    }

    public class DeleteJobsRequest
    {
        public IList<string> JobIds { get; set; }
    }

    public enum JobReleaseStatus
    {
        Success,
        Failed
    }

    public class JobReleaseResult
    {
        public string Identifier { get; set; }
        /// <summary>
        /// ReleaseStatus is null when the service gives no status for a job, so it is not the same
        /// as Failed.
        /// </summary>
        public JobReleaseStatus? ReleaseStatus { get; set; }
    }

    /// <summary>The outcome of a release, per job.</summary>
    public class JobRelease
    {
        public IList<JobReleaseResult> Jobs { get; set; }
    }

    /// <summary>The outcome of a delete, per job.</summary>
    public class JobDelete
    {
        public IList<string> Jobs { get; set; }
    }

    /// <summary>Page counts of a copy, fax or scan done at a device.</summary>
    public class DocumentTransactionCounts
    {
        /// <summary>
        /// Mono and Color are nullable and can be missing, while the other counts always serialize,
        /// with 0 when not set.
        /// </summary>
        public int? Mono { get; set; }
        public int? Color { get; set; }
        public int Copies { get; set; }
        public int Pages { get; set; }
        public int PagesBW { get; set; }
        public int PagesColor { get; set; }
        public int Sheets { get; set; }
    }

    public class CopyTransaction
    {
        public Guid? AssetId { get; set; }
        public DocumentTransactionCounts Counts { get; set; }
        public bool? Duplex { get; set; }
        public string PaperSize { get; set; }
    }

    public class FaxTransaction
    {
        public Guid? AssetId { get; set; }
        public DocumentTransactionCounts Counts { get; set; }
    }

    public class ScanTransaction
    {
        public Guid? AssetId { get; set; }
        public DocumentTransactionCounts Counts { get; set; }
        public bool? Duplex { get; set; }
        public string PaperSize { get; set; }
        /// <summary>
        /// The destination type is nested in ScanTransaction, so outside code refers to it as
        /// ScanTransaction.ScanDestinationType.
        /// </summary>
        public ScanDestinationType? DestinationType { get; set; }

        /// <summary>Where a scan went.</summary>
        public enum ScanDestinationType
        {
            Email
        }
    }
}
