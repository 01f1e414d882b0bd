/*
 * Configures a networked multifunction device through its OpenAPI SDK so that it authenticates
 * users, scans, pull-prints and syncs job logs against this server, and later drives card-reader
 * logins on such devices. The constructor applies process-wide SDK client settings, resolves the
 * data server addresses, builds four listener services whose ports, IDs and names feed the setup
 * requests, and loads SDK function versions into static fields shared by every instance.
 * SetApplications and DeleteApplications run a fixed sequence of independent device requests,
 * wrapping each in its own try so that a failing step is recorded as a SetupResultInfo and the
 * next step still runs. The login half finds the device's authentication application number
 * through a cached table and sends network-device authentication or card registration requests to
 * the printer the caller names.
 */
using VelveTia.Common;
using VelveTia.Entity;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade.DeviceInfos;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.AppRequests;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.DeviceDescriptionNS;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.DeviceDescriptionSettingNS;
using DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.ResultStatusNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Screens;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Mail;

namespace VelveTia.DradeVio
{
    public class KMHelper
    {
        /// <summary>
        /// Static, so constructing a KMHelper for any device overwrites these versions for all
        /// instances. InitialSetting fills them, and each request builder below copies Major and
        /// Minor from the matching one; a null m_SetupFunctionVersion makes GetAllAPPNumbers skip
        /// reading the application list.
        /// </summary>
        private static FunctionVersion m_SetupFunctionVersion;
        private static FunctionVersion m_AuthFunctionVersion;
        private static FunctionVersion m_ScanFunctionVersion;
        private static FunctionVersion m_PullFunctionVersion;
        private static FunctionVersion m_JobManagementVersion;

        private int AuthAppNo;
        private int PullAppNo;
        private int ScanAppNo;
        private int JobManagementAppNo;

        /// <summary>
        /// Copied from each service's ListenPort in InitialSetting and written into the server
        /// settings of the matching setup request, so the device is told to contact the service
        /// object that listens on that port.
        /// </summary>
        private int AuthAppportNo;
        private int PullAppPortNo;
        private int ScanAppPortNo;
        private int JobManagementPortNo;

        /// <summary>
        /// Taken from the service objects in InitialSetting and sent as the application ID in the
        /// setup requests; AuthAppID is also the ID under which the charge configuration is
        /// registered.
        /// </summary>
        private string AuthAppID;
        private string PullAppID;
        private string ScanAppID;
        private string JobManagementID;

        /// <summary>
        /// Names sent with each setup request; DeleteApplications looks the installed applications
        /// up by these exact names, and SetChargeConfiguration uses AuthAppName to fetch the
        /// authentication application's number.
        /// </summary>
        private string AuthAppName;
        private string PullAppName;
        private string ScanAppName;
        private string JobManagementName;

        private string PullAppNode;

        /// <summary>
        /// Created against the device address in InitialSetting; StartService and StopService start
        /// and stop all four, and GetAllAPPNumbers writes the device's application numbers into
        /// their AppNo.
        /// </summary>
        private AuthService m_AuthService;
        private ScanService m_STAService;
        private PrintService m_PullService;
        private JobManagementService m_JobManagementService;

        /// <summary>
        /// Filled by GetDeviceInfo from the device's description and read by SetupApplicationAuth,
        /// which adds one authentication device setting per entry; it stays null until
        /// GetDeviceInfo succeeds.
        /// </summary>
        private DRADEVIO.OpenAPISDK.CommonLibrary.Facade.DeviceInfos.AuthenticationDeviceInfoCollection m_AuthDevices;
        /// <summary>
        /// Built in SetApplications from the device IP as zero-padded three-digit groups and copied
        /// into MfpNode of every setup request; if that step fails it keeps its earlier value, or
        /// the groups built before the failing part.
        /// </summary>
        private string m_MfpNode;
        /// <summary>
        /// Target of every setup, delete and configuration request in this class, always sent
        /// together with AdminPassword where the request takes a password.
        /// </summary>
        private string MfpIpAddress = string.Empty;
        private string AdminPassword = string.Empty;
        /// <summary>
        /// Server addresses the device is told to contact; both fall back to this host's own
        /// address when the option store has none, so with no options set both hold the same
        /// address.
        /// </summary>
        private string dataServerPrimaryIP = string.Empty;
        private string dataServerSecondaryIP = string.Empty;

        private string printerName = string.Empty;

        /// <summary>
        /// The call order matters: SDK settings first, then the addresses, then the services and
        /// versions, and only then the application numbers, which need both the services and the
        /// setup version.
        /// </summary>
        public KMHelper(string KMIpAddress, string KMAdminPassword)
        {
            // Runs before any SDK object is created so the static client settings (port, SSL,
            // timeout, API version) apply to the service objects and to the application list
            // request made at the end of the constructor.
            InitSDKServicePointManager();
            MfpIpAddress = KMIpAddress;
            AdminPassword = KMAdminPassword;

            // An empty or null option falls back to the address resolved for this machine's host
            // name, so setup can still point the device at this server.
            string serverPrimaryIP = VelveTia.Business.OptionBLL.GetMasterServerPrimaryIp();
            if (string.IsNullOrEmpty(serverPrimaryIP))
            {
                serverPrimaryIP = Utility.GetIPbyHostName(Dns.GetHostName());
            }
            dataServerPrimaryIP = serverPrimaryIP;

            string serverSecondaryIP = VelveTia.Business.OptionBLL.GetMasterServerSecondaryIp();
            if (string.IsNullOrEmpty(serverSecondaryIP))
            {
                serverSecondaryIP = Utility.GetIPbyHostName(Dns.GetHostName());
            }
            dataServerSecondaryIP = serverSecondaryIP;

            // InitialSetting must precede GetAllAPPNumbers, because it creates the services whose
            // AppNo that method writes and loads m_SetupFunctionVersion, which that method checks
            // for null.
            InitialSetting();
            GetAllAPPNumbers();
        }

        /// <summary>
        /// Creates the four services for the device address and mirrors their port, ID and name
        /// into fields, so later requests read plain fields rather than the service objects.
        /// </summary>
        private void InitialSetting()
        {
            m_AuthService = new AuthService(MfpIpAddress);
            m_STAService = new ScanService(MfpIpAddress);
            m_PullService = new PrintService(MfpIpAddress);
            m_JobManagementService = new JobManagementService(MfpIpAddress);

            AuthAppportNo = m_AuthService.ListenPort;
            ScanAppPortNo = m_STAService.ListenPort;
            PullAppPortNo = m_PullService.ListenPort;
            JobManagementPortNo = m_JobManagementService.ListenPort;

            AuthAppID = m_AuthService.AppID;
            ScanAppID = m_STAService.AppID;
            PullAppID = m_PullService.AppID;
            JobManagementID = m_JobManagementService.AppID;

            AuthAppName = m_AuthService.AppName;
            ScanAppName = m_STAService.AppName;
            PullAppName = m_PullService.AppName;
            JobManagementName = m_JobManagementService.AppName;

            // PullAppNode is only stored here; the setup requests use m_MfpNode, derived from the
            // IP address, instead.
            PullAppNode = m_PullService.AppNode;

            m_SetupFunctionVersion = KMCommonHelper.GetSetupFunctionVersion();
            m_AuthFunctionVersion = KMCommonHelper.GetAuthFunctionVersion();
            m_ScanFunctionVersion = KMCommonHelper.GetScanFunctionVersion();
            m_PullFunctionVersion = KMCommonHelper.GetPullFunctionVersion();
            m_JobManagementVersion = KMCommonHelper.GetJobManagementVersion();
        }

        /// <summary>
        /// Init SDK Service Point Manager Settings
        /// </summary>
        private void InitSDKServicePointManager()
        {
            //日志等级设置
            DRADEVIO.OpenAPISDK.CommonLibrary.Facade.SDKServicePointManager.Log.LogLevel = SDKLogLevel.Normal;
            //最大文件大小设置
            DRADEVIO.OpenAPISDK.CommonLibrary.Facade.SDKServicePointManager.Log.MaxFileSize = 10;
            //日志文件输出目录
            string fileName = "{0}{1}{2}";
            // The log folder sits beside the application's base folder rather than inside it; for
            // a base directory of C:\App\bin\ the parent is C:\App, giving C:\App\Log after the
            // separator and "Log" are joined by the format string.
            string dirName = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.FullName;
            string separatorChar = Path.DirectorySeparatorChar.ToString();
            string directory = string.Format(fileName, dirName, separatorChar, "Log");
            DRADEVIO.OpenAPISDK.CommonLibrary.Facade.SDKServicePointManager.Log.OutputDirectory = directory;
            

            //自動的デバイス探索機能
            DRADEVIO.OpenAPISDK.CommonLibrary.Facade.SDKServicePointManager.Client.UseDeviceDescription = false;

            //OpenAPI利用ポート番号
            DRADEVIO.OpenAPISDK.CommonLibrary.Facade.SDKServicePointManager.Client.Port = KMCommonHelper.SDKClientPort;
            // SSL is forced on for the SDK client, which is in line with QueryDeviceInfo failing
            // the precondition when the device's OpenAPI does not run with SSL.
            DRADEVIO.OpenAPISDK.CommonLibrary.Facade.SDKServicePointManager.Client.Ssl = true;
            DRADEVIO.OpenAPISDK.CommonLibrary.Facade.SDKServicePointManager.Client.RequestTimeout = 30000;

            //OpenAPIバージョン設定
            DRADEVIO.OpenAPISDK.CommonLibrary.Facade.SDKServicePointManager.OpenAPIVersion.Major = 101;
            DRADEVIO.OpenAPISDK.CommonLibrary.Facade.SDKServicePointManager.OpenAPIVersion.Minor = 0;
        }

        /// <summary>
        /// Reads the device's installed applications and writes each matching application number
        /// into the corresponding service, matching on the exact names held by KMCommonHelper.
        /// </summary>
        private void GetAllAPPNumbers()
        {
            try
            {
                if (m_SetupFunctionVersion != null)
                {
                    ApplicationInfoCollection applicatinList = new ApplicationInfoCollection();
                    applicatinList = KMCommonHelper.GetApplicationList(MfpIpAddress);
                    if (applicatinList.Count >= 0)
                    {
                        // A name that appears nowhere in the list leaves that service's AppNo
                        // unchanged, and if a name appears more than once the last entry's number
                        // wins.
                        foreach (ApplicationInfo applicationInfo in applicatinList)
                        {
                            if (applicationInfo.Name == KMCommonHelper.AuthServiceName)
                                m_AuthService.AppNo = applicationInfo.No;
                            if (applicationInfo.Name == KMCommonHelper.ScanServiceName)
                                m_STAService.AppNo = applicationInfo.No;
                            if (applicationInfo.Name == KMCommonHelper.PrintServiceName)
                                m_PullService.AppNo = applicationInfo.No;
                            if (applicationInfo.Name == KMCommonHelper.jobManagementServiceName)
                                m_JobManagementService.AppNo = applicationInfo.No;
                        }
                    }
                }
                else
                {
                    // Failures are logged and never rethrown, so the constructor finishes even
                    // when the device cannot be reached; the services then keep their previous
                    // AppNo values.
                    LogHelper.WriteLog(string.Format("GetAllAPPNumber failed on {0}, SetupFunctionVersion is null.", MfpIpAddress));
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(string.Format("GetAllAPPNumber failed on {0}.", MfpIpAddress), ex);
            }
        }

        /// <summary>
        /// Starts the services in a fixed order; if one throws, the later ones are not started and
        /// the exception reaches the caller, leaving the earlier ones running.
        /// </summary>
        public void StartService()
        {
            try
            {
                m_AuthService.StartService();
                m_STAService.StartService();
                m_PullService.StartService();
                // The job management service uses BeginListening instead of StartService;
                // StopService mirrors this with StopListening.
                m_JobManagementService.BeginListening();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stops in the same order as StartService; an exception from one service leaves the later
        /// ones running and propagates to the caller.
        /// </summary>
        public void StopService()
        {
            try
            {
                m_AuthService.StopService();
                m_STAService.StopService();
                m_PullService.StopService();
                m_JobManagementService.StopListening();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns a list with exactly one Precondition entry, whether the check passes, fails or
        /// throws, so callers can read its single result.
        /// </summary>
        public List<SetupResultInfo> PreconditionCheck()
        {
            List<SetupResultInfo> Result = new List<SetupResultInfo>();

            try
            {
                string error = string.Empty;
                // Success needs both a true return and an empty message; QueryDeviceInfo appends a
                // message whenever it sets false, so a failure always carries its reason here.
                if (QueryDeviceInfo(MfpIpAddress, out error) && string.IsNullOrEmpty(error))
                {
                    LogHelper.WriteLog("SetApplications, Precondition check.");
                    Result.Add(new SetupResultInfo(SetupFunctionName.Precondition, SetupResult.Success, ""));
                }
                else
                {
                    LogHelper.WriteLog(string.Format("SetApplications, Precondition check failed. {0}", error));
                    Result.Add(new SetupResultInfo(SetupFunctionName.Precondition, SetupResult.Fail, error));
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("SetApplications, Precondition check error.", ex);
                Result.Add(new SetupResultInfo(SetupFunctionName.Precondition, SetupResult.Fail, ex.Message));
            }

            return Result;
        }

        /// <summary>
        /// Delete the ValviNex applications
        /// </summary>
        /// <returns></returns>
        public List<SetupResultInfo> DeleteApplications()
        {
            LogHelper.WriteLog(string.Format("Begin to delete Applications on {0}.", printerName));
            List<SetupResultInfo> Result = new List<SetupResultInfo>();
            // An empty address returns an empty list, with no entries at all, rather than a list
            // of failures.
            if (string.IsNullOrEmpty(MfpIpAddress))
            {
                LogHelper.WriteLog("DeleteApplications failed, ip address is empty.");
                return Result;
            }

            // Each step below has its own try, so a failing step adds a Fail entry and the
            // remaining deletions still run; with an address set the list ends with five entries
            // in this order.
            try
            {
                string info = string.Empty;
                // Passing false turns relay authentication off; the other three flags are applied
                // only when the mode is true, so they have no effect here.
                bool isSucceed = ChangeAuthenticationSetting(false, true, true, false, out info);
                // ChangeAuthenticationSetting either returns true or throws, so a failure of this
                // step is recorded by the catch below with the exception message.
                if (isSucceed)
                {
                    LogHelper.WriteLog("DeleteApplications, ChangeAuthenticationSettingFalse.");
                    Result.Add(new SetupResultInfo(SetupFunctionName.ChangeAuthenticationSettingFalse, SetupResult.Success, ""));
                }
                else
                {
                    LogHelper.WriteLog(string.Format("DeleteApplications, ChangeAuthenticationSettingFalse failed. {0}", info));
                    Result.Add(new SetupResultInfo(SetupFunctionName.ChangeAuthenticationSettingFalse, SetupResult.Fail, info));
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("DeleteApplications, ChangeAuthenticationSettingFalse error.", ex);
                Result.Add(new SetupResultInfo(SetupFunctionName.ChangeAuthenticationSettingFalse, SetupResult.Fail, ex.Message));
            }
             
            //delete application
            //delete authApp
            try
            {
                string info = string.Empty;
                // DeleteApplication returns "0" when no application of that name is installed,
                // which is not empty and is therefore recorded as Success; only an empty result
                // from the device counts as failure.
                string result = DeleteApplication(MfpIpAddress, AuthAppName, out info);
                if (!string.IsNullOrEmpty(result))
                {
                    LogHelper.WriteLog("DeleteApplications, Delete Authentication application.");
                    Result.Add(new SetupResultInfo(SetupFunctionName.DeleteAuth, SetupResult.Success, ""));
                }
                else
                {
                    LogHelper.WriteLog(string.Format("DeleteApplications, Delete Authentication application failed. {0}", info));
                    Result.Add(new SetupResultInfo(SetupFunctionName.DeleteAuth, SetupResult.Fail, info));
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("DeleteApplications, Delete Authentication application error.", ex);
                Result.Add(new SetupResultInfo(SetupFunctionName.DeleteAuth, SetupResult.Fail, ex.Message));
            }

            //delete scanapp
            try
            {
                string info = string.Empty;
                // Same rule as the authentication deletion: an absent scan application counts as
                // deleted.
                string result = DeleteApplication(MfpIpAddress, ScanAppName, out info);
                if (!string.IsNullOrEmpty(result))
                {
                    LogHelper.WriteLog("DeleteApplications, Delete Scan application.");
                    Result.Add(new SetupResultInfo(SetupFunctionName.DeleteScan, SetupResult.Success, ""));
                }
                else
                {
                    LogHelper.WriteLog(string.Format("DeleteApplications, Delete Scan application failed. {0}", info));
                    Result.Add(new SetupResultInfo(SetupFunctionName.DeleteScan, SetupResult.Fail, info));
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("DeleteApplications, Delete Scan application error.", ex);
                Result.Add(new SetupResultInfo(SetupFunctionName.DeleteScan, SetupResult.Fail, ex.Message));
            }

            //delete printapp
            try
            {
                string info = string.Empty;
                // Same rule again for the pull print application, found by PullAppName.
                string result = DeleteApplication(MfpIpAddress, PullAppName, out info);
                if (!string.IsNullOrEmpty(result))
                {
                    LogHelper.WriteLog("DeleteApplications, Delete PullPrint application.");
                    Result.Add(new SetupResultInfo(SetupFunctionName.DeletePullPrint, SetupResult.Success, ""));
                }
                else
                {
                    LogHelper.WriteLog(string.Format("DeleteApplications, Delete PullPrint application failed. {0}", info));
                    Result.Add(new SetupResultInfo(SetupFunctionName.DeletePullPrint, SetupResult.Fail, info));
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("DeleteApplications, Delete PullPrint application error.", ex);
                Result.Add(new SetupResultInfo(SetupFunctionName.DeletePullPrint, SetupResult.Fail, ex.Message));
            }

            // delete joblogSync
            try
            {
                string info = string.Empty;
                // The job management application is found by JobManagementName here, whereas
                // SetApplications removes job management applications by their application type.
                string result = DeleteApplication(MfpIpAddress, JobManagementName, out info);
                if (!string.IsNullOrEmpty(result))
                {
                    LogHelper.WriteLog("DeleteApplications, Delete JobManagement.");
                    Result.Add(new SetupResultInfo(SetupFunctionName.DeleteJobMangement, SetupResult.Success, ""));
                }
                else
                {
                    LogHelper.WriteLog(string.Format("DeleteApplications, Delete JobManagement application failed. {0}", info));
                    Result.Add(new SetupResultInfo(SetupFunctionName.DeleteJobMangement, SetupResult.Fail, info));
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("DeleteApplications, Delete JobManagement error.", ex);
                Result.Add(new SetupResultInfo(SetupFunctionName.DeleteJobMangement, SetupResult.Fail, ex.Message));
            }

            return Result;
        }

        /// <summary>
        /// Set the ValviNex applications
        /// </summary>
        public List<SetupResultInfo> SetApplications()
        {
            LogHelper.WriteLog(string.Format("Begin to setup applications on {0}.", MfpIpAddress));
            List<SetupResultInfo> Result = new List<SetupResultInfo>();
            // An empty address returns an empty list before any device request is made.
            if (string.IsNullOrEmpty(MfpIpAddress))
            {
                LogHelper.WriteLog("setup applications failed, ip address is empty.");
                return Result;
            }

            //check device
            try
            {
                // Fills m_AuthDevices; if it throws, m_AuthDevices stays null and
                // SetupApplicationAuth later fails when it loops over the devices.
                GetDeviceInfo();
                LogHelper.WriteLog("SetApplications, GetDeviceInfo.");
                Result.Add(new SetupResultInfo(SetupFunctionName.GetDeviceInfo, SetupResult.Success, ""));


                string[] param = MfpIpAddress.Split('.');
                m_MfpNode = "";
                foreach (string p in param)
                {
                    // Int32.Parse throws on a non-numeric part, for example a host name instead of
                    // an IP; the catch then adds a Fail entry after the Success entry already
                    // added for GetDeviceInfo.
                    m_MfpNode += string.Format("{0:D3}", (Int32.Parse(p)));
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("SetApplications, GetDeviceInfo error.", ex);
                Result.Add(new SetupResultInfo(SetupFunctionName.GetDeviceInfo, SetupResult.Fail, ex.Message));
            }
             
            //Delete Existing
            try
            {
                string info = string.Empty;
                // Removes every installed authentication-type application before the new one is
                // installed; a result of "0" means none was found and counts as Success.
                string result = DeleteAnyAuthApp(MfpIpAddress, out info);
                if (!string.IsNullOrEmpty(result))
                {
                    LogHelper.WriteLog("SetApplications, DeleteAnyAuthApps (if there were any).");
                    Result.Add(new SetupResultInfo(SetupFunctionName.DeleteAnyAuthApps, SetupResult.Success, ""));
                }
                else
                {
                    LogHelper.WriteLog(string.Format("SetApplications, DeleteAnyAuthApps(if there were any) failed. {0}", info));
                    Result.Add(new SetupResultInfo(SetupFunctionName.DeleteAnyAuthApps, SetupResult.Fail, info));
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("SetApplications, DeleteAnyAuthApps(if there were any) error.", ex);
                Result.Add(new SetupResultInfo(SetupFunctionName.DeleteAnyAuthApps, SetupResult.Fail, ex.Message));
            }

            //Create and Setup Relay Auth application.                
            int retValAuth = 0;
            // retValAuth is declared outside the try so its value survives to the final step; if
            // setup throws it stays 0 and relay authentication is not switched on.
            try
            {
                string info = string.Empty;
                retValAuth = SetupApplicationAuth(out info);
                // The setup request returns an int where 0 means the device refused; any positive
                // value is treated as success.
                if (retValAuth > 0)
                {
                    LogHelper.WriteLog("SetApplications, SetApplicationAuth.");
                    Result.Add(new SetupResultInfo(SetupFunctionName.SetupApplicationAuth, SetupResult.Success, ""));
                }
                else
                {
                    LogHelper.WriteLog(string.Format("SetApplications, SetApplicationAuth failed. {0}", info));
                    Result.Add(new SetupResultInfo(SetupFunctionName.SetupApplicationAuth, SetupResult.Fail, info));
                }

            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("SetApplications, SetupApplicationAuth error.", ex);
                Result.Add(new SetupResultInfo(SetupFunctionName.SetupApplicationAuth, SetupResult.Fail, ex.Message));
            }

            //Create and Setup ST-Application application.                
            try
            {
                string info = string.Empty;
                // Scan and pull setup are independent of the authentication result and run even
                // when that step failed.
                int retVal = SetupApplicationScan(out info);
                if (retVal > 0)
                {
                    LogHelper.WriteLog("SetApplications, SetupApplicationScan.");
                    Result.Add(new SetupResultInfo(SetupFunctionName.SetupApplicationScan, SetupResult.Success, ""));
                }
                else
                {
                    LogHelper.WriteLog(string.Format("SetApplications, SetupApplicationScan failed. {0}", info));
                    Result.Add(new SetupResultInfo(SetupFunctionName.SetupApplicationScan, SetupResult.Fail, info));
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("SetApplications, SetupApplicationScan error.", ex);
                Result.Add(new SetupResultInfo(SetupFunctionName.SetupApplicationScan, SetupResult.Fail, ex.Message));
            }

            //Create and setup Pull Print application. 
            try
            {
                string info = string.Empty;
                int retVal = SetupApplicationPull(out info);
                if (retVal > 0)
                {
                    LogHelper.WriteLog("SetApplications, SetupApplicationPull.");
                    Result.Add(new SetupResultInfo(SetupFunctionName.SetupApplicationPull, SetupResult.Success, ""));
                }
                else
                {
                    LogHelper.WriteLog(string.Format("SetApplications, SetupApplicationPull failed. {0}", info));
                    Result.Add(new SetupResultInfo(SetupFunctionName.SetupApplicationPull, SetupResult.Fail, info));
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("SetApplications, SetupApplicationPull error.", ex);
                Result.Add(new SetupResultInfo(SetupFunctionName.SetupApplicationPull, SetupResult.Fail, ex.Message));
            }

            //Delete any exsiting jobManagement application
            try
            {
                string info = string.Empty;
                // Removes existing job-log-sync applications by type, so the setup below installs
                // a fresh one in their place; "0" again means none was found.
                string result = DeleteAnyJobManagementApp(MfpIpAddress, out info);
                if (!string.IsNullOrEmpty(result))
                {
                    LogHelper.WriteLog("SetApplications, DeleteAnyJobManagementApp (if there were any).");
                    Result.Add(new SetupResultInfo(SetupFunctionName.DeleteAnyJobManagementApp, SetupResult.Success, ""));
                }
                else
                {
                    LogHelper.WriteLog(string.Format("SetApplications, DeleteAnyJobManagementApp(if there were any) failed. {0}", info));
                    Result.Add(new SetupResultInfo(SetupFunctionName.DeleteAnyJobManagementApp, SetupResult.Fail, info));
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("SetApplications, DeleteAnyJobManagementApp(if there were any) error.", ex);
                Result.Add(new SetupResultInfo(SetupFunctionName.DeleteAnyJobManagementApp, SetupResult.Fail, ex.Message));
            }

            //Create and setup JobManagement application. 
            try
            {
                string info = string.Empty;
                // Installed after the old job management applications are removed in the previous
                // step.
                int retVal = SetupJobManagement(out info);
                if (retVal > 0)
                {
                    LogHelper.WriteLog("SetApplications, SetJobManagement.");
                    Result.Add(new SetupResultInfo(SetupFunctionName.SetupJobManagement, SetupResult.Success, ""));
                }
                else
                {
                    LogHelper.WriteLog(string.Format("SetApplications, SetJobManagement failed. {0}", info));
                    Result.Add(new SetupResultInfo(SetupFunctionName.SetupJobManagement, SetupResult.Fail, info));
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("SetApplications, SetupJobManagement error.", ex);
                Result.Add(new SetupResultInfo(SetupFunctionName.SetupJobManagement, SetupResult.Fail, ex.Message));
            }

            //Charge configuration setup for PSR/PSA.
            try
            {
                string info = string.Empty;
                // Registers the charge settings under the authentication application, whose number
                // is fetched from the device, so it needs the authentication application installed
                // earlier in this sequence.
                bool isSucceed = SetChargeConfiguration(out info);
                if (isSucceed)
                {
                    LogHelper.WriteLog("SetApplications, SetChargeConfiguration.");
                    Result.Add(new SetupResultInfo(SetupFunctionName.SetChargeConfiguration, SetupResult.Success, ""));
                }
                else
                {
                    LogHelper.WriteLog(string.Format("SetApplications, SetChargeConfiguration failed. {0}", info));
                    Result.Add(new SetupResultInfo(SetupFunctionName.SetChargeConfiguration, SetupResult.Fail, info));
                }

            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("SetApplications, SetChargeConfiguration error.", ex);
                Result.Add(new SetupResultInfo(SetupFunctionName.SetChargeConfiguration, SetupResult.Fail, ex.Message));
            }

            //job log setting
            try
            {
                string info = string.Empty;
                // Turns on job logging on the device; this runs whether or not the job management
                // application was installed.
                bool isSucceed = SetJobLogConfiguration(out info);
                if (isSucceed)
                {
                    LogHelper.WriteLog("SetApplications, SetJobLogConfiguration.");
                    Result.Add(new SetupResultInfo(SetupFunctionName.SetJobLogConfiguration, SetupResult.Success, ""));
                }
                else
                {
                    LogHelper.WriteLog(string.Format("SetApplications, SetJobLogConfiguration failed. {0}", info));
                    Result.Add(new SetupResultInfo(SetupFunctionName.SetJobLogConfiguration, SetupResult.Fail, info));
                }

            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("SetApplications, SetJobLogConfiguration error.", ex);
                Result.Add(new SetupResultInfo(SetupFunctionName.SetJobLogConfiguration, SetupResult.Fail, ex.Message));
            }

            //Setup Authentication application resources-Set Language Data - PrimaryLanguage.
            try
            {
                string info = string.Empty;
                // Sends the Simplified Chinese texts for the authentication screen created by
                // SetupApplicationAuth; the resource and control IDs must match the ones defined
                // there.
                bool isSucceed = SetLanguage(out info);
                if (isSucceed)
                {
                    LogHelper.WriteLog("SetApplications, Set Language Data - Chinese Simplified.");
                    Result.Add(new SetupResultInfo(SetupFunctionName.SetLanguage, SetupResult.Success, ""));
                }
                else
                {
                    LogHelper.WriteLog(string.Format("SetApplications, Set Language Data - Chinese Simplified failed. {0}", info));
                    Result.Add(new SetupResultInfo(SetupFunctionName.SetLanguage, SetupResult.Fail, info));
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("SetApplications, SetLanguage - Chinese Simplified error.", ex);
                Result.Add(new SetupResultInfo(SetupFunctionName.SetLanguage, SetupResult.Fail, ex.Message));
            }

            // Relay authentication is enabled only when the authentication application was
            // installed; a failed or thrown setup leaves retValAuth at 0 and the step is skipped,
            // with no entry added.
            if (retValAuth != 0)
            {
                //Change AuthenticationMode.
                try
                {
                    string info = string.Empty;
                    // Enables relay authentication with public user access off, no public login
                    // after logout and box admin off.
                    bool isSucceed = ChangeAuthenticationSetting(true, false, false, false, out info);
                    if (isSucceed)
                    {
                        LogHelper.WriteLog("SetApplications, ChangeAuthenticationSettingTrue.");
                        Result.Add(new SetupResultInfo(SetupFunctionName.ChangeAuthenticationSettingTrue, SetupResult.Success, ""));
                    }
                    else
                    {
                        LogHelper.WriteLog(string.Format("SetApplications, ChangeAuthenticationSettingTrue failed. {0}", info));
                        Result.Add(new SetupResultInfo(SetupFunctionName.ChangeAuthenticationSettingTrue, SetupResult.Fail, info));
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog("SetApplications, ChangeAuthenticationSettingTrue error.", ex);
                    Result.Add(new SetupResultInfo(SetupFunctionName.ChangeAuthenticationSettingTrue, SetupResult.Fail, ex.Message));
                }
            }

            return Result;
        }
        /// <summary>   
        /// Change authentication setting.
        /// </summary>
        private bool ChangeAuthenticationSetting(bool authmode, bool isPublicSetting, bool isPublicDefault, bool isBoxAdmin, out string errorInfo)
        {
            try
            {
                // Sends the relay authentication switch under the authentication server
                // application type; it returns true or throws, never returning false, and the
                // thrown message carries the device's error code and description when the device
                // gave one.
                bool retVal = false;
                errorInfo = string.Empty;
                DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.AppRequests.ChangeAuthenticationSettingRequest changeAuthenticationSettingRequest = new ChangeAuthenticationSettingRequest();
                changeAuthenticationSettingRequest.ClientProtocol.FunctionVersion.ApplicationType = DRADEVIO.OpenAPISDK.CommonLibrary.Facade.ApplicationType.AuthenticationServer;
                changeAuthenticationSettingRequest.ClientProtocol.FunctionVersion.Major = m_AuthFunctionVersion.Major;
                changeAuthenticationSettingRequest.ClientProtocol.FunctionVersion.Minor = m_AuthFunctionVersion.Minor;

                changeAuthenticationSettingRequest.RelayAuthentication = authmode;

                // The public user, box admin and public-login flags are filled only when enabling;
                // when disabling, the request carries just the mode.
                if (authmode == true)
                {
                    changeAuthenticationSettingRequest.AllowBoxAdmin = isBoxAdmin;
                    changeAuthenticationSettingRequest.AllowPublicUser = isPublicSetting;
                    changeAuthenticationSettingRequest.AllowChangePublicUserSetting = true;
                    changeAuthenticationSettingRequest.LoginPublicUserAfterLogout = isPublicDefault;
                }

                retVal = changeAuthenticationSettingRequest.Send(MfpIpAddress, AdminPassword);
                // Only a failed disable is retried, this time under the network device
                // authentication agent type; a failed enable goes straight to the error below.
                if (!retVal && !authmode)
                {
                    changeAuthenticationSettingRequest.ClientProtocol.FunctionVersion.ApplicationType = ApplicationType.NetworkDeviceAuthenticationAgent;
                    retVal = changeAuthenticationSettingRequest.Send(MfpIpAddress, AdminPassword);
                }
                if (!retVal)
                {
                    errorInfo = "Unknown Error";
                    if (changeAuthenticationSettingRequest.HasNackError)
                        errorInfo = changeAuthenticationSettingRequest.NackError.ErrorCode + ": " + changeAuthenticationSettingRequest.NackError.Description;
                    // Callers catch this and store its message as the step's failure text.
                    throw new Exception("Can ignore this error: Authentication Change failed, " + errorInfo);
                }
                return retVal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private bool ExtLogin()
        {
            try
            {
                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.LoginAdminRequest loginAdminRequest = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.LoginAdminRequest();
                loginAdminRequest.ClientProtocol.FunctionVersion.Major = m_SetupFunctionVersion.Major;
                loginAdminRequest.ClientProtocol.FunctionVersion.Minor = m_SetupFunctionVersion.Minor;
                return loginAdminRequest.Send(MfpIpAddress, AdminPassword);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Delete specified application.
        /// </summary>
        /// <param name="appName"></param>
        /// <returns></returns>
        private string DeleteApplication(string ipAddress, string appName, out string errorInfo)
        {
            // Defaults to "0", so a name not installed returns "0" without sending anything; a
            // sent delete replaces it with the device's reply, where an empty reply means failure.
            string result = "0";

            errorInfo = string.Empty;
            DeleteApplicationRequest deleteApplicationRequest = new DeleteApplicationRequest();
            try
            {
                ApplicationInfoCollection applicatinList = new ApplicationInfoCollection();
                // The list is read from ipAddress while the delete is sent to MfpIpAddress; every
                // caller here passes MfpIpAddress, so both point at the same device.
                applicatinList = KMCommonHelper.GetApplicationList(ipAddress);
                if (applicatinList.Count >= 0)
                {
                    foreach (ApplicationInfo applicationInfo in applicatinList)
                    {
                        // Every installed application with that exact name is deleted, and the
                        // returned result is the reply to the last delete sent.
                        if (applicationInfo.Name == appName)
                        {
                            deleteApplicationRequest.ClientProtocol.FunctionVersion.Major = m_SetupFunctionVersion.Major;
                            deleteApplicationRequest.ClientProtocol.FunctionVersion.Minor = m_SetupFunctionVersion.Minor;
                            deleteApplicationRequest.ApplicationNo = applicationInfo.No;

                            result = deleteApplicationRequest.Send(MfpIpAddress, AdminPassword);
                            // On an empty reply the error text is built from the device's negative
                            // acknowledgement as code and description.
                            if (string.IsNullOrEmpty(result))
                                errorInfo = deleteApplicationRequest.NackError.ErrorCode + ": " + deleteApplicationRequest.NackError.Description;
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private bool ExtLogout()
        {
            try
            {
                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.LogoutAdminRequest logoutRequestManager = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.LogoutAdminRequest();
                logoutRequestManager.ClientProtocol.FunctionVersion.Major = m_SetupFunctionVersion.Major;
                logoutRequestManager.ClientProtocol.FunctionVersion.Minor = m_SetupFunctionVersion.Minor;
                return logoutRequestManager.Send(MfpIpAddress);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads the device description with the setup function version and keeps only its
        /// authentication devices; any error propagates to SetApplications, which records it.
        /// </summary>
        private void GetDeviceInfo()
        {
            try
            {
                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.GetDeviceInfoRequest getDeviceInfoRequest = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.GetDeviceInfoRequest();
                getDeviceInfoRequest.ClientProtocol.FunctionVersion.Major = m_SetupFunctionVersion.Major;
                getDeviceInfoRequest.ClientProtocol.FunctionVersion.Minor = m_SetupFunctionVersion.Minor;
                DeviceInfo resinfo = getDeviceInfoRequest.Send(MfpIpAddress);
                m_AuthDevices = resinfo.Authentication.AuthenticationDevices;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Setup Authentication application and resources. 
        /// </summary>
        private int SetupApplicationAuth(out string errorInfo)
        {
            try
            {
                // Returns the device's reply to the setup request, 0 on refusal with errorInfo
                // filled from the negative acknowledgement; other errors propagate to
                // SetApplications.
                int result = 0;
                errorInfo = string.Empty;
                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.SetApplicationRequest setApplicationRequest = new SetApplicationRequest();
                setApplicationRequest.ClientProtocol.FunctionVersion.Major = m_SetupFunctionVersion.Major;
                setApplicationRequest.ClientProtocol.FunctionVersion.Minor = m_SetupFunctionVersion.Minor;
                // The application object is created as an authentication application, and later
                // settings reach its specific members by casting it back to that type.
                setApplicationRequest.Application = new AuthenticationApplicationInfo();
                setApplicationRequest.Application.FunctionVersion.ApplicationType = ApplicationType.AuthenticationServer;
                (setApplicationRequest.Application as AuthenticationApplicationInfo).EnableNetworkDeviceAuthentication = true;
                setApplicationRequest.Application.ID = AuthAppID;
                setApplicationRequest.Application.Name = AuthAppName;
                setApplicationRequest.Application.MfpNode = m_MfpNode;
                setApplicationRequest.Application.FunctionVersion = m_AuthFunctionVersion;
                (setApplicationRequest.Application as AuthenticationApplicationInfo).PrimaryServer.Address = dataServerPrimaryIP;
                (setApplicationRequest.Application as AuthenticationApplicationInfo).PrimaryServer.PortNo = AuthAppportNo;
                (setApplicationRequest.Application as AuthenticationApplicationInfo).PrimaryServer.TimeOut = 30;
                // Both servers use the same authentication port; only the addresses can differ,
                // and they are equal when neither option was set.
                LogHelper.WriteLog(string.Format("SetupApplicationAuth. PrimaryServer IP {0}", dataServerPrimaryIP));

                (setApplicationRequest.Application as AuthenticationApplicationInfo).SecondaryServer.Address = dataServerSecondaryIP;
                (setApplicationRequest.Application as AuthenticationApplicationInfo).SecondaryServer.PortNo = AuthAppportNo;
                (setApplicationRequest.Application as AuthenticationApplicationInfo).SecondaryServer.TimeOut = 30;
                (setApplicationRequest.Application as AuthenticationApplicationInfo).EnableCacheFunction = false;
                (setApplicationRequest.Application as AuthenticationApplicationInfo).EnableAuthentication = true;
                (setApplicationRequest.Application as AuthenticationApplicationInfo).EnableFunctionLimit = true;
                (setApplicationRequest.Application as AuthenticationApplicationInfo).CounterLimit.LimitType = LimitType.Credit;
                (setApplicationRequest.Application as AuthenticationApplicationInfo).EnableCounterNotify = true;
                (setApplicationRequest.Application as AuthenticationApplicationInfo).CounterNotify.NotifyTiming = CounterNotifyTimingType.Detail;
                (setApplicationRequest.Application as AuthenticationApplicationInfo).CounterLimit.CreditLimit.DisplayBalance.Enable = true;
                (setApplicationRequest.Application as AuthenticationApplicationInfo).CounterLimit.CreditLimit.DisplayBalance.DisplayBalanceType = DisplayBalanceType.Balance;

                (setApplicationRequest.Application as AuthenticationApplicationInfo).AuthenticationScreen = new AuthenticationScreen("ENHANCEDAUTH", "", "Authentication");
                (setApplicationRequest.Application as AuthenticationApplicationInfo).AuthenticationScreen.Language = PanelLanguage.Japanese;
                (setApplicationRequest.Application as AuthenticationApplicationInfo).AuthenticationScreen.LinkButton.Enable = false;
                (setApplicationRequest.Application as AuthenticationApplicationInfo).AuthenticationScreen.LinkButton.ID = "LINKID";
                (setApplicationRequest.Application as AuthenticationApplicationInfo).AuthenticationScreen.LinkButton.Name = "HINT!";


                // This control and the two below define the login screen; their IDs USERNAME,
                // USERPASSWORD and AuthPrintAll are the ones SetLanguage later gives Chinese
                // labels, so renaming one here requires the same change there.
                StringControl userName = new StringControl("USERNAME", "User Name", "");
                userName.MeaningType = MeaningType.Username;
                userName.UsageType = UsageType.NickName;
                userName.Text = string.Empty;
                userName.AsteriskDisplayType = AsteriskDisplayType.Normal;
                userName.KeyBoardType = KeyBoardType.HalfSizeAlphabetOrNumeric;
                // A user name of 1 to 64 characters is required, while the password below accepts
                // 0 to 64, so an empty password can be submitted.
                userName.MinLength = 1;
                userName.MaxLength = 64;

                StringControl userPassword = new StringControl("USERPASSWORD", "User Password", "");
                userPassword.MeaningType = MeaningType.Password;
                userPassword.UsageType = UsageType.NickName;
                userPassword.Text = string.Empty;
                userPassword.AsteriskDisplayType = AsteriskDisplayType.LastTime;
                userPassword.KeyBoardType = KeyBoardType.HalfSizeAlphabetOrNumeric;
                userPassword.MinLength = 0;
                userPassword.MaxLength = 64;

                // An extra option on the login screen for releasing all of the user's print jobs
                // after login; it starts off (State = false).
                ToggleControl printAllButton = new ToggleControl("AuthPrintAll", "Print All Jobs", "Print all jobs");
                printAllButton.CausesValidation = false;
                printAllButton.MeaningType = MeaningType.PrintAllJob;
                printAllButton.UsageType = UsageType.OptionControl;
                printAllButton.TrueButtonName = "Yes";
                printAllButton.FalseButtonName = "No";
                printAllButton.EditType = EditType.SingleSelect;
                printAllButton.State = false;
                printAllButton.UsageType = UsageType.OptionControl;

                (setApplicationRequest.Application as AuthenticationApplicationInfo).AuthenticationScreen.InputControls.Add(userName);
                (setApplicationRequest.Application as AuthenticationApplicationInfo).AuthenticationScreen.InputControls.Add(userPassword);
                (setApplicationRequest.Application as AuthenticationApplicationInfo).AuthenticationScreen.InputControls.Add(printAllButton);//print user's printjobs after login
                // One setting per authentication device reported by GetDeviceInfo; a null
                // m_AuthDevices throws here and an empty one adds no device settings.
                for (int i = 0; i < m_AuthDevices.Count; i++)
                {
                    AuthenticationDeviceSetting device
                             = new AuthenticationDeviceSetting();

                    // Identifies the device by the product, manufacturer, serial number and
                    // firmware read from the device description.
                    device.Product = m_AuthDevices[i].Product;
                    device.Manufacturer = m_AuthDevices[i].Manufacturer;
                    device.SerialNumber = m_AuthDevices[i].SerialNo;
                    device.FirmwareVersion = m_AuthDevices[i].FirmwareVersion;

                    // The user name and password controls are listed as disused for each
                    // authentication device, while the print-all toggle is not.
                    device.DisusedInputControls.Add(userName);
                    device.DisusedInputControls.Add(userPassword);
                    (setApplicationRequest.Application as AuthenticationApplicationInfo).AuthenticationScreen.AuthenticationDevices.Add(device);
                }

                // AutoNumbering lets the device choose the application number; the login code
                // later reads it back through GetAuthAppNumber.
                setApplicationRequest.AutoNumbering = true;

                // The license file from KMCommonHelper is streamed with the request and closed
                // after Send returns; each setup method opens it anew.
                Stream slkStream = new FileStream(KMCommonHelper.GetSLKFile(), FileMode.Open);
                result = setApplicationRequest.Send(MfpIpAddress, AdminPassword, slkStream);
                slkStream.Close();
                // A zero result means refusal, and the error text is built from the device's
                // negative acknowledgement.
                if (result == 0)
                    errorInfo = setApplicationRequest.NackError.ErrorCode + ": " + setApplicationRequest.NackError.Description;
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>   
            /// Setup Scan application. 
            /// </summary>
        private int SetupApplicationScan(out string errorInfo)
        {
            try
            {
                // Same pattern as the authentication setup: returns the device's reply, 0 with
                // errorInfo on refusal, and other errors propagate.
                int result = 0;
                errorInfo = string.Empty;
                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.SetApplicationRequest setApplicationRequest = new SetApplicationRequest();
                setApplicationRequest.ClientProtocol.FunctionVersion.Major = m_SetupFunctionVersion.Major;
                setApplicationRequest.ClientProtocol.FunctionVersion.Minor = m_SetupFunctionVersion.Minor;
                // The scan application is created as a type D scan application, and its settings
                // are reached by casting back to that type or to the scan settings base type.
                setApplicationRequest.Application = new ScanTypeDApplicationInfo();
                setApplicationRequest.Application.ID = ScanAppID;
                setApplicationRequest.Application.Name = ScanAppName;
                setApplicationRequest.Application.No = ScanAppNo;
                setApplicationRequest.Application.MfpNode = m_MfpNode;

                (setApplicationRequest.Application as ScanApplicationSettingInfo).AuthenticationType = ApplicationAuthenticationType.UseDevice;
                // Both the primary server and the job notify server point at the primary data
                // server on the scan port, with SSL taken from the scan service so the device
                // matches how it listens.
                setApplicationRequest.Application.FunctionVersion = m_ScanFunctionVersion;
                (setApplicationRequest.Application as ScanTypeDApplicationInfo).PrimaryServer.Address = dataServerPrimaryIP;
                (setApplicationRequest.Application as ScanTypeDApplicationInfo).PrimaryServer.PortNo = ScanAppPortNo;
                (setApplicationRequest.Application as ScanTypeDApplicationInfo).PrimaryServer.Ssl = m_STAService.UseSSL;
                (setApplicationRequest.Application as ScanTypeDApplicationInfo).PrimaryServer.TimeOut = 30;
                (setApplicationRequest.Application as ScanApplicationSettingInfo).EnableJobNotify = true;

                (setApplicationRequest.Application as ScanTypeDApplicationInfo).JobNotifyServer.Address = dataServerPrimaryIP;
                (setApplicationRequest.Application as ScanTypeDApplicationInfo).JobNotifyServer.PortNo = ScanAppPortNo;
                (setApplicationRequest.Application as ScanTypeDApplicationInfo).JobNotifyServer.Ssl = m_STAService.UseSSL;
                (setApplicationRequest.Application as ScanTypeDApplicationInfo).JobNotifyServer.TimeOut = 30;


                // AutoNumbering is set as in the other setup requests, so the device assigns the
                // application number.
                setApplicationRequest.AutoNumbering = true;

                // The license file is streamed and closed in the same way as in the authentication
                // setup.
                Stream slkStream = new FileStream(KMCommonHelper.GetSLKFile(), FileMode.Open);
                result = setApplicationRequest.Send(MfpIpAddress, AdminPassword, slkStream);
                slkStream.Close();
                if (result == 0)
                    errorInfo = setApplicationRequest.NackError.ErrorCode + ": " + setApplicationRequest.NackError.Description;
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>   
            /// Setup Pull Print application. 
        /// </summary>
        private int SetupApplicationPull(out string errorInfo)
        {
            try
            {
                // Same pattern again: the device's reply is returned, 0 meaning refusal with the
                // error text filled.
                int result = 0;
                errorInfo = string.Empty;
                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.SetApplicationRequest setApplicationRequest = new SetApplicationRequest();
                setApplicationRequest.ClientProtocol.FunctionVersion.Major = m_SetupFunctionVersion.Major;
                setApplicationRequest.ClientProtocol.FunctionVersion.Minor = m_SetupFunctionVersion.Minor;
                setApplicationRequest.Application = new PullPrintApplicationInfo();
                setApplicationRequest.Application.ID = PullAppID;
                setApplicationRequest.Application.Name = PullAppName;
                setApplicationRequest.Application.MfpNode = m_MfpNode;

                (setApplicationRequest.Application as PullPrintApplicationInfo).AuthenticationType = ApplicationAuthenticationType.UseDevice;
                (setApplicationRequest.Application as PullPrintApplicationInfo).WithRelayServerAuthentication = false;
                setApplicationRequest.Application.FunctionVersion = m_PullFunctionVersion;
                (setApplicationRequest.Application as PullPrintApplicationInfo).PrimaryServer.Address = dataServerPrimaryIP;
                (setApplicationRequest.Application as PullPrintApplicationInfo).PrimaryServer.PortNo = PullAppPortNo;
                (setApplicationRequest.Application as PullPrintApplicationInfo).PrimaryServer.Ssl = false;
                (setApplicationRequest.Application as PullPrintApplicationInfo).PrimaryServer.TimeOut = 20;
                (setApplicationRequest.Application as PullPrintApplicationInfo).EnableJobNotify = true;

                (setApplicationRequest.Application as PullPrintApplicationInfo).JobNotifyServer.Address = dataServerPrimaryIP;
                (setApplicationRequest.Application as PullPrintApplicationInfo).JobNotifyServer.PortNo = PullAppPortNo;
                (setApplicationRequest.Application as PullPrintApplicationInfo).JobNotifyServer.Ssl = false;
                (setApplicationRequest.Application as PullPrintApplicationInfo).JobNotifyServer.TimeOut = 20;


                // AutoNumbering and the license stream work as in the other setup requests.
                setApplicationRequest.AutoNumbering = true;

                Stream slkStream = new FileStream(KMCommonHelper.GetSLKFile(), FileMode.Open);
                result = setApplicationRequest.Send(MfpIpAddress, AdminPassword, slkStream);
                slkStream.Close();
                if (result == 0)
                    errorInfo = setApplicationRequest.NackError.ErrorCode + ": " + setApplicationRequest.NackError.Description;
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Charge configuration setup for PSR/PSA.
        /// </summary>
        /// <returns></returns>
        private bool SetChargeConfiguration(out string errorInfo)
        {
            try
            {
                // Returns the device's true or false reply with errorInfo filled on refusal;
                // exceptions propagate to SetApplications.
                bool retVal = false;
                errorInfo = string.Empty;
                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.SetChargeConfigurationSettingRequest setChargeConfigurationSettingRequest 
                    = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.SetChargeConfigurationSettingRequest();
                //we need to specify the Peripheral application version.
                setChargeConfigurationSettingRequest.ClientProtocol.FunctionVersion.ApplicationType = ApplicationType.ScanCounter;
                // The request carries the setup function version numbers under the scan counter
                // application type named just above.
                setChargeConfigurationSettingRequest.ClientProtocol.FunctionVersion.Major = m_SetupFunctionVersion.Major;
                setChargeConfigurationSettingRequest.ClientProtocol.FunctionVersion.Minor = m_SetupFunctionVersion.Minor;
                //Set Application ID.
                setChargeConfigurationSettingRequest.ApplicationID = AuthAppID;
                //Set Application No.
                setChargeConfigurationSettingRequest.ApplicationNo = KMCommonHelper.GetAppNumber(MfpIpAddress, AuthAppName);

                //Create Charge Configuration Information
                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.ChargeConfigurationSettingInfo chargeConfigurationSettingInfo 
                    = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.ChargeConfigurationSettingInfo();
                // Charges are in RMB per paper, and scans are charged per document with a variable
                // page count.
                chargeConfigurationSettingInfo.CurrencyCode = "RMB";
                chargeConfigurationSettingInfo.PaperSizeUnit = DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.PaperSizeUnitType.Paper;
                chargeConfigurationSettingInfo.ScanChargeType = DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.ScanChargeType.DocumentWithVariablePageCount;

                //create Document sizes
                chargeConfigurationSettingInfo.DocumentSizes = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.SortedDocumentSizeCollection();
                // Only A3, A4 and A5 are registered as document sizes for charging.
                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.DocumentSize documentSizeA3 = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.DocumentSize();
                documentSizeA3.PaperSize = PaperSizeType.A3;
                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.DocumentSize documentSizeA4 = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.DocumentSize();
                documentSizeA4.PaperSize = PaperSizeType.A4;
                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.DocumentSize documentSizeA5 = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.DocumentSize();
                documentSizeA5.PaperSize = PaperSizeType.A5;
                chargeConfigurationSettingInfo.DocumentSizes.Add(documentSizeA3);
                chargeConfigurationSettingInfo.DocumentSizes.Add(documentSizeA4);
                chargeConfigurationSettingInfo.DocumentSizes.Add(documentSizeA5);

                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.SpecialAddress scanSpecialAddress1 = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.SpecialAddress();
                // The scan and print special addresses get separate IDs but the same primary data
                // server address.
                scanSpecialAddress1.ID = 1;
                scanSpecialAddress1.Address = dataServerPrimaryIP;
                chargeConfigurationSettingInfo.ScanSpecialAddresses.Add(scanSpecialAddress1);

                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.SpecialAddress printSpecialAddress1 = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.SpecialAddress();
                printSpecialAddress1.ID = 2;
                printSpecialAddress1.Address = dataServerPrimaryIP;
                chargeConfigurationSettingInfo.PrintSpecialAddresses.Add(printSpecialAddress1);

                //Set This Information to Manager
                setChargeConfigurationSettingRequest.ChargeConfigurationSetting = chargeConfigurationSettingInfo;

                // A false reply fills errorInfo from the negative acknowledgement; the method does
                // not retry.
                retVal = setChargeConfigurationSettingRequest.Send(MfpIpAddress, AdminPassword);
                if (!retVal)
                    errorInfo = setChargeConfigurationSettingRequest.NackError.ErrorCode + ": " + setChargeConfigurationSettingRequest.NackError.Description;

                return retVal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>   
            /// Setup JobManagement.
        /// </summary>
        private int SetupJobManagement(out string errorInfo)
        {
            try
            {
                // Same pattern as the other setup methods: returns the device's reply, 0 with
                // errorInfo on refusal.
                int result = 0;
                errorInfo = string.Empty;
                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.SetApplicationRequest setApplicationRequest 
                    = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.SetApplicationRequest();
                setApplicationRequest.ClientProtocol.FunctionVersion.Major = m_SetupFunctionVersion.Major;
                setApplicationRequest.ClientProtocol.FunctionVersion.Minor = m_SetupFunctionVersion.Minor;
                // The job management application reports to the primary data server on the job
                // management port without SSL and with a timeout of 60, and is typed as job log
                // sync, the type DeleteAnyJobManagementApp removes.
                setApplicationRequest.Application = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.JobManagementApplicationInfo();
                setApplicationRequest.Application.ID = JobManagementID;
                setApplicationRequest.Application.Name = JobManagementName;
                setApplicationRequest.Application.MfpNode = m_MfpNode;
                (setApplicationRequest.Application as DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.JobManagementApplicationInfo).ServerSetting.Address = dataServerPrimaryIP;
                (setApplicationRequest.Application as DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.JobManagementApplicationInfo).ServerSetting.PortNo = JobManagementPortNo;
                (setApplicationRequest.Application as DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.JobManagementApplicationInfo).ServerSetting.Ssl = false;
                (setApplicationRequest.Application as DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.JobManagementApplicationInfo).ServerSetting.TimeOut = 60;
                //設定バージョン
                (setApplicationRequest.Application as DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.JobManagementApplicationInfo).FunctionVersion.ApplicationType = DRADEVIO.OpenAPISDK.CommonLibrary.Facade.ApplicationType.JobLogSync;
                (setApplicationRequest.Application as DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.JobManagementApplicationInfo).FunctionVersion.Major = m_JobManagementVersion.Major;
                (setApplicationRequest.Application as DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.JobManagementApplicationInfo).FunctionVersion.Minor = m_JobManagementVersion.Minor;
                (setApplicationRequest.Application as DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.JobManagementApplicationInfo).FunctionVersion.Special = string.Empty;
                (setApplicationRequest.Application as DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.JobManagementApplicationInfo).NotifyNearFullInfo = true;

                // AutoNumbering and the license stream work as in the other setup requests.
                setApplicationRequest.AutoNumbering = true;

                Stream slkStream = new FileStream(KMCommonHelper.GetSLKFile(), FileMode.Open);
                result = setApplicationRequest.Send(MfpIpAddress, AdminPassword, slkStream);
                slkStream.Close();
                if (result == 0)
                    errorInfo = setApplicationRequest.NackError.ErrorCode + ": " + setApplicationRequest.NackError.Description;
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Set logs setting
        /// </summary>
        private bool SetJobLogConfiguration(out string errorInfo)
        {
            try
            {
                // Returns the device's true or false reply and fills errorInfo from the negative
                // acknowledgement on refusal.
                bool result = false;
                errorInfo = string.Empty;

                DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.SetJobLogSettingRequest jobLogRequest = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.SetJobLogSettingRequest();
                // Enables the job log, asks for complete log information and sets the full-setting
                // operation to ReferZero.
                jobLogRequest.JobLogSetting.Enable = true;
                jobLogRequest.JobLogSetting.FullSettingOperation = DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.FullSettingOperation.ReferZero;
                jobLogRequest.JobLogSetting.ObtainCompleteLogInfo = true;

                jobLogRequest.ClientProtocol.FunctionVersion.Major = m_SetupFunctionVersion.Major;
                jobLogRequest.ClientProtocol.FunctionVersion.Minor = m_SetupFunctionVersion.Minor;
                result = jobLogRequest.Send(MfpIpAddress, AdminPassword);
                if (!result)
                    errorInfo = jobLogRequest.NackError.ErrorCode + ": " + jobLogRequest.NackError.Description;

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Setup Authentication application resources-Set Language Data - PrimaryLanguage.
        /// </summary>
        private bool SetLanguage(out string errorInfo)
        {
            // Unlike the other setup methods this one has no try, so its exceptions go straight to
            // the catch in SetApplications.
            bool result = false;
            errorInfo = string.Empty;
        
            DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.SetAuthenticationScreenResourceRequest setAuthenticationScreenResourceRequest
                = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.SetAuthenticationScreenResourceRequest();

            DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.AuthenticationScreenResource authenticationScreenResourceManager = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.AuthenticationScreenResource();
            // Supplies the Simplified Chinese texts for the authentication screen; the panel
            // itself was created with Japanese as its language in SetupApplicationAuth.
            authenticationScreenResourceManager.Language = PanelLanguage.ChineseSimplified;
            authenticationScreenResourceManager.Title = "请输入用户信息或刷卡登录";
            // Must equal the screen ID given to the AuthenticationScreen in SetupApplicationAuth
            // so the texts attach to that screen.
            authenticationScreenResourceManager.ID = "ENHANCEDAUTH";
            authenticationScreenResourceManager.Message = "用户认证";
            authenticationScreenResourceManager.AnyParameterInputScreens = null;

            DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.InputControlResource InputStringControl = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.InputControlResource(DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input.InputControlType.String);
            // The control IDs below repeat the ones defined in SetupApplicationAuth: user name,
            // password, link button and the print-all toggle.
            InputStringControl.ID = "USERNAME";
            InputStringControl.Name = "用户名";
            InputStringControl.Message = "";
            InputStringControl.Type = DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input.InputControlType.String;
            authenticationScreenResourceManager.InputControls.Add(InputStringControl);

            DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.InputControlResource InputStringControl2 = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.InputControlResource(DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input.InputControlType.String);
            InputStringControl2.ID = "USERPASSWORD";
            InputStringControl2.Name = "密码";
            InputStringControl2.Message = "";
            InputStringControl2.Type = DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input.InputControlType.String;
            authenticationScreenResourceManager.InputControls.Add(InputStringControl2);

            DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.LinkButtonResource LinkButton = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.LinkButtonResource();
            // The link button gets an empty name here; it was created disabled in
            // SetupApplicationAuth.
            LinkButton.ID = "LINKID";
            LinkButton.Name = "";
            authenticationScreenResourceManager.LinkButton = LinkButton;

            DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.ToggleControlResource toggleControlResource = new DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade.ToggleControlResource();
            // Gives the print-all toggle Chinese labels for its name, message and yes and no
            // buttons.
            toggleControlResource.ID = "AuthPrintAll";
            toggleControlResource.Name = "释放所有作业";
            toggleControlResource.Message = "登录后释放所有打印作业";
            toggleControlResource.TrueButtonName = "是";
            toggleControlResource.FalseButtonName = "否";
            authenticationScreenResourceManager.InputControls.Add(toggleControlResource);
            
            setAuthenticationScreenResourceRequest.ScreenResource = authenticationScreenResourceManager;

            // Sent under the scan counter application type, like the charge configuration.
            setAuthenticationScreenResourceRequest.ClientProtocol.FunctionVersion.ApplicationType = ApplicationType.ScanCounter;
            setAuthenticationScreenResourceRequest.ClientProtocol.FunctionVersion.Major = m_SetupFunctionVersion.Major;
            setAuthenticationScreenResourceRequest.ClientProtocol.FunctionVersion.Minor = m_SetupFunctionVersion.Minor;
            // A false reply fills errorInfo from the negative acknowledgement.
            result = setAuthenticationScreenResourceRequest.Send(MfpIpAddress, AdminPassword);
            if (!result)
                errorInfo = setAuthenticationScreenResourceRequest.NackError.ErrorCode + ": " + setAuthenticationScreenResourceRequest.NackError.Description;
            
            return result;
        }

        private string DeleteAnyAuthApp(string ipAddress, out string errorInfo)
        {
            // Starts at "0", so a device with no authentication applications returns "0" and the
            // caller records Success.
            string result = "0";
            string deleteResult = string.Empty;

            errorInfo = string.Empty;
            try
            {
                ApplicationInfoCollection applicatinList = new ApplicationInfoCollection();
                applicatinList = KMCommonHelper.GetApplicationList(ipAddress);
                if (applicatinList.Count >= 0)
                {
                    foreach (ApplicationInfo applicationInfo in applicatinList)
                    {
                        // Both authentication server and network device authentication agent
                        // applications are removed, whatever their names.
                        if (applicationInfo.FunctionVersion.ApplicationType == ApplicationType.AuthenticationServer ||
                            applicationInfo.FunctionVersion.ApplicationType == ApplicationType.NetworkDeviceAuthenticationAgent)
                        {
                            // result keeps the reply of the last deletion only, while errorInfo
                            // gathers the messages of each failed one.
                            result = DeleteApplication(MfpIpAddress, applicationInfo.Name, out deleteResult);
                            // A message is added only when the delete reply was empty and an error
                            // text came back.
                            if (string.IsNullOrEmpty(result) && deleteResult != string.Empty)
                                errorInfo += "Failed to delete existing authentication application" + applicationInfo.Name + deleteResult.ToString();
                        }
                    }
                }
                else
                {
                    result = string.Empty;
                    errorInfo = "Failed to get application list.";
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private string DeleteAnyJobManagementApp(string ipAddress, out string errorInfo)
        {
            // Same approach as DeleteAnyAuthApp, but for job log sync applications only; "0" is
            // returned when none is installed.
            string result = "0";
            string deleteResult = string.Empty;

            errorInfo = string.Empty;
            try
            {
                ApplicationInfoCollection applicatinList = new ApplicationInfoCollection();
                applicatinList = KMCommonHelper.GetApplicationList(ipAddress);
                if (applicatinList.Count >= 0)
                {
                    foreach (ApplicationInfo applicationInfo in applicatinList)
                    {
                        // Matches by application type, so job management applications under any
                        // name are removed.
                        if (applicationInfo.FunctionVersion.ApplicationType == ApplicationType.JobLogSync)
                        {
                            result = DeleteApplication(MfpIpAddress, applicationInfo.Name, out deleteResult);
                            if (string.IsNullOrEmpty(result) && deleteResult != string.Empty)
                                errorInfo += "Failed to delete existing jobManagement application" + applicationInfo.Name + deleteResult.ToString();
                        }
                    }
                }
                else
                {
                    result = string.Empty;
                    errorInfo = "Failed to get application list.";
                }
                // As in DeleteAnyAuthApp, this is the reply of the last deletion, with errorInfo
                // holding every failure message.
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private bool QueryDeviceInfo(string ipAddress, out string errorInfo)
        {
            // Starts as passing; each failed check appends its own message and sets false, so both
            // SSL and port messages can appear together.
            bool isSucceed = true;
            errorInfo = string.Empty;
            ushort port;
            bool isSSL;

            DeviceDescriptionManager deviceDescriptionManager = new DeviceDescriptionManager();
            DeviceDescriptionSetting setting = new DeviceDescriptionSetting();
            setting.IPAddress = ipAddress;
            DeviceDescription result = new DeviceDescription();

            try
            {
                // Reads the device description directly from the address passed in; a status other
                // than "1" is treated as failure.
                ResultStatus retVal = deviceDescriptionManager.GetDeviceDescription(setting, ref result);
                if (retVal.ResultStatusInfo == "1")
                {
                    port = result.Configuration.OpenApiConfiguration.PortNo;
                    isSSL = result.Configuration.OpenApiConfiguration.Ssl;
                    // The device's OpenAPI must run with SSL, matching the SSL setting this class
                    // gives the SDK client.
                    if (!isSSL)
                    {
                        errorInfo += "OpenAPI SSL is turned off, please turn on [SSL Only] mode. ";
                        isSucceed = false;
                    }

                    // The port is compared as text against 50003; any other port fails the
                    // precondition.
                    if (!port.ToString().Equals("50003"))
                    {
                        errorInfo += "OpenAPI SSL port must be 50003";
                        isSucceed = false;
                    }
                }
                else
                {
                    errorInfo += "Failed to get device description. ";
                    isSucceed = false;
                }
                // Returns the combined outcome; exceptions from the description request propagate
                // to PreconditionCheck, which records them.
                return isSucceed;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //*********************************** Login Start ***********************************//
        public void NetworkLogin(PrintersEntity printer, UsersEntity user)
        {
            try
            {
                // A null user or printer is logged and ignored rather than thrown.
                if (user == null || printer == null)
                {
                    LogHelper.WriteLog("NetworkLogin failed. invalid user or printer.");
                    return;
                }

                string printerIP = printer.PrinterIP;
                // Finds the authentication application on that printer through the cached table; 0
                // means it could not be found and no login is sent.
                int authAppNo = GetAuthAppNumber(printerIP);
                if(authAppNo == 0)
                {
                    LogHelper.WriteLog("NetworkLogin failed. Get Auth APP number is 0.");
                    return;
                }
                
                LogHelper.WriteLog(string.Format("NetworkLogin. user:{0}, printer:{1}", user.UserName, printer.PrinterName));
                // The request is addressed to that application number and the service ID from
                // KMCommonHelper, with the authentication function version held in the static
                // field.
                DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.AppRequests.AuthenticateUserWithNetworkDeviceRequest request 
                    = new AuthenticateUserWithNetworkDeviceRequest(authAppNo, KMCommonHelper.AuthServiceID);
                request.ClientProtocol.FunctionVersion.Major = m_AuthFunctionVersion.Major;
                request.ClientProtocol.FunctionVersion.Minor = m_AuthFunctionVersion.Minor;

                // The user ID is sent both as user ID and as track ID, and the user name as both
                // names.
                request.User.UserID = user.UserID.ToString();
                request.User.UserName = user.UserName;
                request.User.TrackID = user.UserID.ToString();
                request.User.TrackName = user.UserName;
                // An address without "@" is only logged; one with "@" that MailAddress still
                // rejects throws, and the catch below logs and rethrows it.
                if (!string.IsNullOrEmpty(user.UserEmail) && user.UserEmail.Contains("@"))
                {
                    request.User.EmailAddress = new MailAddress(user.UserEmail);
                }
                else
                {
                    LogHelper.WriteLog(string.Format("User Email invalid, user name:{0}", user.UserName));
                }
                // Completion = true finishes the login in this one request, whereas BindingCard
                // sends Completion = false.
                request.User.HelloMessage = string.Format("{0} card login", user.UserName);
                request.Completion = true;
                // Sent to the printer passed in, not to MfpIpAddress, and without the admin
                // password.
                request.Send(printer.PrinterIP);
            }
            catch (Exception ex)
            {
                // Logs and then rethrows; LoginDradeVioByCardReader catches it again.
                LogHelper.WriteLog("NetworkLogin failed. {0}", ex);
                throw ex;
            }
        }

        public void BindingCard(PrintersEntity printer, string cardId)
        {
            try
            {
                // A null printer throws here, and the exception is rethrown to the caller.
                LogHelper.WriteLog(string.Format("Send card binding to printer:{0}", printer.PrinterName));

                // The card is stored against the printer before the application lookup, so it
                // stays stored even when the lookup below returns 0.
                KMCommonHelper.SaveCurrentCardHashtable(printer.PrinterID, cardId);

                string printerIP = printer.PrinterIP;
                int authAppNo = GetAuthAppNumber(printerIP);
                // As in NetworkLogin, 0 means no authentication application was found on the
                // printer and no request is sent.
                if (authAppNo == 0)
                {
                    LogHelper.WriteLog("BindingCard failed. Get Auth APP number is 0.");
                    return;
                }

                DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.AppRequests.AuthenticateUserWithNetworkDeviceRequest request 
                    = new AuthenticateUserWithNetworkDeviceRequest(authAppNo, KMCommonHelper.AuthServiceID);
                request.ClientProtocol.FunctionVersion.Major = m_AuthFunctionVersion.Major;
                request.ClientProtocol.FunctionVersion.Minor = m_AuthFunctionVersion.Minor;

                // Switches the panel to the registration screen without completing a login, and
                // passes the card through the authentication device info.
                request.ChangeBiometricRegistrationScreen = true;
                request.Completion = false;
                request.EnableAuthenticationParameters = true;

                // The card ID is passed as the second argument of the device info, next to the
                // literal values shown.
                request.AuthenticationDevice = new DRADEVIO.OpenAPISDK.CommonLibrary.Facade.DeviceInfos.AuthenticationDeviceInfo("PUDataServer", cardId, "0", "0");

                // Sent to the printer's own address without the admin password.
                request.Send(printer.PrinterIP);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Finds the function permissions for a user and then narrows them by the printer's
        /// configuration. A feature ends up allowed only when the user side allows it and the
        /// device side does not say "N".
        /// </summary>
        public static ConfigFunctionEntity GetUserAndPrinterPermissions(int userID, string printerIp)
        {
            string userType = "U";
            int defaultConfigID = 0;
            // The out parameter gives the default config ID used as the first fallback.
            int configId = Business.ConfigsBLL.GetConfigID(userType, userID, out defaultConfigID);

            //1. Solve Pri/Color
            ConfigFunctionEntity userConfig = VelveTia.Business.ConfigsBLL.GetConfigFunctionByConfigID(configId);
            
            // With no function config for the user's own config ID, the default ID is tried, then
            // the config of the user's group; the first non-null one wins.
            if (userConfig == null)
            {
                configId = defaultConfigID;
                userConfig = VelveTia.Business.ConfigsBLL.GetConfigFunctionByConfigID(configId);

                if (userConfig == null)
                {
                    // The group lookup reads the user by ID; its GroupID selects the group's
                    // function config.
                    userConfig = Business.ConfigsBLL.GetNotNullFunctionConfigEntity(VelveTia.Business.UsersBLL.GetUserByID(userID).GroupID);
                }

                if (userConfig == null)
                {
                    VelveTia.Entity.ConfigsEntity configEntity = Business.ConfigsBLL.GetConfigByConfigID(configId);
                    if (configEntity == null)
                    {
                        configId = defaultConfigID;
                        configEntity = VelveTia.Business.ConfigsBLL.GetConfigByConfigID(configId);
                    }
                }
                else
                {

                    // When a fallback config was found, its own ID becomes the ID used below.
                    defaultConfigID = userConfig.ConfigID;
                }

                // After this, configId is read only if userConfig is still null, to stamp the
                // fallback built below.
                configId = defaultConfigID;
            }
            else
            {

                // userConfig is already set on this path, so configId changes here affect nothing
                // further below.
                VelveTia.Entity.ConfigsEntity configEntity = Business.ConfigsBLL.GetConfigByConfigID(configId);
                if (configEntity == null)
                {
                    configId = defaultConfigID;

                    configEntity = VelveTia.Business.ConfigsBLL.GetConfigByConfigID(configId);
                }
            }

            // With no config at any level, every function is allowed ("Y") under the resolved
            // config ID.
            if (userConfig == null)
            {
                userConfig = new ConfigFunctionEntity{ConfigID = configId, ColorCopy = "Y", ColorPrint = "Y", Fax = "Y", MonoCopy = "Y", MonoPrint = "Y", Scan = "Y"};
            }

            //Add Limit PrintColor /CopyColor for are printerConfig and ServerConfig
            ConfigFunctionEntity netConfig = userConfig;//set min permission on device
            // An empty printer address skips the device step and returns the user-side
            // permissions.
            if (!string.IsNullOrEmpty(printerIp))
            {
                VelveTia.Entity.PrintersEntity printerEntity = VelveTia.Business.PrintersBLL.GetPrinterByPrinterIP(printerIp);
                if (printerEntity == null)
                {
                    // An unknown printer address also returns the user-side permissions unchanged.
                    return netConfig;
                }

                VelveTia.Entity.ServersEntity serverEntity = VelveTia.Business.ServersBLL.GetServerByServerID(printerEntity.ServerID);

                // The printer's own config is used first and the server's config only when the
                // printer has none.
                ConfigFunctionEntity deviceConfig = VelveTia.Business.ConfigsBLL.GetConfigFunctionByConfigID(printerEntity.ConfigID) ?? VelveTia.Business.ConfigsBLL.GetConfigFunctionByConfigID(serverEntity.ConfigID);

                if (deviceConfig != null)
                {
                    // Each function becomes "N" when the device says "N" and otherwise keeps the
                    // user's value: user "Y" and device "N" gives "N", user "N" and device "Y"
                    // gives "N", and both "Y" gives "Y".
                    netConfig.ColorCopy = deviceConfig.ColorCopy == "N" ? "N" : netConfig.ColorCopy;
                    netConfig.ColorPrint = deviceConfig.ColorPrint == "N" ? "N" : netConfig.ColorPrint;
                    netConfig.Fax = deviceConfig.Fax == "N" ? "N" : netConfig.Fax;
                    netConfig.MonoCopy = deviceConfig.MonoCopy == "N" ? "N" : netConfig.MonoCopy;
                    netConfig.MonoPrint = deviceConfig.MonoPrint == "N" ? "N" : netConfig.MonoPrint;
                    netConfig.Scan = deviceConfig.Scan == "N" ? "N" : netConfig.Scan;
                }
            }
            return netConfig;
        }

        

        /// <summary>
        /// Turns a card swipe into either a login or a card registration on the printer bound to
        /// that card reader. All errors are logged and none are rethrown, so the caller gets no
        /// signal of failure.
        /// </summary>
        public void LoginDradeVioByCardReader(string cardReaderIp, string cardId)
        {
            try
            {
                // The printer is found by the reader's address; no match throws, and the catch
                // below logs it.
                PrintersEntity printer = VelveTia.Business.PrintersBLL.GetPrinterByCardReaderIP(cardReaderIp);
                if (printer == null)
                {
                    throw new Exception(string.Format("Can not found the Printer binding Card Reader IP:{0}", cardReaderIp));
                }

                //check user first
                UsersEntity user = VelveTia.Business.UsersBLL.GetUserByCardId(cardId);

                //user not found, send card registe command
                if (user == null)
                {
                    LogHelper.WriteLog(string.Format("There is no user with cardId:{0}", cardId));
                    // An unknown card starts registration on the printer instead of a login.
                    BindingCard(printer, cardId);
                    return;
                }

                //check current login user
                if (!VelveTia.Business.UsersBLL.CheckUser(user, printer))
                {
                    LogHelper.WriteLog(string.Format("Card reader login failed, user {0} is not in printer {1} access user list.", user.UserName, printer.PrinterName));
                    return;
                }

                //login
                NetworkLogin(printer, user);

            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("LoginDradeVioByCardReader error", ex);
            }
        }

        #region Hash method
        /// <summary>
        /// Returns the authentication application number for a printer, reading the shared table in
        /// KMCommonHelper first and asking the device only when the table gives 0.
        /// </summary>
        public int GetAuthAppNumber(string printerIP)
        {
            int appNo = KMCommonHelper.GetAppNumbersFromHashtable(ref KMCommonHelper.hashAuthAppNumbers, printerIP);
            if (appNo == 0)
            {
                // A device query that also returns 0 is not cached, so the next call asks the
                // device again.
                appNo = KMCommonHelper.GetAppNumber(printerIP, KMCommonHelper.AuthServiceName);
                if (appNo != 0)
                {
                    // A non-zero number is cached by printer IP, so later logins on that printer
                    // skip the device query.
                    KMCommonHelper.SaveAppNumbersHashtable(ref KMCommonHelper.hashAuthAppNumbers, printerIP, appNo);
                }
            }
            return appNo;
        }

        #endregion
        //*********************************** Login end ***********************************//
    }
}
