/*
 * Sends a job-control command, such as a release or a cancel, for a stored job to the client that
 * tracks it, and then records the outcome. The constructor fixes the job ID and action and looks
 * up the device's driver name. The caller may then add name/value pairs with AddAttribute before
 * calling HandleRequest. HandleRequest reads the job row and builds an XML request. It posts the
 * request over HTTP, first to the tracking host name and then to the stored IP, and passes the
 * final status to PostProcessJobCommand. That method updates the data layer and, on a satellite
 * server, relays the status to the central sync service.
 */
using System;
using System.Collections;
using System.Net;
using System.Text;
using System.Data;
using System.Xml;
using System.Web;

using MirrorPlus.FrameWork.LogManagement;

using Abacus.DataAccess;
using AbacusMFPCommonLib;

namespace Abacus.FollowmeJobProcessor
{
    /// <summary>
    /// One name/value pair, written by HandleRequest as an item element under the attributes
    /// element.
    /// </summary>
    public class CJobControlAttribute
    {
        public string Name = string.Empty;
        public string Value = string.Empty;

        public CJobControlAttribute()
        {

        }
    }
    /// <summary>
    /// Meant for one command, since ID, Action, the delete flag and the driver name are fixed in
    /// the constructor and read by every later step.
    /// </summary>
    public class JobControlProcessor
    {
        /// <summary>
        /// When true, a failed upload is reported as success, so the caller sees no failure to
        /// retry and the IP fallback is skipped.
        /// </summary>
        private bool DonotRetryFailedJobs;
        /// <summary>
        /// Set for "cancel" and "print_delete" and handed to the data layer in
        /// PostProcessJobCommand.
        /// </summary>
        private bool IsDeleteJob;

        /// <summary>
        /// Set to "invalid id" only when the job lookup returns no usable row.
        /// </summary>
        public string Error = string.Empty;

        string ConnectionString = string.Empty;
        /// <summary>
        /// HandleRequest casts every element to CJobControlAttribute, so only AddAttribute should
        /// add to it.
        /// </summary>
        private ArrayList Attributes = new ArrayList();
        private string ID = string.Empty;
        private string Action = string.Empty;
        /// <summary>
        /// Filled by LoadDeviceData; it stays empty if the device lookup throws.
        /// </summary>
        private string DriverName = string.Empty;
        private string DeviceSerial = string.Empty;
        private string DeviceIP = string.Empty;
        /// <summary>
        /// strID is trimmed, so a null ID throws here. DeviceIP and DeviceSerial must be assigned
        /// before LoadDeviceData runs, because it reads them.
        /// </summary>
        public JobControlProcessor(string strID, string action, string  strDeviceSerial,string strDeviceIP,string DBCS,bool bDonotRetry)
        {
            DonotRetryFailedJobs = bDonotRetry;
            ConnectionString = DBCS;
            ID = strID.Trim();
            Action = action;
            DeviceSerial = strDeviceSerial;
            DeviceIP = strDeviceIP;
            // The action strings are compared exactly and case-sensitively; any other action
            // passes through unchanged.
            if (Action == "cancel")
            {
                IsDeleteJob = true;
            }
            // "print_delete" is sent as operation "release" with IsDeleteJob true, and the relay
            // to the central server also gets "release".
            if (Action == "print_delete")
            {
                Action = "release";
                IsDeleteJob = true;
            }
            LoadDeviceData();
        }

        /// <summary>
        /// Pairs keep their insertion order, and duplicate names are not merged: each becomes its
        /// own item element.
        /// </summary>
        public void AddAttribute(string name, string value)
        {
            CJobControlAttribute Attrib = new CJobControlAttribute();
            Attrib.Name = name;
            Attrib.Value = value;
            Attributes.Add(Attrib);
        }

        /// <summary>
        /// Returns null when the data layer throws; the exception is only logged.
        /// </summary>
        private DataSet GetJobDetails()
        {
            DataSet ds = null;
            try
            {
                ds = AbacusDataAccessManager.Instance.GetJobDetails(ID);
            }
            catch (Exception e)
            {
                LogManager.Trace("JobControlProcessor.GetJobDetails", e);
            }
            return ds;
        }

        public bool HandleRequest()
        {
            try
            {
                string ipAddress = string.Empty;
                string trackingMacName = string.Empty;
                // This default survives only if reading the column throws; a DBNull column gives
                // an empty string through ToString.
                string trackingPort = "9091";
                string strDeviceName = string.Empty;
                string sourceIP = string.Empty;
                string fileLocation = string.Empty;
                string userName = string.Empty;
                string docName=string.Empty;
                string strType = string.Empty;
                DataSet ds = GetJobDetails();
                // Only the first row of the first table is used. If the DataSet has no tables, the
                // index throws and the outer catch returns false without setting Error.
                if (ds == null || ds.Tables == null || ds.Tables[0].Rows == null || ds.Tables[0].Rows.Count <= 0)
                {
                    Error = "invalid id";
                    return false;
                }
                // Each column is read in its own try, so a missing column leaves its default and
                // does not stop the reads that follow.
                try
                {
                    ipAddress = ds.Tables[0].Rows[0]["ipaddress"].ToString();
                }
                catch (Exception)
                {
                }
                try
                {
                    trackingMacName = ds.Tables[0].Rows[0]["ClientTrackingMacName"].ToString();
                }
                catch (Exception)
                {
                }
                // Without a client tracking name, trackmodule is used as the host for both send
                // attempts, since ipAddress is overwritten with the same value.
                if (trackingMacName == string.Empty)
                {
                    try
                    {
                        trackingMacName = ds.Tables[0].Rows[0]["trackmodule"].ToString();
                    }
                    catch (Exception)
                    {
                    }
                    ipAddress = trackingMacName;
                }
                try
                {
                    trackingPort = ds.Tables[0].Rows[0]["clienttrackingport"].ToString();
                }
                catch (Exception)
                {
                }
                try
                {
                    userName = ds.Tables[0].Rows[0]["username"].ToString();
                }
                catch (Exception)
                {
                }

                try
                {
                    fileLocation = ds.Tables[0].Rows[0]["filepath"].ToString();
                }
                catch (Exception)
                {
                }
                try
                {
                    docName = ds.Tables[0].Rows[0]["docname"].ToString();
                }
                catch (Exception)
                {
                }

                strDeviceName = DriverName;
                // The device IP given to the constructor wins. Otherwise the remote address of the
                // current ASP.NET request is used, and outside a request sourceIP stays empty.
                if (!string.IsNullOrEmpty(DeviceIP))
                {
                    sourceIP = DeviceIP;
                }
                else if (HttpContext.Current != null && HttpContext.Current.Request != null && HttpContext.Current.Request.UserHostAddress != null)
                {
                    sourceIP = HttpContext.Current.Request.UserHostAddress;

                }
                LogManager.Trace("JobControlProcessor.HandleRequest", TraceCategoryType.Debug, "SOURCE IP=" + sourceIP);   
                string strRequest = string.Empty;
                try
                {

                    // Builds a jobcontrolrequest root with one job element carrying the job fields
                    // as attributes, plus an attributes child holding one item per added pair.
                    // XmlDocument escapes the values when serialising.
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml("<jobcontrolrequest></jobcontrolrequest>");
                    XmlNode jobNode = doc.CreateElement("job");

                    XmlAttribute att = doc.CreateAttribute("device_id");
                    if(att!=null)
                    {
                        att.Value = strType;
                        jobNode.Attributes.Append(att);
                    }
                    att = doc.CreateAttribute("device_name");
                    if (att != null)
                    {
                        att.Value = strDeviceName;
                        jobNode.Attributes.Append(att);
                    }
                    att = doc.CreateAttribute("source_ip");
                    if (att != null)
                    {
                        att.Value = sourceIP;
                        jobNode.Attributes.Append(att);
                    }
                    att = doc.CreateAttribute("storageid");
                    if (att != null)
                    {
                        att.Value = ID;
                        jobNode.Attributes.Append(att);
                    }
                    att = doc.CreateAttribute("operation");
                    if (att != null)
                    {
                        att.Value = Action;
                        jobNode.Attributes.Append(att);
                    }
                    att = doc.CreateAttribute("path");
                    if (att != null)
                    {
                        att.Value = fileLocation;
                        jobNode.Attributes.Append(att);
                    }
                    att = doc.CreateAttribute("user");
                    if (att != null)
                    {
                        att.Value = userName;
                        jobNode.Attributes.Append(att);
                    }
                    att = doc.CreateAttribute("document_name");
                    if (att != null)
                    {
                        att.Value = docName;
                        jobNode.Attributes.Append(att);
                    }
                    doc.DocumentElement.AppendChild(jobNode);
                    XmlNode attributesNode = doc.CreateElement("attributes");
                    // The attributes element is appended even when no pairs were added, so the
                    // client always receives it.
                    jobNode.AppendChild(attributesNode);
                    if (Attributes != null && Attributes.Count > 0 && attributesNode!=null)
                    {

                        foreach (CJobControlAttribute Attrib in Attributes)
                        {

                            XmlNode attributeNode = doc.CreateElement("item");
                            if (attributeNode != null)
                            {
                                att = doc.CreateAttribute("name");
                                if (att != null)
                                {
                                    att.Value = Attrib.Name;
                                    attributeNode.Attributes.Append(att);
                                }
                                att = doc.CreateAttribute("value");
                                if (att != null)
                                {
                                    att.Value = Attrib.Value;
                                    attributeNode.Attributes.Append(att);
                                }
                                attributesNode.AppendChild(attributeNode);
                            }
                        }

                    }
                    // If building the XML throws, strRequest stays empty and the send below still
                    // posts the markers with no request between them.
                    strRequest = doc.InnerXml;

                }
                catch (Exception e1)
                {
                    LogManager.Trace("ProcessJobCommand xmlexception", e1);
                }

                try
                {

                    // The request is framed by blank lines and start/end comment markers around
                    // the XML.
                    string strPair = "\r\n\r\n";
                    strPair += "<!--DataRequestStart-->";
                    strPair += strRequest;
                    strPair += "<!--DataRequestEnd-->";
                    strPair += "\r\n\r\n";

                    bool bResponse = false;
                    string url = "http://" + trackingMacName + ":" + trackingPort + "/jobcontrol"; 
                    bResponse = UploadDataToCleint(url, strPair);
                    if ((bResponse == false) && (DonotRetryFailedJobs))
                    {
                        bResponse = true;// since we dont want to retry return true==success
                    }
                    if (!bResponse)
                    {
                       LogManager.Trace("ProcessJobControl", TraceCategoryType.Error, "failed tp process jobrequest using name url="+url );
                       // The second attempt keeps the same port and path but uses the stored
                       // ipAddress, which equals trackingMacName when the fallback at 143 ran.
                       url = "http://" + ipAddress + ":" + trackingPort + "/jobcontrol";
                       bResponse = UploadDataToCleint(url, strPair);
                   }
                    if (!bResponse)
                        LogManager.Trace("ProcessJObCOntrol", TraceCategoryType.Error, "Failed to process job control id=" + ID + " op=" + Action+"url="+url);
                    // The status is recorded whether or not delivery succeeded.
                    // PostProcessJobCommand catches its own exceptions, so the return below still
                    // runs.
                    PostProcessJobCommand(bResponse, DriverName);
                    return bResponse;
                }
                catch (Exception e)
                {
                    LogManager.Trace("ProcessJobControlRequest", e);
                }

            }
            catch (Exception ex)
            {
                LogManager.Trace("FollowMeJobs.ProcessJobCommand", ex);
                return false;// dont do retries
            }
            // Reached only when the send block throws after building the request.
            return false;// do retries

        }

        /// <summary>
        /// Success means only that UploadData returned. WebClient posts the bytes and throws on
        /// connection errors or HTTP error statuses, and those exceptions are logged and turned
        /// into false.
        /// </summary>
        private bool UploadDataToCleint(string URL, string strData)
        {
            try
            {
                UTF8Encoding encoding = new UTF8Encoding();
                byte[] pairs = encoding.GetBytes(strData);
                WebClient wc = new WebClient();
                byte[] response = wc.UploadData(URL, pairs);
                string returnString = System.Text.Encoding.ASCII.GetString(response);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("UploadDataToCleint", ex);
            }
            return false;
        }

        /// <summary>
        /// The data-layer update and the satellite relay share one try, so if the update throws,
        /// the relay is skipped.
        /// </summary>
        public void PostProcessJobCommand(bool bStatus,string deviceName)
        {
            try
            {
                AbacusDataAccessManager.Instance.PostProcessJobCommand(ID, bStatus, IsDeleteJob,deviceName);
                ProcessForSatelliteService();
            }
            catch (Exception e1)
            {
                LogManager.Trace("PostProcessJobCommand", e1);
            }
        }

        /// <summary>
        /// Does nothing and returns false unless the server runs in satellite mode; otherwise it
        /// returns the central service's Success flag.
        /// </summary>
        private bool ProcessForSatelliteService()
        {
            try
            {
                if (AbacusDataAccessManager.GetServerMode() == eServerMode.Satellite)
                {
                    string strSatelliteToCentralURL = string.Empty;
                        SettingsReader settingReader = new SettingsReader(eModuleType.FollowMe);

                        // The central host and port come from the FollowMe module settings,
                        // defaulting to "localhost" and 80.
                        strSatelliteToCentralURL = settingReader.QueryStringvalue("ServerAddress", "localhost");

                        int iSatelliteToCentralPort = 80;
                        iSatelliteToCentralPort = settingReader.QueryDWORDvalue("ServerPort", 80);
                        string strURLSatellite = "http://" + strSatelliteToCentralURL;
                        // A port of 0 leaves the port out, e.g. host "central" with port 8080
                        // gives "central:8080", but with port 0 only "central", before the fixed
                        // service path.
                        if (iSatelliteToCentralPort != 0)
                        {
                            strURLSatellite += ":" + iSatelliteToCentralPort;
                        }
                        strURLSatellite += "/AbacusPCR/SyncServices/AbacusSyncServices.asmx";


                        Abacus.FollowmeJobProcessor.AbacusSyncWS.AbacusSyncService syncService = new Abacus.FollowmeJobProcessor.AbacusSyncWS.AbacusSyncService();
                        // The URL built here replaces the proxy's default address from Settings.
                        syncService.Url = strURLSatellite;
                        Abacus.FollowmeJobProcessor.AbacusSyncWS.SyncResult syncResult = syncService.ChangeDocumentStatus(ID, Action);

                        if (syncResult != null)
                        {
                            LogManager.Trace("JobcontroProstProcessForSatellite", TraceCategoryType.Debug, "status = " + syncResult.Success);
                            return syncResult.Success;
                        }
                        else
                        {
                            LogManager.Trace("JobcontroProstProcessForSatellite", TraceCategoryType.Debug, "Failed to process");
                            return false;
                        }
                }

            }
            catch (Exception e1)
            {
                LogManager.Trace("JobcontroProstProcessForSatellite", e1);
            }
            return false;
        }
        /// <summary>
        /// Called from the constructor; a failure is logged, leaving DriverName empty.
        /// </summary>
        private void LoadDeviceData()
        {
            try
            {

                DriverName = GetFollowMeDevice(DeviceIP, DeviceSerial);
                LogManager.Trace("LoadDeviceData", TraceCategoryType.Debug, "ip= " + DeviceIP + "serial= " + DeviceSerial + " DriverName=" + DriverName);
            }
            catch (Exception e)
            {
                LogManager.Trace("LoadDeviceData", e);
            }
        }
        /// <summary>
        /// The parameters hide the fields of the same names; the constructor passes those fields
        /// in.
        /// </summary>
        private string GetFollowMeDevice(string DeviceIP,string DeviceSerial)
        {
            string strDriver=string.Empty;
            try
            {
                strDriver = AbacusDataAccessManager.Instance.GetFollowMeDevice(DeviceIP, DeviceSerial);
            }
            catch (Exception e)
            {
                LogManager.Trace("GetFollowMeDevice", e);
            }
            return strDriver;
        }

    }
}
