#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Data.SqlClient;
using System.Web;
using System.Web.Hosting;

using OXPd.Domain.Job;
using OXPd.Domain.Document;
using OXPd.Domain.Media;
using OXPd.Domain.Statistics;

using OXPd.Service;
using OXPd.Service.StatisticsAgent;
using OXPd.Common;
using OXPd.Helpers;
using Microsoft.Win32;
using System.ServiceModel;
using AbacusSessionManager;
using Abacus.DataAccess;
using AbacusMFPCommonLib;
using MirrorPlus.FrameWork.LogManagement;

#endregion

namespace Abacus.HP.AgentServices
{
    /// <summary>
    /// This class is required to implement the StatiticsAgent service contract.
    /// Each agent service callback will be implemented in each vendor's agent ocx class within this class
    /// </summary>
    public class StatisticsAgentService : IStatisticsAgentService
    {
        /// <summary>
        /// Sheet-level XML is written to disk only while this is true. EndJobNotification saves
        /// failed job data whatever this value is.
        /// </summary>
        public static bool WriteXmlFiles = false; // Now true only via config switch. This is a security measure.

        #region Callbacks

        /// <summary>
        /// this is the callback method for statistics end job notification
        /// HP Agent Job notification
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="jobId"></param>
        /// <param name="ordinal"></param>
        /// <param name="payload"></param>
        /// <param name="serverContextId">IP address of the HP device</param>
        /// <returns></returns>
        public Ack EndJobNotification(string deviceId, string jobId, uint ordinal, XMLElementContainer payload, string serverContextId)
        {
            OXPd.Domain.Statistics.JobStatisticsData jobData = null;
            try
            {
                if (jobId == "debug")
                {
                    string sampleDirectory = HostingEnvironment.ApplicationPhysicalPath;
                    string XmlFilename = @"c:\Sample\10.0.0.185_39b9f07c-055c-41ea-97a7-dc13f5583577.xml";
                    using (StreamReader sr = new StreamReader(XmlFilename))
                    {
                        XmlSerializer deserialser = new XmlSerializer(typeof(OXPd.Domain.Statistics.JobStatisticsData));
                        jobData = (OXPd.Domain.Statistics.JobStatisticsData)(deserialser.Deserialize(sr));                        
                    }
                }
                else
                {
                    try
                    {
                        jobData = StatisticsTranslator.ToOXPdJobStatisticsData(payload);
                    }
                    catch
                    {
                        //Unable to obtain payload deserialized to hp class.
                        throw new Exception("*****FAILED***** HPAgents->EndJobNotification .. jobStatisticsData = StatisticsTranslator.ToOXPdJobStatisticsData(payload). jobid=" + jobId + " device=" + serverContextId);                        
                    }
                }


                // Internal, deferred-delivery and job-storage jobs are acknowledged as complete
                // without being recorded. This keeps the device from resending them and keeps them
                // out of accounting.
                if ((jobData.jobInfo.jobCategory == OXPd.Domain.Job.JobCategory.JOB_CATEGORY_INTERNAL) || (jobData.jobInfo.jobCategory == OXPd.Domain.Job.JobCategory.JOB_CATEGORY_DEFERRED_DELIVERY)
                    || (jobData.jobInfo.jobCategory == OXPd.Domain.Job.JobCategory.JOB_CATEGORY_JOB_STORAGE))
                {
                    LogManager.Trace("---EndJobNotification-> Device internal job = " + jobData.jobInfo.jobCategory.ToString() + ". Not to consider.");
                    return Ack.ACK_COMPLETE;
                }

                AbacusSharpSession hpDeviceSession = new AbacusSharpSession();

                // The session is looked up by the device IP carried in serverContextId. A device
                // with no live session is taken from the database below instead.
                hpDeviceSession = (AbacusSharpSession)AbacusWebEnvironment.Instance.GetDeviceFromSession(serverContextId.Trim());

                if (hpDeviceSession == null || hpDeviceSession.Device == null)
                {
                    LogManager.Trace("Device:'" + serverContextId + "' is not availble in WebEnvironment.. Fetching from data base");
                    CMPFDeviceSettings dev = Abacus.DataAccess.AbacusDataAccessManager.Instance.GetDeviceByIP(serverContextId);
                    // An unknown IP ends processing here. The outer catch logs it and the device
                    // still receives ACK_COMPLETE.
                    if (dev == null)
                        throw new Exception(string.Format("Abacus.HP.AgentServices.ProcessActivity -> device information not available in database for  IP={0}", serverContextId));

                    // This reuses a session that exists but has no device, so any user attached to
                    // it is kept for the user fallback in PrepareActivity.
                    if (hpDeviceSession == null)
                    {
                        hpDeviceSession = new AbacusSharpSession();
                    }
                    hpDeviceSession.Device = dev;
                }
                ProcessActivity(jobData, hpDeviceSession, jobId, serverContextId);
                LogManager.Trace("EndJobNotification-> Job data processed~~~~~~~~");
            }
            catch (System.Exception exp)
            {
                LogManager.Trace("********** EndJobNotification-> Failed ********* ", exp);
                
                // The job data is saved only once the payload has been translated, so it can be
                // looked at later. Failures before translation are logged but not saved.
                if (payload!=null && jobData!=null)
                {
                    LogManager.Trace("*EXCEPTION="+exp+"  payload="+ payload, TraceCategoryType.Trace);
                    string appDirectory = HostingEnvironment.ApplicationPhysicalPath;
                    string jobXmlPath = Path.Combine(appDirectory, serverContextId + "_" + jobId + ".xml");
                    // serverContextId and jobId come from the caller and go into the file name.
                    // Checking the resolved path keeps a name containing ".." or a rooted path
                    // from writing outside the application folder.
                    if (IsPathInsideDirectory(appDirectory, jobXmlPath))
                    {
                        LogManager.Trace(string.Format("Save HP Jobdata ->IP={0}, jobid={1} to '{2}'", serverContextId, jobId, appDirectory), exp);
                        using (FileStream stream = new FileStream(jobXmlPath, FileMode.Create))
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(OXPd.Domain.Statistics.JobStatisticsData));
                            serializer.Serialize(stream, jobData);
                        }
                    }
                    else
                    {
                        LogManager.Trace(string.Format("Save HP Jobdata skipped, file name outside application directory ->IP={0}, jobid={1}", serverContextId, jobId));
                    }
                }
                // Else: this failure to upload data is to be expected as HP sends a lot of job data, some of which we are NOT capturing. Letting it pass....                
                
            }

            // The device always gets ACK_COMPLETE, even when processing fails, so a bad job is not
            // sent again.
            Ack ackVal = Ack.ACK_COMPLETE;
            
            return ackVal;
        }

        /// <summary>
        /// This method is a callback from the server which notifies that the physical process of printing printed material has finished and the sheet has settled into the output tray.
        /// </summary>
        /// <param name="deviceId">Device id of the device</param>
        /// <param name="jobId">Job id.</param>
        /// <param name="payload">Data despatched to the server, in this case it's a class containing serialized XML informatin about the delivered printed sheet.</param>
        /// <param name="serverContextId">A code generated and entered on the http requests authentication header by the server, to identify it in callbacks from the agents service. (vendors device IP address)</param>
        public void PrintedSheetDeliveredNotification(string deviceId, string jobId, XMLElementContainer payload, string serverContextId)
        {
            string sLogHeaderString = string.Format("deviceId={0}, jobId={1}, serverContextId={2}", deviceId, jobId, serverContextId);

            try
            {
                OXPd.Domain.Statistics.PrintedSheetDeliveredData printedSheetDeliveredData = StatisticsTranslator.ToOXPdPrintedSheetDeliveredData(payload);
                LogManager.Trace("PrintedSheetDeliveredNotification->" + sLogHeaderString + " ->printedSheetDeliveredData=" + printedSheetDeliveredData);

                // Save the pageinformation

                // Note that we DO only allow physical disk file access onto the HeartBeat anymore, and it is controlled by config switch
                // This is a precaution against malware attack.
                if (WriteXmlFiles)
                { 
                        string appDirectory = HostingEnvironment.ApplicationPhysicalPath;
                        string XmlFilename = Path.Combine(appDirectory, deviceId + "_" + jobId + "_printedSheetData.xml");
                        if (!IsPathInsideDirectory(appDirectory, XmlFilename))
                        {
                            LogManager.Trace("PrintedSheetDeliveredNotification-> file name outside application directory, not saved. " + sLogHeaderString);
                            // Leaving at this point skips only the file write, because the sheet
                            // data has already been logged.
                            return;
                        }
                        using (FileStream stream = new FileStream(XmlFilename, FileMode.Create))
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(OXPd.Domain.Statistics.PrintedSheetDeliveredData));

                            serializer.Serialize(stream, printedSheetDeliveredData);
                        }                    
                }
            }
            catch (Exception e)
            {
                LogManager.Trace("PrintedSheetDeliveredNotification ->EXCEPTION=" + e + " " + sLogHeaderString + " payload=" + payload, TraceCategoryType.Trace);
            }

        }



        /// <summary>
        /// This method is a callback from the server which notifies that the process of scanning a sheet has finished - and the sheet has delivered to the a launch point.
        /// </summary>
        /// <param name="deviceId"> Device id of the device </param>
        /// <param name="jobId"> Job id. </param>
        /// <param name="payload">Data despatched to the server, in this case it's a class containing serialized XML informatin about the delivered scanned sheet.</param>
        /// <param name="serverContextId">A code generated and entered on the http requests authentication header by the server, to identify it in callbacks from the agents service.(vendors device IP address)</param>

        public void ScannedSheetDeliveredNotification(string deviceId, string jobId, XMLElementContainer payload, string serverContextId)
        {
            string sLogHeaderString = string.Format("deviceId={0}, jobId={1}, serverContextId={2}", deviceId, jobId, serverContextId);

            try
            {
                OXPd.Domain.Statistics.ScannedSheetDeliveredData scannedSheetDeliveredData = StatisticsTranslator.ToOXPdScannedSheetDeliveredData(payload);

                LogManager.Trace("ScannedSheetDeliveredNotification -> " + sLogHeaderString + " scannedSheetDeliveredData=" + scannedSheetDeliveredData);

                // Note that this is now controlled via a config switch due to worries about accessing the hard disk from the heartbeat.
                if (WriteXmlFiles)
                {                  
                        string appDirectory = HostingEnvironment.ApplicationPhysicalPath;
                        string XmlFilename = Path.Combine(appDirectory, deviceId + "_" + jobId + "_scannedSheetData.xml");
                        if (!IsPathInsideDirectory(appDirectory, XmlFilename))
                        {
                            LogManager.Trace("ScannedSheetDeliveredNotification-> file name outside application directory, not saved. " + sLogHeaderString);
                            return;
                        }
                        using (FileStream stream = new FileStream(XmlFilename, FileMode.Create))
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(OXPd.Domain.Statistics.ScannedSheetDeliveredData));

                            serializer.Serialize(stream, scannedSheetDeliveredData);
                        }
                }
            }
            catch (Exception e)
            {
                LogManager.Trace("ScannedSheetDeliveredNotification -> EXCEPTION=" + e + " " + sLogHeaderString + " payload=" + payload, TraceCategoryType.Trace);
            }
        }


        #endregion Callbacks

        #region HelperMethods

        /// <summary>
        /// Returns true when the file path resolves to a location inside the given directory
        /// </summary>
        private static bool IsPathInsideDirectory(string baseDirectory, string filePath)
        {
            string basePath = Path.GetFullPath(baseDirectory);
            // The trailing separator keeps a sibling folder from passing the check. For example,
            // "C:\app2\x.xml" does not start with "C:\app\".
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(filePath);
            // Both paths are fully resolved first, so ".." parts are applied before the prefix
            // test. The test ignores case, to match Windows file name rules.
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Converts HP jobtype to HMAC type
        /// </summary>
        /// <param name="Jobdata"></param>
        /// <returns></returns>
        string GetActivityType(JobStatisticsData Jobdata)
        {
            if (Jobdata == null || Jobdata.jobInfo == null)
            {
                throw new ArgumentNullException("Invalid Jobdata parameter.");
            }
            
            string type = string.Empty;
            try
            {
                LogManager.Trace(string.Format("GetActivityType from JobStatisticsData JobCategory='{0}', JobSource='{1}',JobDestination='{2}'",
                    Jobdata.jobInfo.jobCategory.ToString(), Jobdata.jobInfo.jobDataSource.ToString(), Jobdata.jobInfo.jobDestinations.ToString()));


                 // Is job a print or copy?
                    if (Jobdata.jobInfo.jobCategory == JobCategory.JOB_CATEGORY_PRINT)
                    {
                        type = "print";

                        if (Jobdata.jobInfo.jobDataSource == JobDataSource.JOB_SOURCEDATATYPE_COPY)
                        {
                            type = "copy";
                        }
                    }
                    else if (Jobdata.jobInfo.jobCategory == JobCategory.JOB_CATEGORY_FAX)
                    {
                        type = "fax";
                    }
                    else if (Jobdata.jobInfo.jobCategory == JobCategory.JOB_CATEGORY_SCAN)
                    {
                        type = "scan";
                    }


                    LogManager.Trace(string.Format("GetActivityType -> parsed type - '{0}'", type));
              
            }
            catch (Exception exp)
            {
                LogManager.Trace("Failed to get activity type from JobStatisticsData", exp);
                throw exp;              
            }
            return type;
        }

        /// <summary>
        /// Sets the document width and length from the media size
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="page"></param>
        private void ParsePaperSize(Document doc, MediaSizeId page)
        {
            try
            {
                // Width and Length are set in tenths of a millimetre: Letter is 215.9 by 279.4 mm
                // and Ledger is 279.4 by 431.8 mm. Legal is 215.9 by 355.6 mm. Every unlisted size
                // falls into the default branch and gets the Letter dimensions.
                switch (page)
                {
                    case MediaSizeId.MEDIA_SIZE_LETTER:
                        doc.Width = 2159;
                        doc.Length = 2794;
                        break;
                    case MediaSizeId.MEDIA_SIZE_LEDGER:
                        doc.Width = 2794;
                        doc.Length = 4318;
                        break;
                    case MediaSizeId.MEDIA_SIZE_LEGAL:
                        doc.Width = 2159;
                        doc.Length = 3556;
                        break;
                    default:
                        doc.Width = 2159;
                        doc.Length = 2794;
                        break;
                }
            }
            catch (Exception exp)
            {
                LogManager.Trace("HP->StatisticsAgentService->ParsePaperSize Failed", exp);
                throw exp;
            }
        }


        /// <summary>
        /// gets document attributes for document of scan type
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="scan"></param>
        private void PrepareDocumentAttributesForScan(Document doc, OXPd.Domain.Statistics.ScanInfo scan)
        {

            // Every counter is reset first, because the loop below only adds to them.
            doc.Color = 0;
            doc.Colorsheets = 0;
            doc.Copies = 1;
            doc.DuplexCount = 0;
            doc.Pages = 0;
            doc.Width = 0;
            doc.Length = 0;
            doc.Pagesizeref = "";

            doc.Pages = 0;

            try
            {
                foreach (ScannedSheetSet objPrintSheet in scan.scannedSheetInfo.scannedSheetSets)
                {
                    // Copies is overwritten on each pass, so it ends up holding the count of the
                    // last scanned sheet set.
                    doc.Copies = objPrintSheet.count;
                    doc.Pages = doc.Pages + 1;

                    // Only the short-edge two-sided plex is counted as a second page and as a
                    // duplex set. Other plex values add one page per sheet set.
                    if (objPrintSheet.plex == Plex.PLEX_TWOSIDEDSHORTEDGE)
                    {
                        doc.Pages = doc.Pages + 1;
                        doc.DuplexCount++;
                    }
                    ParsePaperSize(doc, objPrintSheet.mediaSizeId);
                }
            }
            catch (Exception exp)
            {
                LogManager.Trace("private void PrepareDocumentAttributes(Document doc, ScanInfo scan) -> Failed", exp);
                throw exp;
            }
        }

        /// <summary>
        /// gets document attributes for print type 
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="print"></param>
        private void PrepareDocumentAttributesForPrint(Document doc, OXPd.Domain.Statistics.PrintInfo print, string pageSizeName)
        {

            try
            {
                if (print.printedSheetInfo != null)
                {
                    if (print.printedSheetInfo.printedSheetSets != null)
                    {
                        // The counters are reset only when sheet sets exist. Otherwise the
                        // document keeps the values it was created with.
                        doc.Color = 0;
                        doc.Colorsheets = 0;
                        doc.Copies = 1;
                        doc.DuplexCount = 0;
                        doc.Pages = 0;
                        doc.Width = 0;
                        doc.Length = 0;
                        doc.Pagesizeref = "";


                        // As of HP Firmware release 3.4.7.2 we support guaranteed page size /page throughput statistics on all models 
                        foreach (PrintedSheetSet objPrintSheet in print.printedSheetInfo.printedSheetSets)
                        {                           
                            // Only the sheet sets whose media size name matches this record's page
                            // size are counted, so each per-size record holds only its own share
                            // of the job. The comparison ignores case.
                            if (string.Compare(objPrintSheet.mediaSizeId.ToString(), pageSizeName, true) == 0)
                            {
                                // front

                                if (objPrintSheet.frontImpressionClassification != ImpressionClassification.IMPRESSION_CLASSIFICATION_NONE && objPrintSheet.frontImpressionClassification != ImpressionClassification.IMPRESSION_CLASSIFICATION_UNCLASSIFIED)
                                {
                                    // Pages counts printed sides, not sheets. A sheet set of count
                                    // 5 printed on both sides adds 5 for the front and 5 for the
                                    // back, 10 in all.
                                    doc.Pages = doc.Pages + objPrintSheet.count;
                                    if (objPrintSheet.frontImpressionClassification == ImpressionClassification.IMPRESSION_CLASSIFICATION_COLOR)
                                    {
                                        doc.Colorsheets = doc.Colorsheets + objPrintSheet.count; // describes number of color page sides printed (NOT count of sheets identified as color) 
                                    }
                                }

                                // back

                                if (objPrintSheet.backImpressionClassification != ImpressionClassification.IMPRESSION_CLASSIFICATION_NONE && objPrintSheet.backImpressionClassification != ImpressionClassification.IMPRESSION_CLASSIFICATION_UNCLASSIFIED)
                                {
                                    doc.Pages = doc.Pages + objPrintSheet.count;
                                    if (objPrintSheet.backImpressionClassification == ImpressionClassification.IMPRESSION_CLASSIFICATION_COLOR)
                                    {
                                        doc.Colorsheets = doc.Colorsheets + objPrintSheet.count; // describes number of color page sides printed (NOT count of sheets identified as color) 
                                    }
                                }

                                // A sheet set counts as duplex only when both sides hold a real
                                // impression. A set of count 5 with a blank back adds nothing to
                                // DuplexCount.
                                if (objPrintSheet.frontImpressionClassification != ImpressionClassification.IMPRESSION_CLASSIFICATION_NONE && objPrintSheet.frontImpressionClassification != ImpressionClassification.IMPRESSION_CLASSIFICATION_UNCLASSIFIED
                                && objPrintSheet.backImpressionClassification != ImpressionClassification.IMPRESSION_CLASSIFICATION_NONE && objPrintSheet.backImpressionClassification != ImpressionClassification.IMPRESSION_CLASSIFICATION_UNCLASSIFIED)
                                {
                                    doc.DuplexCount = doc.DuplexCount + objPrintSheet.count;
                                }
                                // MediaSizeId
                                ParsePaperSize(doc, objPrintSheet.mediaSizeId);
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                LogManager.Trace("private void PrepareDocumentAttributes(Document doc, PrintInfo print) -> Failed", exp);
                throw exp;
            }

        }

        /// <summary>
        /// Returns the different page groups used in the print job
        /// </summary>
        /// <param name="print"></param>
        /// <returns></returns>
        private List<string> GetPageGroups(OXPd.Domain.Statistics.PrintInfo print)
        {
            // A failure partway through returns the sizes gathered so far, and an empty list makes
            // ProcessActivity reject the job.
            List<string> lstPageGroups = new List<string>();

            try
            {

                // As of HP Firmware 3.4.7.2 Page group info IS represented in guaranteed page sizes and page workthroughput.

                foreach (PrintedSheetSet objPrintSheet in print.printedSheetInfo.printedSheetSets)
                {
                    // A media size that appears in several sheet sets is listed once, so one
                    // record is produced per paper size and not one per sheet set. Example: sets
                    // of A4, Letter and A4 give the list A4, Letter.
                    if (lstPageGroups.Contains(objPrintSheet.mediaSizeId.ToString()) == false)
                    {
                        lstPageGroups.Add(objPrintSheet.mediaSizeId.ToString());
                    }
                }
            }
            catch (Exception exp)
            {
                LogManager.Trace("GetPageGroups-> Failed ", exp);
            }

            return lstPageGroups;
        }


        private void ProcessActivity(JobStatisticsData JobData,AbacusSharpSession hpDeviceSession, string jobid, string serverContextID)            
        {

            try

            {
                ActivityList oList = new ActivityList();

                CMPFDeviceSettings dev = hpDeviceSession.Device;
              
                string typeOfActivity = GetActivityType(JobData);

                // If optional tracking options are set to not track a certain type of job, then discard them.
                if (typeOfActivity == "print" && !dev.TrackPrint)
                {
                    LogManager.Trace("->>Device configured TrackPrint=False .. so discarding print job track");
                    return;
                }
                if (typeOfActivity == "copy" && !dev.TrackCopy)
                {
                    LogManager.Trace("->>Device configured TrackCopy=False .. so discarding copy job track");
                    return;
                }
                if (typeOfActivity == "scan" && !dev.TrackScan)
                {
                    LogManager.Trace("->>Device configured TrackScan=False .. so discarding scan job track");
                    return;
                }
                if (typeOfActivity == "fax" && !dev.TrackFax)
                {
                    LogManager.Trace("->>Device configured TrackFax=False .. so discarding fax job track");
                    return;
                }

               
                // This comes after the tracking checks, so an unmatched category reaches this
                // point only after passing all four of them.
                if (typeOfActivity == string.Empty)
                {
                    LogManager.Trace("HP->StatisticsAgentService->ProcessActivity->JobData->NOT TRACKED JobCategory =" + JobData.jobInfo.jobCategory.ToString(), TraceCategoryType.Debug, JobData.jobInfo.jobCategory.ToString());
                    throw new Exception("Unsupported job category .. not tracked ...");
                }

                try
                {

                    string userID = "";
                    if (hpDeviceSession.User != null)
                    {
                        userID = hpDeviceSession.User.ID;
                    }
                    
                    
                    List<string> lstPageGroups = null;
                    // Print and copy jobs build page groups; a scan is one record of all its sheet
                    // sets. Fax jobs keep a null list and are always rejected by the check below.
                    if (typeOfActivity.ToLower() == "print" || typeOfActivity.ToLower() == "copy")
                    {
                        // Since its a print , get an enumerated list of page types from the Jobdata.printinfo source:  (so we can save a job trackrecord for each page size affected)
                        lstPageGroups = GetPageGroups(JobData.printInfo);
                    }
                    else if (typeOfActivity.ToLower() == "scan" && JobData.scanInfo != null)
                    {
                        lstPageGroups = new List<string> { typeOfActivity };
                    }

                    // A job that has no sheet sets is rejected as a whole and nothing is uploaded.
                    if (lstPageGroups == null || (lstPageGroups != null && lstPageGroups.Count < 1))
                    {
                        throw new Exception("Page information is missing in the job data");
                    }

                    foreach (string pageSizeName in lstPageGroups)
                    {
                        if (string.IsNullOrEmpty(pageSizeName))
                        {
                            LogManager.Trace("HPAgent.ProcessActivity..PageSize is blank/null.Discarding for jobid = " + jobid);
                            continue;
                        }
                        Activity oActivity = PrepareActivity(JobData, dev, typeOfActivity, jobid, userID, pageSizeName);

                        if (oActivity != null)
                        {
                            oList.AddActivity(oActivity);
                        }
                        else
                        {
                            LogManager.Trace("HPAgent.PrepareActivity returned null jobid = " + jobid);
                            // One record that fails to build stops the whole job. Records already
                            // built for other sizes are not uploaded, so a job is never recorded
                            // in part.
                            throw new Exception("HPAgent.PrepareActivity returned null");
                        }
                    }

                    // All the per-size records for a job are sent in one upload.
                    UploadActivities(oList);
                    LogManager.Trace("HP-> Statistics agent-> Upload successful");

                }
                catch (Exception exp)
                {
                    LogManager.Trace("Failed to upload activity", exp);
                    throw exp;
                }

            }
            catch (Exception exp)
            {
                LogManager.Trace("HP.ProcessActivity", exp);
                throw exp;
            }

        }

        private bool UploadActivities(ActivityList oList)
        {
            bool status = false;

            try 
            { 
                AbacusMFPCommonLib.SettingsReader sr = new AbacusMFPCommonLib.SettingsReader(AbacusMFPCommonLib.eModuleType.OXPdAgent);

                string serverAddress = sr.QueryStringvalue("serveraddress", "localhost");
                int portNo = sr.QueryDWORDvalue("ServerPort", 80);

                // Both the record list's name and its address are set to the accounting server
                // address from the settings. Defaults are localhost and port 80.
                oList.Servername = oList.Name = oList.Ip = oList.Ip = serverAddress;
                oList.Port = portNo;

                ActivityUploader oUploader = new ActivityUploader(oList);
                ActivityUploadResult oResult = oUploader.Upload();

                // A failed upload is only logged and does not throw, so the caller still treats
                // the job as processed.
                if (oResult.Status == false)
                {
                    LogManager.Trace("HP->StatisticsAgentService-> UploadActivities" + oList.ToXml(), TraceCategoryType.Trace, "Failed to upload activities");
                }
                else
                {
                    LogManager.Trace("HP->StatisticsAgentService-> UploadActivities" + oList.ToXml(), TraceCategoryType.Debug, "Succesfully uploaded activities");
                    status = true;
                }
            }
            catch (System.Exception exp)
            {
                LogManager.Trace("HP->StatisticsAgentService-> UploadActivities", exp);
                throw exp;
            }

            return status;
        }

        /// <summary>
        /// Prepare activity object
        /// </summary>
        /// <param name="Jobdata"></param>
        /// <param name="device"></param>
        /// <param name="JobType"></param>
        /// <param name="JobId"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        private Activity PrepareActivity(JobStatisticsData JobData, CMPFDeviceSettings device, string JobType, string JobId, string UserID, string pageSizeName)
        {
            Activity oActivity;

            try
            {
                oActivity = new Activity();
                oActivity.Type = JobType;
                oActivity.Source = "HP Agent";
                oActivity.Devserial = device.SerialNumber;
                oActivity.JobID = JobId;
                // The flag value is passed through as it stands. Records start in the Pending
                // status.
                oActivity.Flags = 0x08;
                oActivity.Status = "Pending";
                oActivity.document = new Document();
                oActivity.document.Device = device.DeviceName;

                oActivity.document.Name = JobData.jobInfo.deviceJobName;
                try
                {
                    DateTime time = JobData.jobInfo.jobDoneTimestamp.time;
                    // The device timestamp is converted to server local time. If it cannot be
                    // read, the current server time is used instead.
                    oActivity.document.PrintDate = time.ToLocalTime().ToString("G");
                }
                catch (System.Exception)
                {
                    oActivity.document.PrintDate = DateTime.Now.ToString("G");
                }

                if (JobData.driverInfo != null)
                {
                    oActivity.document.Machinename = JobData.driverInfo.clientHostName;
                }

                if ((JobData.extendedUserInfo != null) && (JobData.extendedUserInfo.authenticatedUserInfo != null))
                {
                    oActivity.document.UserName = JobData.extendedUserInfo.authenticatedUserInfo.userName;
                }

                // The authenticated user on the device comes first. The session user ID is used
                // only when the job data has no user name.
                if (string.IsNullOrEmpty(oActivity.document.UserName) && !string.IsNullOrEmpty(UserID))
                {
                    oActivity.document.UserName = UserID;
                }

                // Prepare document info from hp job data
                if (oActivity.Type == "print" || oActivity.Type == "copy")
                {
                    if (JobData.printInfo != null)
                    {
                        PrepareDocumentAttributesForPrint(oActivity.document, JobData.printInfo, pageSizeName);
                    }
                }
                if (oActivity.Type == "scan")
                {
                    if (JobData.scanInfo != null)
                    {
                        PrepareDocumentAttributesForScan(oActivity.document, JobData.scanInfo);
                    }
                }

                // Should always have something in doc.name which is the jobname on the MFP
                if (string.IsNullOrEmpty(oActivity.document.Name))
                {
                    // cannot find it so setting default values
                    switch (oActivity.Type)
                    {
                        case "print":
                            // Color is set to 0 by the attribute methods and never raised, so when
                            // names are made up here they always come out as B/W.
                            oActivity.document.Name = (oActivity.document.Color > 0) ? "Color Print Job" : "B/W Print Job";
                            break;
                        case "copy":
                            oActivity.document.Name = (oActivity.document.Color > 0) ? "Color Copy Job" : "B/W Copy Job";
                            break;
                        case "scan":
                            oActivity.document.Name = (oActivity.document.Color > 0) ? "Color Scan Job" : "B/W Scan Job";
                            break;
                        default:
                            oActivity.document.Name = string.Empty;
                            break;
                    }

                    if (string.IsNullOrEmpty(oActivity.document.Name))
                    {
                        oActivity.document.Name = "n\u0007";
                    }
                }

            }
            catch (System.Exception exp)
            {
                LogManager.Trace("HPAgent->PrepareActivity failed", exp);
                // A failure while building returns null instead of throwing. ProcessActivity
                // checks for null and fails the job.
                oActivity = null;
            }

            return oActivity;
        }

        #endregion HelperMethods

    }
}
