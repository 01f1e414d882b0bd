/*
 * Turns the completion report of one device job into per-account click totals. The constructor
 * keeps the job-completed details and the user credentials. The read-only properties cast the job
 * results to their shared base type to expose device info, job mode and status. limitsViolation
 * scans a canceled job's error list for an over-limit code. ExtractClickCounts seeds a click
 * record with the account number, then GetClicks picks the paper-out list for the job's results
 * type and passes each entry to RecordFromResourcePaperType, which picks a counter with
 * JobModeToCounter, filters with CountThisPaperType and adds the sheet count to the matching
 * field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;

namespace AbacusAuth
{
    /// <summary>
    /// Holds no totals of its own: each call of ExtractClickCounts builds a new record from the
    /// stored job details, so two calls on unchanged inputs give two equal, independent results.
    /// </summary>
    public class TorvalixClickExtractor
    {
        /// <summary>
        /// Completed-job report whose JobResults must be one of the four result types GetClicks
        /// accepts; every property below except userinfo and accountId reads through it.
        /// </summary>
        MFPWebService.DETAILS_ON_JOB_COMPLETED_TYPE _jobCompletedDetails;
        /// <summary>
        /// Credentials for the job's user; accountId parses and rewrites the accountid string held
        /// here.
        /// </summary>
        MFPWebService.CREDENTIALS_BASE_TYPE _userinfo;

        /// <summary>
        /// Stores both arguments as given, with no null checks, so a null argument only surfaces
        /// when a property or ExtractClickCounts reads it.
        /// </summary>
        public TorvalixClickExtractor(MFPWebService.DETAILS_ON_JOB_COMPLETED_TYPE jcd, MFPWebService.CREDENTIALS_BASE_TYPE userinfo)
        {
            _jobCompletedDetails = jcd;
            _userinfo = userinfo;            
        }

        public MFPWebService.DETAILS_ON_JOB_COMPLETED_TYPE jobdetails
        {
            get
            {
                return _jobCompletedDetails;
            }
        }

        public MFPWebService.DEVICE_INFO_TYPE deviceinfo
        {
            get
            {
                // The cast to the base results type succeeds for any derived results type; a
                // JobResults of an unrelated type makes it throw InvalidCastException.
                MFPWebService.JOB_RESULTS_BASE_TYPE baseresults = 
                    (MFPWebService.JOB_RESULTS_BASE_TYPE)_jobCompletedDetails.JobResults;
                return baseresults.deviceinfo;
            }
        }

        public MFPWebService.CREDENTIALS_BASE_TYPE userinfo
        {
            get
            {
                return _userinfo;
            }
        }

        /// <summary>
        /// Read by JobModeToCounter once per paper entry, so this mode's sysname decides which
        /// counter set every sheet of the job goes to.
        /// </summary>
        public MFPWebService.JOB_MODE_TYPE jobmode
        {
            get
            {
                MFPWebService.JOB_RESULTS_BASE_TYPE baseresults =
                    (MFPWebService.JOB_RESULTS_BASE_TYPE)_jobCompletedDetails.JobResults;
                return baseresults.jobmode;
            }
        }

        public MFPWebService.E_JOB_STATUS_TYPE status
        {
            get
            {
                MFPWebService.JOB_RESULTS_BASE_TYPE baseresults =
                    (MFPWebService.JOB_RESULTS_BASE_TYPE)_jobCompletedDetails.JobResults;
                // Reads the status nested inside jobstatus; a null jobstatus makes this throw
                // NullReferenceException.
                return baseresults.jobstatus.status;
            }
        }

        /// <summary>
        /// ExtractClickCounts reads this first, so an accountid that is not a plain decimal string
        /// stops extraction before any clicks are counted.
        /// </summary>
        public uint accountId
        {
            get
            {
                // uint.Parse accepts only decimal text in 0 to 4294967295: "42" gives 42, while
                // null, "-1" or "abc" throw.
                return uint.Parse(_userinfo.accountid);
            }
            set
            {
                // Stores the decimal text, so 42 becomes "42" and parses back to the same value on
                // the next read.
                _userinfo.accountid = value.ToString();
            }
        }

        public bool limitsViolation
        {
            get
            {
                // Stays false for any status other than JB_CANCELED, so a job that finished
                // another way never reports a limits violation here, whatever errors it carries.
                bool ret = false;

                MFPWebService.JOB_RESULTS_BASE_TYPE baseresults =
                    (MFPWebService.JOB_RESULTS_BASE_TYPE)_jobCompletedDetails.JobResults;
                if (baseresults.jobstatus.status == MFPWebService.E_JOB_STATUS_TYPE.JB_CANCELED)
                {
                    // The cast assumes a canceled job's details are the error-details type; any
                    // other details type makes it throw InvalidCastException.
                    MFPWebService.JOB_STATUS_DETAILS_ERROR_TYPE details =
                        (MFPWebService.JOB_STATUS_DETAILS_ERROR_TYPE)baseresults.jobstatus.details;
                    MFPWebService.ERROR_TYPE[] errorlist = details.errorList;
                    // Stops at the first CDMNG_OVER_LIMIT code, so one match among several errors
                    // is enough; a null errorList makes the foreach throw.
                    foreach (MFPWebService.ERROR_TYPE t in errorlist)
                    {
                        if (t.code == MFPWebService.E_TORVALIX_ERROR_MAINCODE_TYPE.CDMNG_OVER_LIMIT)
                        {
                            ret = true;
                            break;
                        }
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Counter categories that RecordFromResourcePaperType switches on; NOT_TRACKED has no case
        /// there, so paper under it adds nothing.
        /// </summary>
        private enum E_TORVALIX_COUNTER {COPY=0, PRINT, LIST_PRINT, SCAN, FAX_SEND, FAX2_SEND, IFAX_SEND, DOCFILING, SCAN_TO_HDD, NOT_TRACKED}

        public AcctDALC.DALC_ACCT_CLICKCNTS ExtractClickCounts()
        {
            // A new record per call; only the account number is set before counting, and every
            // total then changes only through additions in RecordFromResourcePaperType.
            AcctDALC.DALC_ACCT_CLICKCNTS clicks = new AcctDALC.DALC_ACCT_CLICKCNTS();
            clicks.uiAccountNb = accountId;

            // Passed by ref so the additions made in the helpers land in this local variable,
            // whether the record type is a class or a struct.
            GetClicks(ref clicks);

            return clicks;
        }

        /// <summary>
        /// Only the paper-out list is read for each results type; every other resource list is
        /// ignored.
        /// </summary>
        private void GetClicks(ref AcctDALC.DALC_ACCT_CLICKCNTS clicks)
        {
            MFPWebService.RESOURCE_PAPER_TYPE[] papertypereslist = null;
            // Copy, print, scan and document-filing results are the accepted types; any other
            // type, and a null JobResults since the is-tests are then false, reaches the throw
            // below.
            if (_jobCompletedDetails.JobResults is MFPWebService.JOB_RESULTS_COPY_TYPE)
            {
                MFPWebService.JOB_RESULTS_COPY_TYPE copyresults =
                    (MFPWebService.JOB_RESULTS_COPY_TYPE)_jobCompletedDetails.JobResults;
                papertypereslist = copyresults.resources.paperout;
            }
            else if (_jobCompletedDetails.JobResults is MFPWebService.JOB_RESULTS_PRINT_TYPE)
            {
                MFPWebService.JOB_RESULTS_PRINT_TYPE printresults =
                    (MFPWebService.JOB_RESULTS_PRINT_TYPE)_jobCompletedDetails.JobResults;
                // Print results' resources are cast to the copy resource-list type to reach
                // paperout; print resources of another type make this throw InvalidCastException.
                papertypereslist = ((MFPWebService.RESOURCE_LIST_COPY_TYPE)printresults.resources).paperout;
            }
            else if (_jobCompletedDetails.JobResults is MFPWebService.JOB_RESULTS_SCAN_TYPE)
            {
                MFPWebService.JOB_RESULTS_SCAN_TYPE scanresults =
                    (MFPWebService.JOB_RESULTS_SCAN_TYPE)_jobCompletedDetails.JobResults;
                papertypereslist = scanresults.resources.paperout;
            }
            else if (_jobCompletedDetails.JobResults is MFPWebService.JOB_RESULTS_DOCFILING_TYPE)
            {
                MFPWebService.JOB_RESULTS_DOCFILING_TYPE scanresults =
                    (MFPWebService.JOB_RESULTS_DOCFILING_TYPE)_jobCompletedDetails.JobResults;
                papertypereslist = scanresults.resources.paperout;
            }
            else
            {
                // Thrown before any counting, so the caller gets no partial record for an
                // unsupported job.
                throw new Exception("Unexpected job results type");
            }


            // A null paper-out list is allowed and leaves the record with only its account number
            // set.
            if (papertypereslist != null)
            {
                foreach (MFPWebService.RESOURCE_PAPER_TYPE pt in papertypereslist)
                {
                    // Each entry is judged and counted on its own: a copy job with one MONOCHROME
                    // entry of 3 sheets and one FULL-COLOR entry of 2 adds 3 to lCopyMono and 2 to
                    // lCopyFc.
                    RecordFromResourcePaperType(ref clicks, pt);
                }
            }

        }

        /// <summary>
        /// This might just be one part of a complex job.
        /// Resource attributes can be copies of color, single/tray,etc....
        /// Each type of of responsible for a number of clicks.
        /// Thus we have to look at all the properties listed for each resource....
        /// </summary>
        private void RecordFromResourcePaperType(ref AcctDALC.DALC_ACCT_CLICKCNTS clicks, MFPWebService.RESOURCE_PAPER_TYPE pt)
        {
            // The counter comes from the job mode, not from the entry, so all entries of one job
            // feed the same counter set; it is recomputed for each entry.
            E_TORVALIX_COUNTER counter = JobModeToCounter();

            // Entries that fail the filter add nothing; CountThisPaperType states which property
            // combinations pass.
            if (!CountThisPaperType(pt))
            {
                return;
            }

            // The walk stops at the first null element as well as at the end, so properties listed
            // after a null element are never looked at.
            IEnumerator e = pt.property.GetEnumerator();
            while (e.MoveNext() && e.Current != null)
            {
                MFPWebService.PROPERTY_SET_TYPE archprop = (MFPWebService.PROPERTY_SET_TYPE)e.Current;
                // Properties whose sysname is not "color-mode" are skipped, and the scan goes on
                // to the next property, so a colour mode listed after, say, a papersize entry
                // is still counted.
                if (archprop.sysname != "color-mode") //only consider color-mode type of properties
                {
                    continue;
                }

                // A null sheet count ends the whole method, not just this property, so no later
                // colour-mode entry of this paper entry is counted either.
                if (pt.sheetcount == null) return;
                // The sheet count goes through a 32-bit conversion and is widened to long; each
                // colour-mode property adds it again, so an entry carrying two colour-mode
                // properties adds the count twice.
                long pagecount = Convert.ToInt32(pt.sheetcount);

                //different uses for color-mode
                switch (counter)
                { 
                    case E_TORVALIX_COUNTER.PRINT:
                        // Print is the only counter with a TRIPLE-COLOR field; a print entry of 10
                        // sheets in FULL-COLOR adds 10 to lPrintFc.
                        switch (archprop.Value)
                        {
                            case "MONOCHROME":
                                clicks.lPrintMono += pagecount;
                                break;
                            case "SINGLE-COLOR":
                                clicks.lPrintSingle += pagecount;
                                break;
                            case "DUAL-COLOR":
                                clicks.lPrintDual += pagecount;
                                break;
                            case "TRIPLE-COLOR":
                                clicks.lPrintTriple += pagecount;
                                break;
                            case "FULL-COLOR":
                                clicks.lPrintFc += pagecount;
                                break;
                        }
                        break;
                    case E_TORVALIX_COUNTER.COPY:
                        // Matching is exact and case-sensitive, so "monochrome" in lower case
                        // reaches no case and adds nothing.
                        switch (archprop.Value)
                        {
                            case "MONOCHROME":
                                clicks.lCopyMono += pagecount;
                                break;
                            case "FULL-COLOR":
                                clicks.lCopyFc += pagecount;
                                break;
                            case "DUAL-COLOR":
                                clicks.lCopyDc += pagecount;
                                break;
                            case "SINGLE-COLOR":
                                clicks.lCopySc += pagecount;
                                break;
                        }
                        break;
                    // Scans to a destination count only mono and full colour; DUAL-COLOR is
                    // counted only for print, copy, document filing and scan to HDD.
                    case E_TORVALIX_COUNTER.SCAN:
                        switch (archprop.Value)
                        {
                            case "MONOCHROME":
                                clicks.lImgSndMono += pagecount;
                                break;
                            case "FULL-COLOR":
                                clicks.lImgSndFc += pagecount;
                                break;
                        }
                        break;
                    // Reached only through JOB_MODE_REPRINT, the single mode mapped to DOCFILING.
                    case E_TORVALIX_COUNTER.DOCFILING:
                        switch (archprop.Value)
                        {
                            case "MONOCHROME":
                                clicks.lDocFilingMono += pagecount;
                                break;
                            case "FULL-COLOR":
                                clicks.lDocFilingFc += pagecount;
                                break;
                            case "DUAL-COLOR":
                                clicks.lDocFilingDc += pagecount;
                                break;
                        }
                        break;
                    // Reached only through JOB_MODE_LIST_PRINT.
                    case E_TORVALIX_COUNTER.LIST_PRINT:
                        if (archprop.Value != null)
                        {
                            switch (archprop.Value)
                            {
                                case "MONOCHROME":
                                    clicks.lListPrintMono += pagecount;
                                    break;
                                case "FULL-COLOR":
                                    clicks.lListPrintFc += pagecount;
                                    break;
                            }
                        }
                        break;
                    // Fax sends count monochrome only; polling and multi-polling modes map here as
                    // well as the fax and PC-fax sends.
                    case E_TORVALIX_COUNTER.FAX_SEND:
                        switch (archprop.Value)
                        {
                            case "MONOCHROME":
                                clicks.lFaxSendMono += pagecount;
                                break;
                        }
                        break;
                    // Collects the second-line modes POLLING_MODE2, FAX_SEND2 and PC_FAX_SEND2,
                    // again monochrome only.
                    case E_TORVALIX_COUNTER.FAX2_SEND:
                        switch (archprop.Value)
                        {
                            case "MONOCHROME":
                                clicks.lFax2SendMono += pagecount;
                                break;
                        }
                        break;
                    // Collects the internet-fax and direct-SMTP send modes, PC variants included.
                    case E_TORVALIX_COUNTER.IFAX_SEND:
                        switch (archprop.Value)
                        {
                            case "MONOCHROME":
                                clicks.lIFaxSendMono += pagecount;
                                break;
                        }
                        break;
                    // Reached only through JOB_MODE_SCAN_TO_HDD.
                    case E_TORVALIX_COUNTER.SCAN_TO_HDD:
                        switch (archprop.Value)
                        {
                            case "MONOCHROME":
                                clicks.lScanToHddMono += pagecount;
                                break;
                            case "FULL-COLOR":
                                clicks.lScanToHddFc += pagecount;
                                break;
                            case "DUAL-COLOR":
                                clicks.lScanToHddDual += pagecount;
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Passes an entry that has a color-mode property and either no papersize property or a
        /// papersize property plus a non-empty copies count; {color-mode} passes, {papersize,
        /// color-mode} passes only with copiescount set, {papersize} alone fails.
        /// </summary>
        private bool CountThisPaperType(MFPWebService.RESOURCE_PAPER_TYPE pt)
        {
            bool papersize = false;
            bool colortype = false;
            bool copytype = false;
            
            // A null property list rejects the entry, which also keeps RecordFromResourcePaperType
            // from enumerating a null list.
            if (pt.property == null)
            {
                return false;
            }
            // An empty list leaves all three flags false, so the entry fails.
            if (pt.property.Length > 0) 
            {
                IEnumerator e = pt.property.GetEnumerator();
                if (e == null)
                {
                    return false;
                }
                // As in the counting loop, a null element ends the scan early, so a colour mode
                // listed after it is not seen and the entry can fail.
                while (e.MoveNext() && e.Current != null)
                {
                    MFPWebService.PROPERTY_SET_TYPE archprop = (MFPWebService.PROPERTY_SET_TYPE)e.Current;

                    if (archprop.sysname == "papersize") papersize = true;
                    if (archprop.sysname == "color-mode") colortype = true;
                }

                // copiescount matters only as non-null and non-empty; its contents are never read.
                if (pt.copiescount != null && pt.copiescount.Length > 0)
                {
                    copytype = true;
                }
            }

            if (colortype && papersize && copytype)
            {
                return true;
            }
            else if (colortype && !papersize)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Maps the job mode's sysname by exact, case-sensitive match; the starting NOT_TRACKED is
        /// kept for every mode listed as untracked and for any name not listed.
        /// </summary>
        private E_TORVALIX_COUNTER JobModeToCounter()
        {
            E_TORVALIX_COUNTER counterType = E_TORVALIX_COUNTER.NOT_TRACKED;

            MFPWebService.JOB_MODE_TYPE m = jobmode;
            // sysname is the only part of the job mode read; a null job mode throws here.
            switch (m.sysname)
            {
                /////// counts that we track ////////
                case "JOB_MODE_COPIER":
                    counterType = E_TORVALIX_COUNTER.COPY;
                    break;
                // Every direct-print route (e-mail, web, FTP, USB, SMB) counts as PRINT, together
                // with ordinary print jobs.
                case "JOB_MODE_PRINT":
                    counterType = E_TORVALIX_COUNTER.PRINT;
                    break;
                case "JOB_MODE_DIRECT_PRINT_EMAIL":
                    counterType = E_TORVALIX_COUNTER.PRINT;
                    break;
                case "JOB_MODE_DIRECT_PRINT_WEB":
                    counterType = E_TORVALIX_COUNTER.PRINT;
                    break;
                case "JOB_MODE_DIRECT_PRINT_FTP":
                    counterType = E_TORVALIX_COUNTER.PRINT;
                    break;
                case "JOB_MODE_DIRECT_PRINT_USB":
                    counterType = E_TORVALIX_COUNTER.PRINT;
                    break;
                case "JOB_MODE_DIRECT_PRINT_SMB":
                    counterType = E_TORVALIX_COUNTER.PRINT;
                    break;
                case "JOB_MODE_REPRINT":
                    counterType = E_TORVALIX_COUNTER.DOCFILING;
                    break;
                case "JOB_MODE_LIST_PRINT":
                    counterType = E_TORVALIX_COUNTER.LIST_PRINT;
                    break;
                // Receiving and printing incoming faxes is not counted; only the send side has
                // counters.
                case "JOB_MODE_INTERNET_FAX_RECEIVE":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_INTERNET_FAX_PRINT":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;

                case "JOB_MODE_FAX_RECEIVE":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_FAX_RECEIVE2":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_FAX_PRINT":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_FAX_PRINT2":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_DIRECT_SMTP_RECEIVE":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_DIRECT_SMTP_PRINT":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_POLLING_MODE":
                    counterType = E_TORVALIX_COUNTER.FAX_SEND;
                    break;
                case "JOB_MODE_POLLING_MODE2":
                    counterType = E_TORVALIX_COUNTER.FAX2_SEND;
                    break;
                case "JOB_MODE_POLLING_PRINT":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_POLLING_PRINT2":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_MULTI_POLLING":
                    counterType = E_TORVALIX_COUNTER.FAX_SEND;
                    break;
                case "JOB_MODE_MULTI_POLLING_PRINT":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_MULTI_POLLING_PRINT2":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                // FTP and e-mail sends count as SCAN, while the combined JOB_MODE_E_MAIL_FTP_SEND
                // below maps to NOT_TRACKED.
                case "JOB_MODE_FTP_SEND":
                    counterType = E_TORVALIX_COUNTER.SCAN;
                    break;
                case "JOB_MODE_E_MAIL_SEND":
                    counterType = E_TORVALIX_COUNTER.SCAN;
                    break;
                case "JOB_MODE_E_MAIL_FTP_SEND":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_SCAN_TO_DESKTOP":
                    counterType = E_TORVALIX_COUNTER.SCAN;
                    break;
                case "JOB_MODE_SCAN_TO_SMB":
                    counterType = E_TORVALIX_COUNTER.SCAN;
                    break;
                case "JOB_MODE_SCAN_TO_USB":
                    counterType = E_TORVALIX_COUNTER.SCAN;
                    break;
                case "JOB_MODE_SCAN_TO_HTTP":
                    counterType = E_TORVALIX_COUNTER.SCAN;
                    break;

                // Metadata sends count as scans, like their plain counterparts.
                case "JOB_MODE_META_E_MAIL":
                    counterType = E_TORVALIX_COUNTER.SCAN;
                    break;
                case "JOB_MODE_META_FTP":
                    counterType = E_TORVALIX_COUNTER.SCAN;
                    break;
                case "JOB_MODE_META_DESKTOP":
                    counterType = E_TORVALIX_COUNTER.SCAN;
                    break;
                case "JOB_MODE_META_SMB":
                    counterType = E_TORVALIX_COUNTER.SCAN;
                    break;

                // Both the TWAIN pre-scan and the TWAIN job feed SCAN, so a pre-scan adds its
                // sheets too.
                case "JOB_MODE_TWAIN_PRE_SCAN":
                    counterType = E_TORVALIX_COUNTER.SCAN;
                    break;
                case "JOB_MODE_TWAIN":
                    counterType = E_TORVALIX_COUNTER.SCAN;
                    break;

                case "JOB_MODE_INTERNET_FAX_SEND":
                    counterType = E_TORVALIX_COUNTER.IFAX_SEND;
                    break;
                case "JOB_MODE_PC_I_FAX_SEND":
                    counterType = E_TORVALIX_COUNTER.IFAX_SEND;
                    break;
                case "JOB_MODE_DIRECT_SMTP_SEND":
                    counterType = E_TORVALIX_COUNTER.IFAX_SEND;
                    break;
                case "JOB_MODE_PC_DIRECT_SMTP_SEND":
                    counterType = E_TORVALIX_COUNTER.IFAX_SEND;
                    break;
                case "JOB_MODE_FAX_SEND":
                    counterType = E_TORVALIX_COUNTER.FAX_SEND;
                    break;
                case "JOB_MODE_FAX_SEND2":
                    counterType = E_TORVALIX_COUNTER.FAX2_SEND;
                    break;
                case "JOB_MODE_PC_FAX_SEND":
                    counterType = E_TORVALIX_COUNTER.FAX_SEND;
                    break;
                case "JOB_MODE_PC_FAX_SEND2":
                    counterType = E_TORVALIX_COUNTER.FAX2_SEND;
                    break;

                ////////////////// counts that we do not track....///////////////
                case "JOB_MODE_BROADCAST":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_RESEND":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_TRF_FAX":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_TRF_FAX2":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_TRF_I_FAX":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_TRF_DIRECT_SMTP":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_RELAY_FAX":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_RELAY_FAX2":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_RELAY_I_FAX":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_RELAY_DIRECT_SMTP":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_RELAY_E_MAIL":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_SCAN_TO_MEMBOX":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_AUTOTRF_E_MAIL":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_AUTOTRF_FTP":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_AUTOTRF_DESKTOP":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_AUTOTRF_SMB":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_ADMINTRF_E_MAIL":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_ADMINTRF_FTP":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_ADMINTRF_DESKTOP":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_ADMINTRF_SMB":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_REMOTE_POLLING":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_REMOTE_POLLING2":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_LOST_JOB":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_UNKNOWN":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                case "JOB_MODE_JMODE_NON":
                    counterType = E_TORVALIX_COUNTER.NOT_TRACKED;
                    break;
                    
                // Scanning to the device's own storage has its own counter, apart from SCAN.
                case "JOB_MODE_SCAN_TO_HDD":
                    counterType = E_TORVALIX_COUNTER.SCAN_TO_HDD;
                    break;


                // A sysname not listed above, including null, lands here and keeps NOT_TRACKED, so
                // that job's sheets are not counted.
                default:
                    string.Format("Job Mode {0} is not recognized, resulting in lost counts!!!",m.sysname );
                    break;
            }
            return counterType;
        }
    }
}
