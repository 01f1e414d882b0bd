/*
 * Serves satellite-side web service requests. Each public Process_ method builds a
 * SatelliteWSResponse and usually checks satellite mode through IsServerRunningInSatelliteMode. It
 * then hands the work to the AccessManager singleton and logs on entry and on errors. A cache
 * payload arrives either as bytes pushed to Process_SaveCache or as bytes pulled by a background
 * thread from the sync service; both routes deserialize it into a SatelliteCache and apply it
 * through ProcessCacheRequest. Registration and cache download build the sync service URL by
 * putting the configured server address and port into placeholders. Errors are caught and logged
 * inside each public method rather than thrown to the caller.
 */
using System;
using System.Web;

using System.Data;
using System.Configuration;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


using Abacus.Data.Objects;
using Abacus.Satellite.DataAccess;
using Abacus.DataAccess;
using MirrorPlus.FrameWork.LogManagement;
using AbacusMFPCommonLib;
namespace AbacusAuth
{
    /// <summary>
    /// Holds no state of its own; every setting is read again on each call through SettingsReader
    /// or the application settings.
    /// </summary>
    public class AbacusSatelliteServerWSImpl
    {

        #region Private Memebers

        /// <summary>
        /// Returns the shared AccessManager singleton; callers still test the result for null
        /// before using it.
        /// </summary>
        private AccessManager GetAccessManager()
        {
            return AccessManager.Instance;
        }
        /// <summary>
        /// Data-access singleton, used here only for the device and user counts in
        /// Process_CheckStatus.
        /// </summary>
        private AbacusDataAccessManager AccessManagerInstance
        {
            get
            {
                return AbacusDataAccessManager.Instance;
            }
        }
        /// <summary>
        /// Directory given to the cache deserializer for its file logging: the LogPath app setting
        /// when it is present and non-empty, otherwise C:\.
        /// </summary>
        private string GetTempPath()
        {
            string strPath = "C:\\";
            if (System.Configuration.ConfigurationSettings.AppSettings["LogPath"] != null && System.Configuration.ConfigurationSettings.AppSettings["LogPath"] != string.Empty)
            {
                strPath = System.Configuration.ConfigurationSettings.AppSettings["LogPath"];
            }
            return strPath;
        }
        /// <summary>
        /// Port this satellite advertises when it registers; it is read as a DWORD from the
        /// satellite settings, with 80 passed as the default.
        /// </summary>
        private int GetSatelliteServerPort()
        {
            int iRetValue = 80;
            SettingsReader oSettings = new SettingsReader(eModuleType.AbacusSatelliteServer);
            iRetValue = oSettings.QueryDWORDvalue("SatelliteServerPort", 80);
            return iRetValue;
        }
        /// <summary>
        /// Version string reported by Process_CheckStatus and sent at registration; it is read from
        /// the setting named version, with a fixed fallback string.
        /// </summary>
        private string GetApplicationVersion()
        {
            string strRetValue = string.Empty;
            SettingsReader oSettings = new SettingsReader(eModuleType.AbacusSatelliteServer);
            strRetValue = oSettings.QueryStringvalue("version", "3.5.2.0");

            return strRetValue;
        }
        /// <summary>
        /// Host of the central server that is put into the sync service URL; localhost is the
        /// fallback.
        /// </summary>
        private string GetServerAddress()
        {
            string strRetValue = string.Empty;
            SettingsReader oSettings = new SettingsReader(eModuleType.AbacusSatelliteServer);
            strRetValue = oSettings.QueryStringvalue("ServerAddress", "localhost");
            return strRetValue;
        }
        /// <summary>
        /// Central server port returned as text, ready for URL substitution; for example, a stored
        /// 8080 yields "8080", and 80 is the default.
        /// </summary>
        private string GetServerPort()
        {
            int iRetValue = 80;
            SettingsReader oSettings = new SettingsReader(eModuleType.AbacusSatelliteServer);
            iRetValue = oSettings.QueryDWORDvalue("ServerPort", 80);
            return iRetValue.ToString();
        }


        #endregion

        #region Construction And Destruction

        public AbacusSatelliteServerWSImpl()
        {

        }
        #endregion


        /// <summary>
        /// Mode gate used by most request methods. When the mode is not Satellite, it writes the
        /// refusal (Status false, a message, ErrorNumber -100) into the caller's response, so the
        /// caller only has to log it and return it.
        /// </summary>
        private bool IsServerRunningInSatelliteMode(SatelliteWSResponse oResponse)
        {
            bool bSatelliteMode = false;
            if (AbacusDataAccessManager.GetServerMode() == eServerMode.Satellite)
                bSatelliteMode = true;
            if (!bSatelliteMode)
            {
                oResponse.Status = false;
                oResponse.ErrorMessage = "Server is not Running in Satellite Mode. Request Can not be Processed";
                oResponse.ErrorNumber = "-100";
            }
            return bSatelliteMode;
        }

        #region Public Methods

        /// <summary>
        /// Deletes one document through AccessManager. The out argument writes straight into the
        /// response's ErrorMessage field. If the manager is null, Status stays as the response was
        /// constructed; an exception is only logged and leaves the message untouched.
        /// </summary>
        public SatelliteWSResponse Process_DeleteDocument(string id)
        {            
            LogManager.Trace("Process_DeleteDocument", TraceCategoryType.DataProcessing, "--- New Request ---");
            SatelliteWSResponse oResponse = new SatelliteWSResponse();
            try
            {
                if (IsServerRunningInSatelliteMode(oResponse))
                {
                    AccessManager oManager = GetAccessManager();
                    if (oManager != null)
                    {

                        oResponse.Status = oManager.DeleteDocument(id, out oResponse.ErrorMessage);

                    }
                }
                else
                {
                    LogManager.Trace("Process_DeleteDocument", TraceCategoryType.Error, oResponse.ErrorMessage);
                }

            }
            catch (Exception excp)
            {
                LogManager.Trace("Process_DeleteDocument", excp);
            }
            return oResponse;

        }

        /// <summary>
        /// Same flow as Process_DeleteDocument, but the whole id array goes to
        /// AccessManager.DeleteDocuments in one call, which returns a single status and message.
        /// </summary>
        public SatelliteWSResponse Process_DeleteDocuments(string[] id)
        {

            LogManager.Trace("Process_DeleteDocuments", TraceCategoryType.DataProcessing, "--- New Request ---");
            SatelliteWSResponse oResponse = new SatelliteWSResponse();
            try
            {
                if (IsServerRunningInSatelliteMode(oResponse))
                {
                    AccessManager oManager = GetAccessManager();
                    if (oManager != null)
                    {

                        oResponse.Status = oManager.DeleteDocuments(id, out oResponse.ErrorMessage);

                    }
                }
                else
                {
                    LogManager.Trace("Process_DeleteDocuments", TraceCategoryType.Error, oResponse.ErrorMessage);
                }

            }
            catch (Exception excp)
            {
                LogManager.Trace("Process_DeleteDocuments", excp);
            }
            return oResponse;
        }

        /// <summary>
        /// Saves a JobStore through AccessManager. Unlike the delete methods, it copies an
        /// exception's text into ErrorMessage, and it logs the final response on every path.
        /// </summary>
        public SatelliteWSResponse Process_SaveDocument(JobStore oDocument)
        {
            LogManager.Trace("Process_SaveDocument", TraceCategoryType.DataProcessing, "--- New Request ---");
            SatelliteWSResponse oResponse = new SatelliteWSResponse();

            try
            {
                if (IsServerRunningInSatelliteMode(oResponse))
                {
                    AccessManager oManager = GetAccessManager();
                    if (oManager != null)
                    {

                        oResponse.Status = oManager.SaveDocument(oDocument, out oResponse.ErrorMessage);

                    }
                }
                else
                {
                    LogManager.Trace("Process_SaveDocument", TraceCategoryType.Error, oResponse.ErrorMessage);
                }

            }

            catch (Exception excp)
            {
                LogManager.Trace("Process_SaveDocument", excp);
                oResponse.ErrorMessage = excp.Message;
            }
            LogManager.Trace("Process_SaveDocument", TraceCategoryType.DataProcessing, "End  D:", oResponse.GetString);
            return oResponse;
        }

        /// <summary>
        /// Accepts a serialized cache pushed by the central server and applies it, provided the
        /// server is in satellite mode.
        /// </summary>
        public SatelliteWSResponse Process_SaveCache(byte[] data)
        {
            SatelliteWSResponse oResponse = new SatelliteWSResponse();
            LogManager.Trace("Process_SaveCache", TraceCategoryType.DataProcessing, "-- new request --");
            try
            {

                if (IsServerRunningInSatelliteMode(oResponse))
                {
                    string Temppath = GetTempPath();

                    
                            SatelliteCacheSerilazer oSerilazer = new SatelliteCacheSerilazer();
                            SatelliteCache oCache = new SatelliteCache();
                            // The failure branch runs only when deserialization returns false and
                            // both Devices and Users are still null. A false result with either
                            // list filled is still passed on, and ProcessCacheRequest then applies
                            // whatever the change flags select.
                            if (!oSerilazer.DeSerilaze(data,ref oCache, Temppath)&&oCache.Devices==null&&oCache.Users==null)//path is temp path to log anything in file
                            {
                                oResponse.Status = false;
                                oResponse.ErrorMessage = "Failed to deserilize the cache from server";
                                LogManager.Trace("Process_SaveCache", TraceCategoryType.Error, oResponse.ErrorMessage, "temppath=" + Temppath, "datasize=", data.Length.ToString());
                            }
                            else
                            {
                                // ProcessCacheRequest fills ErrorMessage with a summary of each
                                // part, even on success.
                                oResponse.Status = ProcessCacheRequest(oCache, out oResponse.ErrorMessage);
                            }                      
                }
                else
                {
                    LogManager.Trace("Process_SaveCache", TraceCategoryType.Error, oResponse.ErrorMessage);
                }

            }
            catch (Exception excp)
            {
                oResponse.ErrorMessage = excp.Message;
                LogManager.Trace("Process_SaveCache", excp);
            }
            LogManager.Trace("Process_SaveCache", TraceCategoryType.DataProcessing, "End D=", oResponse.GetString);
            return oResponse;

        }


        /// <summary>
        /// Reports health rather than errors. On success, ErrorMessage carries the version string
        /// and Information carries the counts; for example, 3 devices and 12 users give
        /// "Devices=3:Users=12".
        /// </summary>
        public SatelliteWSResponse Process_CheckStatus(string strdata)
        {
            SatelliteWSResponse oResponseData = new SatelliteWSResponse();
            // These defaults remain if an exception occurs before the success assignments, so that
            // failure returns Status false with "Unexpected Error".
            oResponseData.Status = false;
            oResponseData.ErrorMessage = "Unexpected Error";

            LogManager.Trace("Process_CheckStatus", TraceCategoryType.DataProcessing, "-- new request --");
            try
            {
                if (IsServerRunningInSatelliteMode(oResponseData))
                {
                    int iDevCount = 0;
                    int iUserCount = 0;
                    string strVersion = string.Empty;
                    string strInfo = string.Empty;
                    strVersion = GetApplicationVersion();


                    // The counts stay 0 when the data-access instance is null, so the report still
                    // succeeds, showing zero devices and users.
                    if (Abacus.DataAccess.AbacusDataAccessManager.Instance != null)
                    {
                        iDevCount = AccessManagerInstance.GetDeviceCount();
                        iUserCount = AccessManagerInstance.GetUsersCount();
                    }
                    strInfo = "Devices=" + iDevCount.ToString() + ":Users=" + iUserCount.ToString();
  
            
                    
                    oResponseData.ErrorMessage = strVersion;
                    oResponseData.Information = strInfo;
                    oResponseData.Status = true;
                }
                else
                {
                    LogManager.Trace("Process_CheckStatus", TraceCategoryType.Error, oResponseData.ErrorMessage);
                    return oResponseData;
                }
            }
            catch (Exception excp)
            {
                LogManager.Trace("Process_CheckStatus", excp);
            }
            LogManager.Trace("Process_CheckStatus", TraceCategoryType.DataProcessing, "-- end request --");
            return oResponseData;
        }


        #region Registration With Abacus Server

        /// <summary>
        /// Registers this satellite with the central sync service, without any satellite mode
        /// check. The SyncResult's Success and ErrorMessage are copied into the response; any
        /// exception sets Status false and puts the exception text in the message.
        /// </summary>
        public SatelliteWSResponse Process_Register()
        {
            LogManager.Trace("Process_Register", TraceCategoryType.DataProcessing, "-- new request--");
            SatelliteWSResponse oResponse = new SatelliteWSResponse();
            try
            {
                //satellite parameters
                AbacusSyncServicesWS.SatelliteServerInfo oInfo = new AbacusSyncServicesWS.SatelliteServerInfo();
                oInfo.name = AbacusSharpHelper.GetServerName(); ;
                oInfo.ipaddress = AbacusSharpHelper.GetServerIP();
                // This literal is overwritten immediately by the configured port on the next line.
                oInfo.port = "80";
                oInfo.port = GetSatelliteServerPort().ToString();
                oInfo.version = GetApplicationVersion();


                //register
                AbacusSyncServicesWS.AbacusSyncService oService = new AbacusSyncServicesWS.AbacusSyncService();
                //abacus server 

                string AbacusServer, AbacusServerPort, Url, Url1;
                AbacusServer = GetServerAddress();
                AbacusServerPort = GetServerPort();

                Url = oService.Url;
                Url1 = Url.Replace("[$$$ABACUSSERVER$$$]", AbacusServer);
                Url = Url1.Replace("[$$$ABACUSSERVERPORT$$$]", AbacusServerPort);
                oService.Url = Url;
                LogManager.Trace("Process_Register", TraceCategoryType.DataProcessing, "URL=", oService.Url);
                AbacusSyncServicesWS.SyncResult oResult = oService.RegisterSatelliteServer(oInfo);

                oResponse.Status = oResult.Success;
                oResponse.ErrorMessage = oResult.ErrorMessage;
            }
            catch (Exception excp)
            {
                LogManager.Trace("Process_Register", excp);
                oResponse.Status = false;
                oResponse.ErrorMessage = excp.Message;
            }
            LogManager.Trace("Process_Register", TraceCategoryType.DataProcessing, "-- End D=", oResponse.GetString);
            return oResponse;
        }
        #endregion
        /// <summary>
        /// Applies a deserialized cache: devices first, then users, each only when its change flag
        /// is set and its list is non-null. bStatus starts false, so a cache with neither flag set
        /// returns false with Error "Devices : No data Users : No data".
        /// </summary>
        private bool ProcessCacheRequest(SatelliteCache oCache, out string Error)
        {
            Error = string.Empty;
            bool bStatus = false;
            try
            {
                if (oCache == null)
                {
                    Error = "Invalid cache object";
                    LogManager.Trace("ProcessCacheRequest", TraceCategoryType.Error, Error);
                    return false;
                }
                AccessManager oDataAccess = GetAccessManager();
                if (oDataAccess == null)
                {
                    Error = "Failed to access Access Manager";
                    LogManager.Trace("ProcessCacheRequest", TraceCategoryType.Error, Error);
                    return false;
                }
                string strError = "No data";
                bool bDevicesFailed = false;
                if (oCache.IsDeviceCacheChanged)
                {
                    LogManager.Trace("ProcessCacheRequest", TraceCategoryType.DataProcessing, "--updating devices cache--");
                    
                    if (oCache.Devices == null)
                    {
                        LogManager.Trace("ProcessCacheRequest", TraceCategoryType.Error, "Devices falg is true and no data");

                    }
                    else
                    {
                        bStatus = oDataAccess.ProcessDevices(oCache.Devices, out strError);
                        // Remembered so that a device failure also fails the overall result, even
                        // when the users step succeeds.
                        bDevicesFailed = !bStatus;
                        LogManager.Trace("ProcessCacheRequest", TraceCategoryType.DataProcessing, "Device status=" , bStatus.ToString());
                    }
                }              
                // Error gains one part per section. strError keeps "No data" when the section was
                // skipped, or holds the data layer's message when it ran; that is why it is reset
                // before the users step.
                Error = Error + "Devices : " + strError;
                strError = "No data";
                if(oCache.IsUsersDataChanged)
                {
                    if (oCache.Users == null)
                    {
                        LogManager.Trace("ProcessCacheRequest", TraceCategoryType.Error, "Users falg is true and no data");

                    }
                    else
                    {
                        // When the users step runs, it decides the result together with the device
                        // outcome: devices failing and users succeeding gives false. When it is
                        // skipped, the device result stands.
                        bStatus = oDataAccess.ProcessUsersCache(oCache.Users, out strError) && !bDevicesFailed;
                        LogManager.Trace("ProcessCacheRequest", TraceCategoryType.DataProcessing, "Users status=" , bStatus.ToString());
                    }
                }
                
                Error = Error + " Users : " + strError;
                LogManager.Trace("ProcessSaveCache", TraceCategoryType.DataProcessing, Error);

            }
            catch (Exception excp)
            {
                LogManager.Trace("ProcessCacheRequest", excp);
                // On an exception, Error holds only the exception text, and bStatus keeps whatever
                // value it had reached, which may already be true from the device step.
                Error = excp.Message;
            }
            return bStatus;
        }

        /// <summary>
        /// Checks whether a user or device matching Value exists. The DataType value is passed on
        /// as an int to choose the lookup, and the id found is returned as text in ErrorMessage. A
        /// DataType matching none of the listed values leaves Status false and ErrorMessage "0".
        /// </summary>
        public SatelliteWSResponse Process_LookupDataRequest(LookupDataRequest oRequest)
        {
            LogManager.Trace("Process_LookupDataRequest", TraceCategoryType.DataProcessing, "-- new request--");
            SatelliteWSResponse oResponse = new SatelliteWSResponse();
            try
            {
                if (!IsServerRunningInSatelliteMode(oResponse))
                {
                    // Replaces the helper's message with a shorter text; the ErrorNumber -100 set
                    // by the helper remains.
                    oResponse.Status = false;
                    oResponse.ErrorMessage = "Server is not running in Satellite mode";
                    return oResponse;
                }
                bool bStatus=false;
                int iID=0;
                if (oRequest.DataType == bellaVia.User_Name || oRequest.DataType == bellaVia.User_Pin)
                {
                    bStatus = GetAccessManager().DoesUserExistsDatabase(oRequest.Value, Convert.ToInt32(oRequest.DataType), ref iID);
                }
                else if (oRequest.DataType == bellaVia.Device_IPAddress || oRequest.DataType == bellaVia.Device_Name || oRequest.DataType == bellaVia.Device_Serial)
                {
                    bStatus = GetAccessManager().DoesDeviceExistsDatabase(oRequest.Value, Convert.ToInt32(oRequest.DataType), ref iID);
                }
                oResponse.Status = bStatus;
                oResponse.ErrorMessage = iID.ToString();
            }
            catch (Exception excp)
            {
                LogManager.Trace("Process_LookupDataRequest", excp);
            }
            return oResponse;
        }

        /// <summary>
        /// Passes trackModule and cleanupBeforeHours to AccessManager.CleanupJobStore. This method
        /// runs without the satellite mode check.
        /// </summary>
        public SatelliteWSResponse Process_CleanupJobStore(string trackModule, int cleanupBeforeHours)
        {
            LogManager.Trace("Process_CleanupJobStore", TraceCategoryType.DataProcessing, "--- New Request ---");
            SatelliteWSResponse oResponse = new SatelliteWSResponse();


            try
            {

                AccessManager oManager = GetAccessManager();
                if (oManager != null)
                {

                    oResponse.Status = oManager.CleanupJobStore(trackModule, cleanupBeforeHours, out oResponse.ErrorMessage);

                }

            

            }
            catch (Exception excp)
            {
                LogManager.Trace("Process_CleanupJobStore", excp);
            }

            return oResponse;

        }


        /// <summary>
        /// Starts the cache download on a separate thread and returns at once. True means only that
        /// the thread was started, not that the cache was applied; the outcome appears only in the
        /// log. The response object exists only to satisfy the mode check.
        /// </summary>
        public bool Process_UpdateCache()
        {
            try
            {
                SatelliteWSResponse oResponse = new SatelliteWSResponse();
                if (!IsServerRunningInSatelliteMode(oResponse))
                {
                    LogManager.Trace("Process_updateCache", TraceCategoryType.Error, "-- server is not running in satellite mode");
                    return false;
                }

                LogManager.Trace("Process_updateCache", TraceCategoryType.DataProcessing, "--Started");
                // A new Thread is a foreground thread by default, so a download in progress keeps
                // the process alive until it finishes.
                System.Threading.Thread oThread = new System.Threading.Thread(new System.Threading.ThreadStart(DownlaodCacheThreadMain));
                oThread.Start();
                LogManager.Trace("Process_updateCache", TraceCategoryType.DataProcessing, "thread--Started");
                return true;

            }
            catch (Exception excp)
            {
                LogManager.Trace("Process_updateCache", excp);
                return false;
            }
        }
        /// <summary>
        /// Thread body: pulls the serialized cache for this server's name from the sync service and
        /// applies it as Process_SaveCache does. Everything sits inside one try because an
        /// unhandled exception on a worker thread would end the process. It makes no mode check of
        /// its own.
        /// </summary>
        public void DownlaodCacheThreadMain()
        {
            try
            {
            LogManager.Trace("DownlaodCacheThreadMain", TraceCategoryType.DataProcessing, "--thread started");

            
            AbacusSyncServicesWS.AbacusSyncService oClient = new AbacusSyncServicesWS.AbacusSyncService();
            //abacus server 

            string AbacusServer, AbacusServerPort, Url, Url1;
            AbacusServer = GetServerAddress();
            AbacusServerPort = GetServerPort();

            Url = oClient.Url;
            Url1 = Url.Replace("[$$$ABACUSSERVER$$$]", AbacusServer);
            Url = Url1.Replace("[$$$ABACUSSERVERPORT$$$]", AbacusServerPort);
            oClient.Url = Url;
            LogManager.Trace("Download cache url", TraceCategoryType.DataProcessing, "URL=", oClient.Url);
            // A null or empty reply is logged, and nothing is applied.
            byte[] execution = oClient.GetDataForSatelliteServer(AbacusSharpHelper.GetServerName());
            if (execution != null && execution.Length > 0)
            {
                LogManager.Trace("DownlaodCacheThreadMain", TraceCategoryType.DataProcessing, "-- cache downloaded successfully len=" + execution.Length);

                string Temppath = GetTempPath();
                SatelliteWSResponse oResponse = new SatelliteWSResponse();
                SatelliteCacheSerilazer oSerilazer = new SatelliteCacheSerilazer();
                SatelliteCache oCache = new SatelliteCache();
                // Same acceptance rule as in Process_SaveCache: only a false result with both
                // lists null counts as failure.
                if (!oSerilazer.DeSerilaze(execution, ref oCache, Temppath) && oCache.Devices == null && oCache.Users == null)//path is temp path to log anything in file
                {
                    oResponse.Status = false;
                    oResponse.ErrorMessage = "Failed to deserilize the cache from server";
                    LogManager.Trace("Process_SaveCache", TraceCategoryType.Error, oResponse.ErrorMessage, "temppath=" + Temppath, "datasize=", execution.Length.ToString());
                }
                else
                {
                    // The response is local, so its status and message reach only the log.
                    oResponse.Status = ProcessCacheRequest(oCache, out oResponse.ErrorMessage);
                    LogManager.Trace("DownlaodCacheThreadMain", TraceCategoryType.DataProcessing, "--process cache status="+oResponse.Status.ToString());
                }
            }
            else
            {
                LogManager.Trace("DownlaodCacheThreadMain", TraceCategoryType.DataProcessing, "-- cache downloaded failed o length");
            }
                    
            }
        
            catch (Exception excp)
            {
                LogManager.Trace("DownlaodCacheThreadMain", excp);
            
            }

        }

        #region Private Methods
        #endregion
        #endregion


    }
}
