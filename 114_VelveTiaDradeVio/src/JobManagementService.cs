/*
 * Polls one device, at m_MFPIpAddress, for its job log and passes the log text on to the rest of
 * the program. BeginListening builds an SDK receive manager, attaches the job log status handler
 * and starts it through StartListening. If that start succeeds, a System.Threading.Timer runs
 * CreateJobLogTimerCallback at once and then every JobCheckInterval milliseconds. Each tick builds
 * a new send-side manager for the device and issues create, confirm, fetch and notify requests in
 * that order, handing the fetched text to KMCommonHelper.SendKMJobResult. StopListening stops the
 * receiver and disposes the timer, while m_AppNo keeps the application number between ticks.
 */
namespace VelveTia.DradeVio
{
    using DRADEVIO.OpenAPISDK.SequenceJobLibrary;
    using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.AddressInfoNS;
    using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.Common.DeviceLoginSettingNS;
    using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.Common.FunctionInformationNS;
    using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.Common.FunctionVersionNS;
    using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.CommonLibrarySettingNS;
    using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.DeviceCommunicationSettingNS;
    using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.JobResultNS;
    using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.JobStatusNS;
    using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.LogInformationNS;
    using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqConfirmNS;
    using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqCreateLogFileNS;
    using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqGetInformationNS;
    using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqGetLogFileNS;
    using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqNotifyGetLogFileNS;
    using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ResConfirmNS;
    using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ResGetInformationNS;
    using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ResGetLogFileNS;
    using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.StatusInfoNS;
    using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade;
    using System;
    using System.Threading;

    using System.IO;
    using System.Configuration;
    using VelveTia.Common;
    using VelveTia.Entity;
    using VelveTia.Business;

    /// <summary>
    /// One instance serves one device IP. The receive manager and the timer are created per
    /// instance and are released only through StopListening.
    /// </summary>
    public class JobManagementService
    {
        /// <summary>
        /// Created by StartCheck and disposed by StopCheck. It is null until listening has started
        /// successfully.
        /// </summary>
        private Timer _timerCheckKMJob;

        private JobManagementApplicationInfo m_jobManagementServer = null;

        // Application Number
        private int m_AppNo = 0;

        private bool m_Ssl = false;

        /// <summary>
        /// Evaluated once, when the instance is constructed. The same value is the receive port in
        /// BeginListening and appears in the start and stop log lines.
        /// </summary>
        private int m_PortNo = Convert.ToInt32(OptionBLL.GetDradeVioPort(Constant.KonicaMiniltaJobManagementPort));

        private string m_AppID = KMCommonHelper.jobManagementServiceID;

        private string m_AppName = KMCommonHelper.jobManagementServiceName;

        /// <summary>
        /// Addresses every request and log line. It is also the key used to look up the printer
        /// name and the password.
        /// </summary>
        private string m_MFPIpAddress;
        /// <summary>
        /// Used only in log messages. It is an empty string when no printer matches the IP.
        /// </summary>
        private string m_PrinterName;

        /// <summary>
        /// The receive-side manager set up by BeginListening. Job log requests do not go through
        /// it, because CreateJobLog builds its own manager on each tick.
        /// </summary>
        private MainControlManager m_MainControlManagerJob;

        /// <summary>
        /// Read once, when the instance is constructed. It falls back to 60000 ms, one minute, when
        /// the setting is absent, and StartCheck later parses it with Convert.ToInt32.
        /// </summary>
        private string checkJobInterval = System.Configuration.ConfigurationManager.AppSettings["JobCheckInterval"] ?? "60000";

        /// <summary>
        /// Guard flag that makes a timer tick return early while an earlier tick is still inside
        /// CreateJobLog.
        /// </summary>
        private bool _jobLogTimerIsRunning = false;

        public int AppNo
        {
            get
            {
                return m_AppNo;
            }
            set
            {
                m_AppNo = value;
            }
        }

        /// <summary>
        /// AddOn APP ID
        /// </summary>
        public string AppID
        {
            get
            {
                return m_AppID;
            }
        }

        /// <summary>
        /// AddOn APP Name
        /// </summary>
        public string AppName
        {
            get
            {
                return m_AppName;
            }
        }

        public int ListenPort
        {
            get
            {
                return m_PortNo;
            }
        }

        public bool UseSSL
        {
            get
            {
                return m_Ssl;
            }
        }

        public string MFPIpAddress
        {
            get
            {
                return m_MFPIpAddress;
            }
            set
            {
                m_MFPIpAddress = value;
            }
        }

        /// <summary>
        /// Resolves the printer name once from the IP so that log lines can show both the name and
        /// the address. No SDK object is created until BeginListening is called.
        /// </summary>
        public JobManagementService(string mfpIP)
        {
            m_MFPIpAddress = mfpIP;
            var printer = PrintersBLL.GetPrinterByPrinterIP(m_MFPIpAddress);
            m_PrinterName = printer == null ? "" : printer.PrinterName;
        }

        /// <summary>
        /// Builds the receive-side configuration and then starts listening. The receive manager is
        /// created here, and its event handler is attached before StartListening, so events can be
        /// handled from the moment receiving starts.
        /// </summary>
        public void BeginListening()
        {
            // BEGIN - Initializing Event Receive Library
            AddressInfo addressInfo = new AddressInfo();
            CommonLibrarySetting commonLibrarySetting = new CommonLibrarySetting();
            DeviceCommunicationSetting deviceCommunicationSetting = new DeviceCommunicationSetting();

            // The receiver is given the literal address shown here rather than m_MFPIpAddress. The
            // address for outgoing requests is set separately in CreateJobMainControlManager.
            addressInfo.IPAddress = "_@_ANY_DEVICE_@_";

            commonLibrarySetting.LogInfo = new LogInfo();
            commonLibrarySetting.LogInfo.OutputType = 2;
            // SDK log output goes to the application's base directory, the same folder
            // CreateJobMainControlManager uses.
            commonLibrarySetting.LogInfo.OutputFolder = AppDomain.CurrentDomain.BaseDirectory;

            deviceCommunicationSetting.DeviceLoginSetting = new DeviceLoginSetting();
            deviceCommunicationSetting.DeviceLoginSetting.OperatorInfo = new OperatorInfo();
            deviceCommunicationSetting.DeviceLoginSetting.OperatorInfo.UserName = "Admin";
            // The password is looked up per device IP. CreateJobMainControlManager uses the same
            // lookup.
            deviceCommunicationSetting.DeviceLoginSetting.OperatorInfo.UserPassword = VelveTia.Business.PrintersBLL.GetKMAdminPasswordByPrinterIP(m_MFPIpAddress);
            deviceCommunicationSetting.DeviceLoginSetting.DeviceLock = "2";

            deviceCommunicationSetting.ReceiveSetting = new ReceiveSetting();// Set Receive Setting information
            deviceCommunicationSetting.ReceiveSetting.Port = m_PortNo;
            // Both timeouts are in milliseconds, so 60000 is one minute.
            deviceCommunicationSetting.ReceiveSetting.Timeout = 60000;
            deviceCommunicationSetting.ReceiveSetting.KeepAliveTimeout = 60000; // In milisecond

            // The certificate path is read even though it is applied only in the SSL branch below.
            string certificateFile = KMCommonHelper.GetCertFile();

            bool useSsl = false;
            if (useSsl == true)
            {
                deviceCommunicationSetting.ReceiveSetting.Ssl = true;
                deviceCommunicationSetting.ReceiveSetting.CertificateFilePath = certificateFile;
            }
            else
            {
                deviceCommunicationSetting.ReceiveSetting.Ssl = false;
            }

            deviceCommunicationSetting.FunctionVersionSetting = new FunctionVersionSetting(); // Set Function Version
            deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion = new FunctionVersion();
            deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.ApplicationType = "4";
            // The function version for receiving comes from KMCommonHelper. The send-side manager
            // in CreateJobMainControlManager uses a fixed 1.0 instead.
            deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.Major = KMCommonHelper.JobManagementVersionMajor.ToString();
            deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.Minor = KMCommonHelper.JobManagementVersionMinor.ToString();
            deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.Special = string.Empty;

            // The settings take effect only through the two Init calls that follow. Both must run
            // before the manager starts receiving.
            m_MainControlManagerJob = new MainControlManager(addressInfo);
            m_MainControlManagerJob.InitCommonLibrarySetting(commonLibrarySetting);
            m_MainControlManagerJob.InitDeviceCommunicationSetting(deviceCommunicationSetting, ReceiveFunctionVersionType.None);
            m_MainControlManagerJob.EventNotifyJobLogStatus += OnEventNotifyJobLogStatus;

            StartListening();
        }

        /// <summary>
        /// Polling depends on receiving: StartCheck runs only after StartReceiveEventControl
        /// returns without throwing. Any exception here, including a JobCheckInterval value that
        /// Convert.ToInt32 cannot parse, is logged and followed by StopListening.
        /// </summary>
        private void StartListening()
        {
            try
            {
                // Start Request waiting
                m_MainControlManagerJob.StartReceiveEventControl();
                LogHelper.WriteLog(string.Format("Job management is start on {0}({1}), port {2}", m_PrinterName, m_MFPIpAddress, m_PortNo));
                StartCheck();
            }
            catch (System.Exception ex)
            {
                LogHelper.WriteLog(string.Format("Job management unable to start on {0}({1}), port {2}", m_PrinterName, m_MFPIpAddress, m_PortNo), ex);
                StopListening();
            }
        }

        /// <summary>
        /// Can be called whether or not the receiver is running, because each step checks for null
        /// or for the started state first. Exceptions are logged rather than rethrown.
        /// </summary>
        public void StopListening()
        {
            try
            {

                // StopReceiveEventControl is called only when the manager exists and reports that
                // receiving has started. This covers the failed-start path that enters here from
                // StartListening.
                if (m_MainControlManagerJob != null && m_MainControlManagerJob.IsStartingReceiveEvent) m_MainControlManagerJob.StopReceiveEventControl();
                LogHelper.WriteLog(string.Format("Job management Stopped on {0}({1})", m_PrinterName, m_MFPIpAddress));
                StopCheck();
            }
            catch (System.Exception ex)
            {
                LogHelper.WriteLog(string.Format("Job management stop failed on {0}({1})", m_PrinterName, m_MFPIpAddress), ex);
            }
        }

        #region Get Job Log
        /// <summary>
        /// A due time of 0 runs the first callback immediately. With the default interval of 60000,
        /// later callbacks come every minute on thread-pool threads.
        /// </summary>
        private void StartCheck()
        {
            TimerCallback putTimerCallback = new TimerCallback(CreateJobLogTimerCallback);
            _timerCheckKMJob = new System.Threading.Timer(putTimerCallback, null, 0, Convert.ToInt32(checkJobInterval));
        }

        private void StopCheck()
        {
            // Dispose stops future callbacks. A callback already in progress can still run to its
            // end.
            if (_timerCheckKMJob != null) _timerCheckKMJob.Dispose();
        }
        #endregion


        /// <summary>
        /// The event reports its state as a string. Each listed value, "1" to "6", has its own
        /// case, and none of them does any work.
        /// </summary>
        private void OnEventNotifyJobLogStatus(object sender, NotifyJobLogStatusEventArgs e)
        {
            switch (e.Report.JobLogStatus.State)
            {
                case "1":
                    break;
                case "2":
                    break;
                case "3":
                    break;
                case "4":
                    break;
                case "5":
                    break;
                case "6":
                    break;
            }
        }

    

        /// <summary>
        /// Wraps CreateJobLog with the running flag. A tick that arrives while a previous one is
        /// still working (each tick sleeps at least 10 seconds) is logged and skipped instead of
        /// starting a second request sequence.
        /// </summary>
        private void CreateJobLogTimerCallback(object obj)
        {
            try
            {
                if (_jobLogTimerIsRunning)
                {
                    LogHelper.WriteLog("CreateJobLogTimerCallback _jobLogTimerIsRunning true");
                    return;
                }

                // The flag is set before the work and cleared after it. The catch block also
                // clears it, so an exception cannot leave every later tick skipped.
                _jobLogTimerIsRunning = true;

                CreateJobLog(obj);

                _jobLogTimerIsRunning = false;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("CreateJobLogTimerCallback Error : ", ex);
                _jobLogTimerIsRunning = false;
            }
        }

        /// <summary>
        /// Runs the whole job log exchange for one tick on a new send-side manager. Each step's
        /// result is logged, and a failed create or confirm does not stop the later steps. Only a
        /// successful fetch fills logData, so a failed fetch means nothing is sent. Any exception
        /// is logged and ends the tick.
        /// </summary>
        private void CreateJobLog(object obj)
        {
            try
            {
                ReqCreateLogFile reqCLF = new ReqCreateLogFile();
                reqCLF.ApplicationRegistration = new DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqCreateLogFileNS.ApplicationRegistration();
                reqCLF.ApplicationRegistration.ID = m_AppID;

                // When the number is still 0, one lookup is tried per tick. If it also returns 0,
                // the tick ends before any request is sent, and the next tick tries again.
                if (m_AppNo == 0)
                {
                    LogHelper.WriteLog(string.Format("JobManagementService APP number is 0 on {0}({1}),try to get APP number again.", m_PrinterName, m_MFPIpAddress));
                    m_AppNo = KMCommonHelper.GetAppNumber(MFPIpAddress, KMCommonHelper.jobManagementServiceName);
                    
                    if (m_AppNo == 0)
                    {
                        LogHelper.WriteLog(string.Format("Cannot create job log on {0}({1})", m_PrinterName, m_MFPIpAddress));
                        return;
                    }
                }

                reqCLF.ApplicationRegistration.No = m_AppNo.ToString();
                // A new manager is built on every tick. If building it throws, the outer catch
                // logs the failure for this device.
                MainControlManager jobManCtrlM = CreateJobMainControlManager();
                StatusInfo statusInfo = jobManCtrlM.CreateLogFile(reqCLF);

                // Throughout this method, a TotalStatus of "1" is taken as success. Any other
                // value is logged with the details assembled by GetErrorMessageFromMCM.
                if (statusInfo.TotalStatus == "1")
                {
                    LogHelper.WriteLog(string.Format("Job Log on {0} created",m_MFPIpAddress));
                }
                else
                {
                    LogHelper.WriteLog(string.Format("Create Job Log error, printerIP:{0}, error:{1}", m_MFPIpAddress, GetErrorMessageFromMCM(statusInfo)));
                }

                // Pauses 10 seconds between the create request and the confirm request. This
                // blocks the timer thread, so every tick lasts at least this long.
                Thread.Sleep(10000);

                ReqConfirm reqCon = new ReqConfirm();
                reqCon.Item = "6"; //Make a request for job log info
                reqCon.ApplicationRegistration = new DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqConfirmNS.ApplicationRegistration();
                reqCon.ApplicationRegistration.No = m_AppNo.ToString();

                ResConfirm resCon = new ResConfirm();
                statusInfo = jobManCtrlM.Confirm(reqCon, ref resCon);

                if (statusInfo.TotalStatus == "1")// Means that Confirm was successful.
                {
                    // Only the three states that have log messages are reported. Any other state
                    // is passed over silently.
                    switch (resCon.JobLogStatus.State)
                    {
                        case "7":
                            LogHelper.WriteLog(m_MFPIpAddress + " has plenty of job log memory space available.");
                            break;
                        case "5":
                            LogHelper.WriteLog(m_MFPIpAddress + " is running out of job log memory space.");
                            break;
                        case "6":
                            LogHelper.WriteLog(m_MFPIpAddress + " has completely run out of job log memory space.");
                            break;
                    }
                    if (resCon.JobLogStatus.ProgressRate != null && resCon.JobLogStatus.ProgressRate != string.Empty)
                        LogHelper.WriteLog(m_MFPIpAddress + " is filling job log memory space at a rate of \"" + resCon.JobLogStatus.ProgressRate);
                }
                else
                {
                    LogHelper.WriteLog(m_MFPIpAddress + "Memory space retrieval error: " + GetErrorMessageFromMCM(statusInfo));
                }

                string logData = string.Empty;

                // Set the info for Job Log request
                ReqGetLogFile reqJobLog = new ReqGetLogFile();
                reqJobLog.ApplicationRegistration = new DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqGetLogFileNS.ApplicationRegistration();
                reqJobLog.ApplicationRegistration.ID = m_AppID;
                reqJobLog.ApplicationRegistration.No = m_AppNo.ToString();

                // A new GUID in "N" format (32 hex digits, no dashes) gives each fetch its own
                // file name in the temp folder, so files from different ticks or devices cannot
                // clash.
                string OutputFilePath = System.IO.Path.Combine(KMCommonHelper.GetJobLogsTempPath(), Guid.NewGuid().ToString("N") + ".xml");
                reqJobLog.OutputFilePath = OutputFilePath;
                ResGetLogFile resJobLog = new ResGetLogFile();
                statusInfo = jobManCtrlM.GetLogFile(reqJobLog, ref resJobLog);

                if (statusInfo.TotalStatus == "1")
                {
                    // Read Job Log
                    LogHelper.WriteLog("Job Log for " + MFPIpAddress + " sent. logfile:" + OutputFilePath);

                    // The whole file is read into memory as text. This string is what is finally
                    // passed to SendKMJobResult.
                    logData = File.ReadAllText(OutputFilePath);

                    LogHelper.WriteLog(MFPIpAddress + " logData:" + logData);

                    //5 - Delete Log File
                    try
                    {
                        // If deleting fails, one retry is made after 2 seconds, and a second
                        // failure is ignored. A leftover temp file therefore never stops the
                        // notify step or the sending of the data.
                        File.Delete(OutputFilePath);
                    }
                    catch
                    {
                        Thread.Sleep(2000);
                        try
                        {
                            File.Delete(OutputFilePath);
                        }
                        catch { }
                    }

                    // 6 - Notify to MFP retrieving job log
                    ReqNotifyGetLogFile repNLF = new ReqNotifyGetLogFile();
                    repNLF.ApplicationRegistration = new DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqNotifyGetLogFileNS.ApplicationRegistration();
                    repNLF.ApplicationRegistration.ID = m_AppID;
                    repNLF.ApplicationRegistration.No = m_AppNo.ToString();
                    // The notify request is sent only after a successful fetch. Its outcome is
                    // logged only and does not affect whether logData is sent.
                    statusInfo = jobManCtrlM.NotifyGetLogFile(repNLF);
                    if (statusInfo.TotalStatus == "1")
                    {
                        LogHelper.WriteLog(m_MFPIpAddress + " Job Log reception notification understood at");
                    }
                    else
                    {
                        LogHelper.WriteLog(m_MFPIpAddress + " Job Log reception notification NOT understood at " + string.Format("statusInfo.TotalStatus {0}", statusInfo.TotalStatus));
                    }
                }
                else
                {
                    LogHelper.WriteLog(m_MFPIpAddress + " Job Log Request error: " + GetErrorMessageFromMCM(statusInfo));
                }

                // Create Job log
                if (!string.IsNullOrEmpty(logData))
                {
                    KMCommonHelper.SendKMJobResult(logData, MFPIpAddress);
                }
            }
            catch (Exception exc)
            {
                LogHelper.WriteLog(string.Format("Failed to CreateJobLog on {0}({1})", m_PrinterName, m_MFPIpAddress), exc);
            }
        }
        /// <summary>
        /// Builds a send-side manager aimed at the device itself, with SSL on,
        /// KMCommonHelper.SDKClientPort, a 60-second timeout and the certificate file. A new
        /// instance is returned on each call. Exceptions reach the caller, where CreateJobLog's
        /// catch logs them.
        /// </summary>
        private MainControlManager CreateJobMainControlManager()
        {
            try
            {
                AddressInfo addressInfo = new AddressInfo();
                CommonLibrarySetting commonLibrarySetting = new CommonLibrarySetting();
                DeviceCommunicationSetting deviceCommunicationSetting = new DeviceCommunicationSetting();

                addressInfo.IPAddress = m_MFPIpAddress;

                commonLibrarySetting.LogInfo = new LogInfo();
                commonLibrarySetting.LogInfo.OutputType = 2;
                commonLibrarySetting.LogInfo.OutputFolder = AppDomain.CurrentDomain.BaseDirectory;

                deviceCommunicationSetting.DeviceLoginSetting = new DeviceLoginSetting(); // Set login information
                deviceCommunicationSetting.DeviceLoginSetting.OperatorInfo = new OperatorInfo();
                // The send side logs in with a different user name from the receiver, but with the
                // same password lookup.
                deviceCommunicationSetting.DeviceLoginSetting.OperatorInfo.UserName = "LogAdmin";
                deviceCommunicationSetting.DeviceLoginSetting.OperatorInfo.UserPassword = VelveTia.Business.PrintersBLL.GetKMAdminPasswordByPrinterIP(m_MFPIpAddress);
                deviceCommunicationSetting.DeviceLoginSetting.DeviceLock = "2";
                deviceCommunicationSetting.SendSetting = new SendSetting();
                deviceCommunicationSetting.SendSetting.OpenAPIVersion = new OpenAPIVersion();
                deviceCommunicationSetting.SendSetting.OpenAPIVersion.ProtocolVersion = new ProtocolVersion();
                deviceCommunicationSetting.SendSetting.OpenAPIVersion.ProtocolVersion.Major = "101";
                deviceCommunicationSetting.SendSetting.OpenAPIVersion.ProtocolVersion.Minor = "0";
                deviceCommunicationSetting.SendSetting.OpenAPIAuthentication = new OpenAPIAuthentication();
                deviceCommunicationSetting.SendSetting.OpenAPIAuthentication.UserName = "";
                deviceCommunicationSetting.SendSetting.OpenAPIAuthentication.Password = "";
                deviceCommunicationSetting.SendSetting.Ssl = true;
                deviceCommunicationSetting.SendSetting.Port = KMCommonHelper.SDKClientPort;
                deviceCommunicationSetting.SendSetting.Timeout = 60000;
                deviceCommunicationSetting.SendSetting.CertificateFile = KMCommonHelper.GetCertFile();

                deviceCommunicationSetting.FunctionVersionSetting = new FunctionVersionSetting(); // Set Function Version
                deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion = new FunctionVersion();
                deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.ApplicationType = "4";
                deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.Major = "1";
                deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.Minor = "0";
                deviceCommunicationSetting.FunctionVersionSetting.FunctionVersion.Special = string.Empty;

                MainControlManager mainControlManager = new MainControlManager(addressInfo);

                mainControlManager.InitCommonLibrarySetting(commonLibrarySetting);
                mainControlManager.InitDeviceCommunicationSetting(deviceCommunicationSetting, ReceiveFunctionVersionType.None);

                return mainControlManager;

            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Builds a readable text from every StatusErrorInfo entry. For each entry it adds the
        /// ErrorInfo description and code, then ResultInfo if it is not empty, then six fault lines
        /// ending in "\r\n" when Fault is set. For example, one entry with Description "X" and Code
        /// "Y" gives "ErrorInfo Description &amp; Code : X (Y) ".
        /// </summary>
        private string GetErrorMessageFromMCM(StatusInfo statusInfo)
        {
            string strError = "";
            foreach (StatusErrorInfo sei in statusInfo.ErrorInfoList.StatusErrorInfo)
            {
                if (sei.Result != null)
                {
                    if (sei.Result.ErrorInfo != null)
                    {
                        strError += "ErrorInfo Description & Code : " + sei.Result.ErrorInfo.Description + " (" + sei.Result.ErrorInfo.Code +") ";
                    }
                    if (!string.IsNullOrEmpty(sei.Result.ResultInfo))
                    {
                        strError += "ResultInfo : " + sei.Result.ResultInfo;
                    }
                }

                if (sei.Fault != null)
                {
                    strError += "Fault Result ErrorDescription: " + sei.Fault.detail.Result.ErrorDescription + "\r\n";
                    strError += "Fault Result ErrorDetails: " + sei.Fault.detail.Result.ErrorDetails + "\r\n";
                    strError += "Fault Result FaultRequest: " + sei.Fault.detail.Result.FaultRequest + "\r\n";
                    strError += "Fault Result ResultInfo: " + sei.Fault.detail.Result.ResultInfo + "\r\n";
                    strError += "Fault faultcode: " + sei.Fault.faultcode + "\r\n";
                    strError += "Fault faultstring: " + sei.Fault.faultstring + "\r\n";
                }
            }
            // When no entry contributes any text, the result is "Unknown Error", so log lines
            // never end with an empty message.
            if (string.IsNullOrEmpty(strError))
            {
                strError = "Unknown Error";
            }
            return strError;
        }
    }
}
