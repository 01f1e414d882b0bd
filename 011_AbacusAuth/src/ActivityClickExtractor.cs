/*
 * Turns a device's job-completed report into usage records. The constructor stores the report, and
 * read-only properties cast its JobResults to the base result type to expose device info, job
 * mode, status and whether an abort came from a limit error. GetOutputSummary and
 * ExtractClickCounts each make their own pass. One fills an OutputSummary through CalculateClicks
 * and the other fills a click-count object through GetClicks. Each pass picks the concrete result
 * type (copy, print, scan or document filing), takes its paper-out resources and hands each one to
 * the matching ParseResource overload, which writes into the object passed by ref.
 * JobModeToCounter maps the job mode name to a counter bucket.
 */
using System;
using MirrorPlus.FrameWork.LogManagement;

public class ActivityClickExtractor
{
    /// <summary>
    /// The only state: it is assigned in the constructor alone, so every property and pass on an
    /// instance reads the same single report.
    /// </summary>
    private MFPWebService.DETAILS_ON_JOB_COMPLETED_TYPE _jobCompletedDetails;

    /// <summary>
    /// Stores the report without checking it, so a null report only shows up later, when a property
    /// or pass dereferences it and throws.
    /// </summary>
    public ActivityClickExtractor(MFPWebService.DETAILS_ON_JOB_COMPLETED_TYPE jcd, MFPWebService.CREDENTIALS_BASE_TYPE userinfo)
    {
        _jobCompletedDetails = jcd;

    }




    public MFPWebService.DETAILS_ON_JOB_COMPLETED_TYPE jobdetails
    {
        get
        {
            return _jobCompletedDetails;
        }
    }
    /// <summary>
    /// The explicit cast throws InvalidCastException if JobResults is not the base result type, and
    /// a null JobResults throws on member access; jobmode and status follow the same pattern.
    /// </summary>
    public MFPWebService.DEVICE_INFO_TYPE deviceinfo
    {
        get
        {
            MFPWebService.JOB_RESULTS_BASE_TYPE results = (MFPWebService.JOB_RESULTS_BASE_TYPE)_jobCompletedDetails.JobResults;
            return results.deviceinfo;
        }
    }

    public MFPWebService.JOB_MODE_TYPE jobmode
    {
        get
        {
            MFPWebService.JOB_RESULTS_BASE_TYPE results = (MFPWebService.JOB_RESULTS_BASE_TYPE)_jobCompletedDetails.JobResults;
            return results.jobmode;
        }
    }

    /// <summary>
    /// Reads through jobstatus, so a missing jobstatus throws rather than yielding a default
    /// status.
    /// </summary>
    public MFPWebService.E_JOB_STATUS_TYPE status
    {
        get
        {
            MFPWebService.JOB_RESULTS_BASE_TYPE results = (MFPWebService.JOB_RESULTS_BASE_TYPE)_jobCompletedDetails.JobResults;
            return results.jobstatus.status;
        }
    }
    /// <summary>
    /// True only when the job ended ABORTED and at least one entry in the abort error list carries
    /// the LIMIT_ERROR main code; any other status returns false without looking at details.
    /// Example: errors [X, LIMIT_ERROR, Y] give true and stop at the second entry.
    /// </summary>
    public bool limitsViolation
    {
        get
        {
            bool returnvalue = false;
            MFPWebService.JOB_RESULTS_BASE_TYPE results = (MFPWebService.JOB_RESULTS_BASE_TYPE)_jobCompletedDetails.JobResults;
            if (results.jobstatus.status == MFPWebService.E_JOB_STATUS_TYPE.ABORTED)
            {
                // For aborted jobs the details are cast to the error-details type, so details of
                // any other type throw here.
                MFPWebService.JOB_STATUS_DETAILS_ERROR_TYPE abortdetails = (MFPWebService.JOB_STATUS_DETAILS_ERROR_TYPE)results.jobstatus.details;
                MFPWebService.ERROR_TYPE[] errors = abortdetails.errorList;
                // A null errorList makes the foreach throw; an empty list leaves the result false.
                foreach (MFPWebService.ERROR_TYPE error_type in errors)
                {
                    if (error_type.code == MFPWebService.E_TORVALIX_ERROR_MAINCODE_TYPE.LIMIT_ERROR)
                    {
                        returnvalue = true;
                        break;
                    }
                }
            }
            return returnvalue;
        }
    }





    /// <summary>
    /// Builds a fresh summary on each call; CalculateClicks fills it in place and throws for an
    /// unexpected result type, so no partial summary is returned in that case.
    /// </summary>
    public OutputSummary GetOutputSummary()
    {
        OutputSummary clicks = new OutputSummary();
        CalculateClicks(ref clicks);
        return clicks;
    }


    /// <summary>
    /// Logs each job-level property as a key/value pair. The empty catch swallows every exception,
    /// so tracing cannot interrupt click counting, and a null property array is skipped.
    /// </summary>
    private void TraceJobProperties(MFPWebService.PROPERTY_SET_TYPE[] properties, string jobtype)
    {
        try
        {
            if (properties != null)
            {
                foreach (MFPWebService.PROPERTY_SET_TYPE prop in properties)
                {
                    // Null values are written as the text null, so one trace line is produced per
                    // property.
                    LogManager.Trace("PROPERTY_SET_TYPE for " + jobtype, TraceCategoryType.Activity, jobtype, " key=" + prop.sysname, "Value=" + (prop.Value != null ? prop.Value : "null"));
                }
            }
        }
        catch { }
    }

    /// <summary>
    /// Dispatches on the concrete type of JobResults, and the first matching is-test wins. Copy,
    /// print and scan set Type, while document filing leaves Type at whatever OutputSummary starts
    /// with.
    /// </summary>
    private void CalculateClicks(ref OutputSummary clicks)
    {
        MFPWebService.RESOURCE_PAPER_TYPE[] paperOut = null;
        if (_jobCompletedDetails.JobResults is MFPWebService.JOB_RESULTS_COPY_TYPE)
        {
            MFPWebService.JOB_RESULTS_COPY_TYPE jresult = (MFPWebService.JOB_RESULTS_COPY_TYPE)_jobCompletedDetails.JobResults;
            // resources is dereferenced directly, so a result without resources throws here; the
            // other branches do the same.
            paperOut = jresult.resources.paperout;
            clicks.Type = "copy";
            TraceJobProperties(jresult.properties, "copy");
        }
        else if (_jobCompletedDetails.JobResults is MFPWebService.JOB_RESULTS_PRINT_TYPE)
        {
            MFPWebService.JOB_RESULTS_PRINT_TYPE jresult = (MFPWebService.JOB_RESULTS_PRINT_TYPE)_jobCompletedDetails.JobResults;
            paperOut = jresult.resources.paperout;
            // Only print jobs read who and what from the job properties: computer, login, file and
            // display names.
            if (jresult.properties != null)
            {
                foreach (MFPWebService.PROPERTY_SET_TYPE prop in jresult.properties)
                {
                    switch (prop.sysname)
                    {

                        case "computer-name":
                            // A null value continues to the next property and leaves the field as
                            // it was; a later duplicate key that has a value overwrites an earlier
                            // one.
                            if (prop.Value != null)
                                clicks.MachineName = prop.Value.ToString();
                            else
                                continue;
                            break;
                        case "login-name":
                            if (prop.Value != null)
                                clicks.UserName = prop.Value.ToString();
                            else
                                continue;
                            break;
                        case "filename":
                            if (prop.Value != null)
                                clicks.DocumentName = prop.Value.ToString();
                            else
                                continue;
                            break;
                        case "display-name":
                            if (prop.Value != null)
                                clicks.UserDisplayName = prop.Value.ToString();
                            else
                                continue;
                            break;
                    }
                }
            }
            clicks.Type = "print";
            TraceJobProperties(jresult.properties, "print");

        }
        else if (_jobCompletedDetails.JobResults is MFPWebService.JOB_RESULTS_SCAN_TYPE)
        {
            MFPWebService.JOB_RESULTS_SCAN_TYPE jresult = (MFPWebService.JOB_RESULTS_SCAN_TYPE)_jobCompletedDetails.JobResults;
            paperOut = jresult.resources.paperout;
            clicks.Type = "scan";
            TraceJobProperties(jresult.properties, "scan");

        }
        else if (_jobCompletedDetails.JobResults is MFPWebService.JOB_RESULTS_DOCFILING_TYPE)
        {
            MFPWebService.JOB_RESULTS_DOCFILING_TYPE jresult = (MFPWebService.JOB_RESULTS_DOCFILING_TYPE)_jobCompletedDetails.JobResults;
            paperOut = jresult.resources.paperout;
            TraceJobProperties(jresult.properties, "docfiling");

        }
        else
        {
            // Any other result type ends the pass with a general Exception that propagates to the
            // caller.
            throw new Exception("Unexpected job results type");
        }

        // Without paper-out resources the summary keeps only the fields set above and gets no
        // paper entries.
        if (paperOut != null)
        {
            //check the Duplex setting
            MFPWebService.JOB_RESULTS_BASE_TYPE jresult = (MFPWebService.JOB_RESULTS_BASE_TYPE)_jobCompletedDetails.JobResults;
            // Only the first duplex-mode property is considered, whatever its value. A value
            // starting with 2SIDED in any letter case marks duplex, while other values or null
            // leave Duplex false.
            if (jresult.properties != null && jresult.properties.Length > 0)
            {
                bool duplexMode = false;
                foreach (MFPWebService.PROPERTY_SET_TYPE prop in jresult.properties)
                {
                    string sys = prop.sysname;
                    switch (sys)
                    {
                        case "duplex-mode":
                            if (prop.Value != null && prop.Value.StartsWith("2SIDED", StringComparison.CurrentCultureIgnoreCase))
                            {
                                clicks.Duplex = true;
                            }
                            duplexMode = true;
                            break;
                    }
                    if (duplexMode)
                    {
                        break;
                    }
                }
            }
            // Each resource is parsed separately, so a job with several paper-out resources makes
            // several Add calls on the same summary.
            foreach (MFPWebService.RESOURCE_PAPER_TYPE resourcetype in paperOut)
            {
                ParseResource(resourcetype, ref clicks);
            }

        }
    }

    /// <summary>
    /// Turns one paper-out resource into exactly one Add call. Copies and Pages end up holding the
    /// last non-null count entry because each loop overwrites them. Example: page counts [3, 5]
    /// leave Pages at 5.
    /// </summary>
    private void ParseResource(MFPWebService.RESOURCE_PAPER_TYPE pt, ref OutputSummary clicks)
    {
        string colormode = null, paperSize = null, papertype = null, computerName = null, loginName = null, filename = null;
        if (pt.copiescount != null && pt.copiescount.Length > 0
            && pt.pagecount != null && pt.copiescount.Length > 0)
        {
            foreach (MFPWebService.JOB_COUNT_TYPE cc in pt.copiescount)
            {
                if (cc != null)
                {
                    // Convert.ToInt32 throws for text that is not an integer, and this overload
                    // has no catch, so the error reaches the caller of GetOutputSummary.
                    clicks.Copies = Convert.ToInt32(cc.Value);
                }
            }
            foreach (MFPWebService.JOB_COUNT_TYPE pc in pt.pagecount)
            {
                if (pc != null)
                {
                    clicks.Pages = Convert.ToInt32(pc.Value);
                }
            }
        }
        // Reads only color mode, paper size and paper type; other names are ignored, and a
        // repeated name keeps its last value. A property that is absent is passed to Add as null.
        if (pt.property != null && pt.property.Length > 0)
        {
            foreach (MFPWebService.PROPERTY_SET_TYPE ptlist in pt.property)
            {
                if (ptlist != null)
                {
                    switch (ptlist.sysname)
                    {
                        case "color-mode":
                            colormode = ptlist.Value;
                            break;
                        case "papersize":
                            paperSize = ptlist.Value;
                            break;
                        case "papertype":
                            papertype = ptlist.Value;
                            break;
                    }
                }
            }
        }
        if (pt.sheetcount != null && pt.sheetcount.Length > 0)
        {
            filename = pt.sheetcount;

        }
        clicks.Add(paperSize, papertype, colormode, computerName, loginName, filename);



    }

    /// <summary>
    /// Creates the click-count object and lets GetClicks fill it in place before returning it.
    /// </summary>
    public SHARP_CLICK_COUNTS ExtractClickCounts()
    {
        SHARP_CLICK_COUNTS clicks = new SHARP_CLICK_COUNTS();
        GetClicks(ref clicks);

        GetOutputSummary();
        return clicks;


    }

    /// <summary>
    /// Uses the same type dispatch as CalculateClicks but targets the click-count object.
    /// Display-name is not read, and there is no per-property tracing and no duplex check.
    /// </summary>
    private void GetClicks(ref SHARP_CLICK_COUNTS clicks)
    {
        MFPWebService.RESOURCE_PAPER_TYPE[] paperOut = null;
        if (_jobCompletedDetails.JobResults is MFPWebService.JOB_RESULTS_COPY_TYPE)
        {
            MFPWebService.JOB_RESULTS_COPY_TYPE jresult = (MFPWebService.JOB_RESULTS_COPY_TYPE)_jobCompletedDetails.JobResults;
            paperOut = jresult.resources.paperout;
            clicks.Type = "copy";

        }
        else if (_jobCompletedDetails.JobResults is MFPWebService.JOB_RESULTS_PRINT_TYPE)
        {
            MFPWebService.JOB_RESULTS_PRINT_TYPE jresult = (MFPWebService.JOB_RESULTS_PRINT_TYPE)_jobCompletedDetails.JobResults;
            paperOut = jresult.resources.paperout;
            if (jresult.properties != null)
            {
                foreach (MFPWebService.PROPERTY_SET_TYPE prop in jresult.properties)
                {
                    // Null values are skipped before the switch, so a known key without a value
                    // leaves its field untouched.
                    if (prop.Value == null)
                        continue;
                    switch (prop.sysname)
                    {

                        case "computer-name":
                            clicks.MachineName = prop.Value.ToString();
                            break;
                        case "login-name":
                            clicks.UserName = prop.Value.ToString();
                            break;
                        case "filename":
                            clicks.DocumentName = prop.Value.ToString();
                            break;
                    }
                }
            }
            clicks.Type = "print";

        }
        else if (_jobCompletedDetails.JobResults is MFPWebService.JOB_RESULTS_SCAN_TYPE)
        {
            MFPWebService.JOB_RESULTS_SCAN_TYPE jresult = (MFPWebService.JOB_RESULTS_SCAN_TYPE)_jobCompletedDetails.JobResults;
            paperOut = jresult.resources.paperout;
            clicks.Type = "scan";

        }
        else if (_jobCompletedDetails.JobResults is MFPWebService.JOB_RESULTS_DOCFILING_TYPE)
        {
            MFPWebService.JOB_RESULTS_DOCFILING_TYPE jresult = (MFPWebService.JOB_RESULTS_DOCFILING_TYPE)_jobCompletedDetails.JobResults;
            paperOut = jresult.resources.paperout;
        }
        else
        {
            // Unexpected result types throw before any resource is parsed, so nothing is traced.
            throw new Exception("Unexpected job results type");
        }

        // With no resources, the object keeps only Type and the print names.
        if (paperOut != null)
        {
            foreach (MFPWebService.RESOURCE_PAPER_TYPE resourcetype in paperOut)
            {
                ParseResource(resourcetype, ref clicks);
            }

            // Traced once, after all resources are merged, so the logged XML shows the final
            // values.
            LogManager.Trace("ActBuilder", TraceCategoryType.Activity, clicks.ToXml());
        }
    }

    /// <summary>
    /// Unlike the summary overload, this one merges every resource into the same scalar fields.
    /// With several resources the last one parsed wins for copies, size, media, sheets and pages,
    /// while IsColor can only turn on. The outer catch logs and swallows any exception, so a bad
    /// value stops this resource partway through without failing the job.
    /// </summary>
    private void ParseResource(MFPWebService.RESOURCE_PAPER_TYPE pt, ref SHARP_CLICK_COUNTS clicks)
    {
        try
        {

            // The inner catch covers only the copies loop, so a bad copies count leaves
            // CopiesCount unchanged and parsing continues with the properties.
            try
            {
                if (pt == null)
                {
                    return;

                }
                if (pt.copiescount != null && pt.copiescount.Length > 0)
                {
                    foreach (MFPWebService.JOB_COUNT_TYPE cc in pt.copiescount)
                    {
                        if (cc != null)
                        {
                            clicks.CopiesCount = Convert.ToInt32(cc.Value);
                        }
                    }

                }
            }
            catch (Exception)
            {
            }
            if (pt.property != null && pt.property.Length > 0)
            {
                foreach (MFPWebService.PROPERTY_SET_TYPE ptlist in pt.property)
                {
                    if (ptlist != null)
                    {
                        // Every property of every resource is traced before it is matched, so
                        // names not handled below still show up in the log.
                        LogManager.Trace("VALUES CHECK", TraceCategoryType.Activity, ptlist.sysname, "--", ptlist.Value);
                        switch (ptlist.sysname)
                        {
                            case "color-mode":
                                // Any value other than exactly MONOCHROME, including null or a
                                // different letter case, marks the job as color; nothing here sets
                                // it back to false.
                                if (ptlist.Value != "MONOCHROME")
                                    clicks.IsColor = true;
                                break;
                            case "papersize":
                                clicks.PageSizeRef = ptlist.Value;
                                break;
                            case "papertype":
                                clicks.Media = ptlist.Value;
                                break;
                        }

                    }
                }
            }


            // sheetcount is converted as text; a non-integer value throws into the outer catch,
            // which also skips the page count below.
            if (pt.sheetcount != null)
            {
                clicks.SheetCount = Convert.ToInt32(pt.sheetcount);
            }
            // Only page counts marked TERMINATED are kept; other marks are ignored, and among
            // several TERMINATED entries the last wins. Example: another mark = 4 and TERMINATED =
            // 6 give PageCount 6.
            if (pt.pagecount != null)
            {

                foreach (MFPWebService.JOB_COUNT_TYPE mp in pt.pagecount)
                {
                    if (mp != null && mp.at == MFPWebService.E_JOB_MARK_TYPE.TERMINATED)
                    {  LogManager.Trace("GetClicks", TraceCategoryType.Activity, mp.at.ToString(), "==", mp.Value);
                        clicks.PageCount = Convert.ToInt32(mp.Value);}
                    }
            }
        }
        catch (Exception e)
        {
            LogManager.Trace("ActivityBuilder", e);
        }
    }

    /// <summary>
    /// Counter buckets: COPY is 0 and the rest follow in declaration order, so PRINT is 1, SCAN is
    /// 3 and NOT_TRACKED is 9.
    /// </summary>
    private enum E_TORVALIX_COUNTER
    {
        COPY = 0,
        PRINT,
        LIST_PRINT,
        SCAN,
        FAX_SEND,
        FAX2_SEND,
        IFAX_SEND,
        DOCFILING,
        SCAN_TO_HDD,
        NOT_TRACKED
    }

    /// <summary>
    /// Starts from NOT_TRACKED, so unmatched modes and the receive, relay and transfer modes end up
    /// there. Matching is exact and case-sensitive, and a null sysname falls to the default branch.
    /// Reading jobmode can throw as described for that property.
    /// </summary>
    private E_TORVALIX_COUNTER JobModeToCounter()
    {
        E_TORVALIX_COUNTER counter = E_TORVALIX_COUNTER.NOT_TRACKED;
        MFPWebService.JOB_MODE_TYPE jobMode = jobmode;
        switch (jobMode.sysname)
        {
            case "JOB_MODE_COPIER": counter = E_TORVALIX_COUNTER.COPY; break;
            case "JOB_MODE_PRINT": counter = E_TORVALIX_COUNTER.PRINT; break;
            // Every direct-print source (e-mail, web, FTP, USB, SMB) counts as PRINT.
            case "JOB_MODE_DIRECT_PRINT_EMAIL": counter = E_TORVALIX_COUNTER.PRINT; break;
            case "JOB_MODE_DIRECT_PRINT_WEB": counter = E_TORVALIX_COUNTER.PRINT; break;
            case "JOB_MODE_DIRECT_PRINT_FTP": counter = E_TORVALIX_COUNTER.PRINT; break;
            case "JOB_MODE_DIRECT_PRINT_USB": counter = E_TORVALIX_COUNTER.PRINT; break;
            case "JOB_MODE_DIRECT_PRINT_SMB": counter = E_TORVALIX_COUNTER.PRINT; break;
            // Reprints are counted under DOCFILING, not PRINT.
            case "JOB_MODE_REPRINT": counter = E_TORVALIX_COUNTER.DOCFILING; break;
            case "JOB_MODE_LIST_PRINT": counter = E_TORVALIX_COUNTER.LIST_PRINT; break;
            case "JOB_MODE_INTERNET_FAX_RECEIVE": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_INTERNET_FAX_PRINT": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_FAX_RECEIVE": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_FAX_RECEIVE2": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_FAX_PRINT": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_FAX_PRINT2": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_DIRECT_SMTP_RECEIVE": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_DIRECT_SMTP_PRINT": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            // Polling sends count as fax sends, with the second-line variant going to FAX2_SEND,
            // while polling prints are untracked.
            case "JOB_MODE_POLLING_MODE": counter = E_TORVALIX_COUNTER.FAX_SEND; break;
            case "JOB_MODE_POLLING_MODE2": counter = E_TORVALIX_COUNTER.FAX2_SEND; break;
            case "JOB_MODE_POLLING_PRINT": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_POLLING_PRINT2": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_MULTI_POLLING": counter = E_TORVALIX_COUNTER.FAX_SEND; break;
            case "JOB_MODE_MULTI_POLLING_PRINT": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_MULTI_POLLING_PRINT2": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            // FTP, e-mail, desktop, SMB, USB, HTTP, metadata and TWAIN scans all share the SCAN
            // bucket.
            case "JOB_MODE_FTP_SEND": counter = E_TORVALIX_COUNTER.SCAN; break;
            case "JOB_MODE_E_MAIL_SEND": counter = E_TORVALIX_COUNTER.SCAN; break;
            // The combined e-mail/FTP send is untracked, unlike the separate FTP and e-mail sends.
            case "JOB_MODE_E_MAIL_FTP_SEND": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_SCAN_TO_DESKTOP": counter = E_TORVALIX_COUNTER.SCAN; break;
            case "JOB_MODE_SCAN_TO_SMB": counter = E_TORVALIX_COUNTER.SCAN; break;
            case "JOB_MODE_SCAN_TO_USB": counter = E_TORVALIX_COUNTER.SCAN; break;
            case "JOB_MODE_SCAN_TO_HTTP": counter = E_TORVALIX_COUNTER.SCAN; break;
            case "JOB_MODE_META_E_MAIL": counter = E_TORVALIX_COUNTER.SCAN; break;
            case "JOB_MODE_META_FTP": counter = E_TORVALIX_COUNTER.SCAN; break;
            case "JOB_MODE_META_DESKTOP": counter = E_TORVALIX_COUNTER.SCAN; break;
            case "JOB_MODE_META_SMB": counter = E_TORVALIX_COUNTER.SCAN; break;
            case "JOB_MODE_TWAIN_PRE_SCAN": counter = E_TORVALIX_COUNTER.SCAN; break;
            case "JOB_MODE_TWAIN": counter = E_TORVALIX_COUNTER.SCAN; break;
            // Internet-fax and direct SMTP sends, from the device or from a PC, go to IFAX_SEND,
            // separate from line fax.
            case "JOB_MODE_INTERNET_FAX_SEND": counter = E_TORVALIX_COUNTER.IFAX_SEND; break;
            case "JOB_MODE_PC_I_FAX_SEND": counter = E_TORVALIX_COUNTER.IFAX_SEND; break;
            case "JOB_MODE_DIRECT_SMTP_SEND": counter = E_TORVALIX_COUNTER.IFAX_SEND; break;
            case "JOB_MODE_PC_DIRECT_SMTP_SEND": counter = E_TORVALIX_COUNTER.IFAX_SEND; break;
            // Line fax sends, from the device or from a PC, go to FAX_SEND, or to FAX2_SEND for
            // the second-line variants.
            case "JOB_MODE_FAX_SEND": counter = E_TORVALIX_COUNTER.FAX_SEND; break;
            case "JOB_MODE_FAX_SEND2": counter = E_TORVALIX_COUNTER.FAX2_SEND; break;
            case "JOB_MODE_PC_FAX_SEND": counter = E_TORVALIX_COUNTER.FAX_SEND; break;
            case "JOB_MODE_PC_FAX_SEND2": counter = E_TORVALIX_COUNTER.FAX2_SEND; break;
            // Broadcasts, resends, transfers, relays and automatic or admin transfers are not
            // counted.
            case "JOB_MODE_BROADCAST": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_RESEND": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_TRF_FAX": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_TRF_FAX2": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_TRF_I_FAX": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_TRF_DIRECT_SMTP": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_RELAY_FAX": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_RELAY_FAX2": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_RELAY_I_FAX": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_RELAY_DIRECT_SMTP": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_RELAY_E_MAIL": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_SCAN_TO_MEMBOX": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_AUTOTRF_E_MAIL": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_AUTOTRF_FTP": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_AUTOTRF_DESKTOP": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_AUTOTRF_SMB": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_ADMINTRF_E_MAIL": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_ADMINTRF_FTP": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_ADMINTRF_DESKTOP": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_ADMINTRF_SMB": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_REMOTE_POLLING": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_REMOTE_POLLING2": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_LOST_JOB": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_UNKNOWN": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            case "JOB_MODE_JMODE_NON": counter = E_TORVALIX_COUNTER.NOT_TRACKED; break;
            // Scan to HDD has its own bucket, separate from SCAN.
            case "JOB_MODE_SCAN_TO_HDD": counter = E_TORVALIX_COUNTER.SCAN_TO_HDD; break;
            // Unrecognized modes keep the NOT_TRACKED starting value.
            default:
                string.Format("Job Mode {0} is not recognized, resulting in lost counts!!!", jobMode.sysname);
                break;
        }
        return counter;
    }
}
