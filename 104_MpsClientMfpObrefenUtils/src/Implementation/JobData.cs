/*
 * Plain data holders with no behavior. JobData carries a job record's id, type, timestamp and
 * subscription id, and wraps a JobInnerData with the copy count, a status, an event detail and an
 * end flag. The inner record can also hold one printing detail object and one scanning detail
 * object, each with its own counts and status.
 */
using System;

namespace Mps.Client.Mfp.Obrefen.Utils.Implementation
{
    public class JobData
    {
        public string id { get; set; }
        public string jobType { get; set; }
        public JobInnerData data { get; set; }
        public DateTime date { get; set; }
        public string subscriptionId { get; set; }
    }

    public class JobInnerData
    {
        public int copies { get; set; }
        public JobDataPrintingInfo printingInfo { get; set; }
        public JobDataScanningInfo scanningInfo { get; set; }
        public string jobId { get; set; }
        public string eventDetail { get; set; }
        /// <summary>
        /// The same status property name also appears in each detail object, so a status can be
        /// read either here or on the printing or scanning detail.
        /// </summary>
        public string jobStatus { get; set; }
        public bool defactoJobEnd { get; set; }
    }
    
    //The below two classes hold additional obrefen specific data used to provide better error messages when a print job fails.
    public class JobDataPrintingInfo
    {
        public int printedCopies { get; set; }
        public string jobStatus { get; set; }
        public string trayInUse { get; set; }
    }

    public class JobDataScanningInfo
    {
        public int resetOriginalCount { get; set; }
        public int scannedCount { get; set; }
        public string jobStatus { get; set; }
        public int scannedSheetCount { get; set; }
    }
}
