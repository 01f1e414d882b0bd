/*
 * Hosts a scan application for a device's operation panel: the constructor registers handlers on a
 * ScanServer, reads the FTP settings and derives a per-device FTP folder, and StartService starts
 * the listener and creates that folder on the FTP server. The handlers build the panel's login,
 * category, job ticket, custom setting and message screens, and they record the authenticated user
 * for each device address in m_UserNames, which gates the initial screen and the job ticket. The
 * device is told to upload its scans by FTP into that same folder. When it reports a completed
 * job, ProcessJobs downloads and removes those files, pairs each .end marker with its image and
 * ticket files, and passes the images to NotifyHelper for the user recorded for that device.
 * Construct first, then call StartService before any panel session, and StopService to end the
 * listener.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Collections.Generic;
using VelveTia.Entity;
using VelveTia.Business;
using VelveTia.Common;

using DRADEVIO.OpenAPISDK.CommonLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Screens;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.ScanSettings;
using DRADEVIO.OpenAPISDK.SequenceScanLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequenceScanLibrary.Facade.DevRequests;

namespace VelveTia.DradeVio
{
    /// <summary>
    /// One instance serves one device address; all panel traffic arrives as events from
    /// m_STAServer, and the fields below carry state between those events.
    /// </summary>
    public class ScanService
    {
        // Server object
        private ScanServer m_STAServer;
        private ScanUser m_ScanUser;
        /// <summary>
        /// Exposed through AppNo with no checks; it starts at 0 and nothing in this class reads it.
        /// </summary>
        private int m_AppNo = 0;
        private readonly bool m_Ssl = false;
        /// <summary>
        /// Field initializers run before the constructor body, so a port option that
        /// Convert.ToInt32 cannot parse throws (FormatException) before any handler is registered.
        /// </summary>
        private readonly int m_PortNo = Convert.ToInt32(VelveTia.Business.OptionBLL.GetDradeVioPort(Constant.DradeVioScanPort));
        private readonly string m_AppID = KMCommonHelper.ScanServiceID;
        private readonly string m_AppName = KMCommonHelper.ScanServiceName;
        // The user of each device's session, by the device's address.
        private System.Collections.Concurrent.ConcurrentDictionary<string, string> m_UserNames = new System.Collections.Concurrent.ConcurrentDictionary<string, string>();
        /// <summary>
        /// Set from the constructor argument, then replaced by OnConnect with each connecting
        /// device's address; it feeds the log messages and the FTP folder name.
        /// </summary>
        private string m_MFPIpAddress = null;
        private string m_PrinterName = null;
        /// <summary>
        /// Holds the FTP option record; the later null checks on it decide whether the FTP helper
        /// and the device's image transfer target are set up.
        /// </summary>
        private VelveTia.Entity.SettingsEntity PUFtpSettings;

        private FTPHelper ftpHelper;
        /// <summary>
        /// Local folder that DownLoadAndDeleteFromFTP fills and that ProcessJobs scans for .end
        /// markers.
        /// </summary>
        private string ftpLocalPath = KMCommonHelper.GetFTPDownloadPath();
        private string ftpHost;
        private string ftpPath;
        private string ftpUser;
        private string ftpPassword;

        /// <summary>
        /// Maps device address concatenated with job ID to the session ID reported when that job
        /// started; it is a plain Dictionary, unlike m_UserNames.
        /// </summary>
        private Dictionary<string, string> m_SessionIDs;

        /// <summary>
        /// Plain read/write wrapper over m_AppNo with no validation.
        /// </summary>
        public int AppNo
        {
            get { return m_AppNo; }
            set { m_AppNo = value; }
        }

        public string AppID
        {
            get { return m_AppID; }
        }

        public string AppName
        {
            get { return m_AppName; }
        }

        /// <summary>
        /// Reflects m_PortNo, which the constructor copies into m_STAServer.Port.
        /// </summary>
        public int ListenPort
        {
            get { return m_PortNo; }
        }

        public bool UseSSL
        {
            get { return m_Ssl; }
        }

        /// <summary>
        /// Builds the server and wires every panel event, but does not start listening; an
        /// exception while reading FTP settings is logged and rethrown, so no instance is returned
        /// in that case.
        /// </summary>
        public ScanService(string mfpIP)
        {
            m_MFPIpAddress = mfpIP;
            // When no printer matches the address, the name becomes "" so that the start and stop
            // log lines can still be formatted.
            PrintersEntity printer = PrintersBLL.GetPrinterByPrinterIP(m_MFPIpAddress);
            m_PrinterName = printer == null ? "" : printer.PrinterName;

            m_STAServer = new ScanServer("_@_ANY_DEVICE_@_");
            // Created here and never replaced, so job/session pairs remembered by OnJobStatus last
            // for the lifetime of this instance.
            m_SessionIDs = new Dictionary<string, string>();

            // set event
            m_STAServer.SessionBegin += OnConnect;
            // Handlers must be attached before StartService; a screen event that has no handler
            // gets no response from this class.
            m_STAServer.InitialPanelScreenRequest += OnGetScreenInit;
            m_STAServer.PanelScreenRequest += OnGetScreen;
            m_STAServer.ApplicationAuthenticate += OnApplicationAuthenticate;
            m_STAServer.AuthenticationScreenItemsRequest += OnGetDataAuthenticate;
            m_STAServer.CategoryScreenItemsRequest += OnGetDataCategory;
            m_STAServer.JobTicketScreenItemsRequest += OnGetDataJobTicket;
            m_STAServer.CustomSettingScreenItemsRequest += OnGetDataCustomSetting;
            m_STAServer.MessageScreenItemsRequest += OnGetDataMessage;
            // Both this event and ApplicationAuthenticate use methods named
            // OnApplicationAuthenticate; the C# compiler chooses the overload whose event-args
            // type matches each delegate.
            m_STAServer.ApplicationAuthenticateWithScreen += OnApplicationAuthenticate;
            m_STAServer.ImageTransferSettingRequest += OnGetApplicationConfiguration;
            m_STAServer.SelectionListItemsRequest += OnGetControlDataSelection;
            m_STAServer.SearchSelectionListItemsRequest += OnGetControlDataSearchSelection;
            m_STAServer.CustomSettingValidate += OnConfirmSetting;
            m_STAServer.JobStatusNotify += OnJobStatus;
            m_STAServer.SessionEnd += OnDisconnect;

            // set running paramter
            m_STAServer.Ssl = m_Ssl;
            m_STAServer.Port = m_PortNo;
            // If GetSettingByF0 returns null, reading F1 throws NullReferenceException, which the
            // catch below logs and rethrows.
            try
            {
                PUFtpSettings = VelveTia.Business.OptionBLL.GetSettingByF0(Constant.SettingFTPServer);
                ftpHost = PUFtpSettings.F1;
                ftpPath = string.Format("PrintUsage_KMScanD_{0}", m_MFPIpAddress.Replace(".", string.Empty));
                ftpUser = PUFtpSettings.F2;
                ftpPassword = PUFtpSettings.F3;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Cannot fetch FTP info, please check FTP setting", ex);
                throw ex;
            }
        }

        /// <summary>
        /// The server and the FTP setup are wrapped in separate try blocks, so a listener that
        /// fails to start is only logged and the FTP folder is still prepared; neither failure
        /// reaches the caller.
        /// </summary>
        public void StartService()
        {
            // start the service
            try
            {
                m_STAServer.StartService();
                LogHelper.WriteLog(string.Format("ScanService is started on {0}({1}), port {2}", m_PrinterName, m_MFPIpAddress, m_PortNo));
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(string.Format("ScanService unable to start on {0}({1}), port {2}", m_PrinterName, m_MFPIpAddress, m_PortNo), ex);
            }

            try
            {
                if (PUFtpSettings != null)
                {
                    // set the FTP helper
                    ftpHelper = new FTPHelper(ftpHost, ftpPath, ftpUser, ftpPassword, 21);
                    // Creates the per-device folder so the device's first upload has a target
                    // directory.
                    ftpHelper.MakeDir(ftpPath);
                    LogHelper.WriteLog(string.Format("ScanService ftp: {0}, path: {1}", ftpHost, ftpPath));
                }
                else
                {
                    LogHelper.WriteLog("FTP setting is not property register.");
                }
            }
            catch(Exception e)
            {
                LogHelper.WriteLog("ScanService FTP setting is not property register.", e);
            }
        }

        /// <summary>
        /// Failures are logged and swallowed, so callers cannot tell whether the listener actually
        /// stopped.
        /// </summary>
        public void StopService()
        {
            // stop the service
            try
            {
                m_STAServer.StopService();
                LogHelper.WriteLog(string.Format("ScanService Stopped on {0}({1})", m_PrinterName, m_MFPIpAddress));
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(string.Format("ScanService stop failed on {0}({1})", m_PrinterName, m_MFPIpAddress), ex);
            }
        }

        // Callback function of [SessionBegin] event
        private void OnConnect(object sender, SessionBeginEventArgs e)
        {
            e.Response.Result = true;
            m_MFPIpAddress = e.IPAddress;
            m_UserNames[e.IPAddress] = null;
        }

        // Callback function of [InitialPanelScreenRequest] event
        private void OnGetScreenInit(object sender, InitialPanelScreenRequestEventArgs e)
        {
            string userName;
            if (!m_UserNames.TryGetValue(e.IPAddress, out userName) || string.IsNullOrEmpty(userName))
            {
                e.Response.Result = false;
            }
            else
            {
                string luma = KMCommonHelper.GetResourceStr(e.Request.Language.ToString(), "ScanService_Screen_TitleMessage");

                JobTicketScreen _Screen = new JobTicketScreen("JOBTICKET4CHILD", luma, false);
              // The JOBTICKET4CHILD screen ID returned here is the one OnGetDataJobTicket fills
              // with editable scan settings.
              _Screen.ButtonSize = ButtonSize.FullSize;
                e.Response.PanelScreen = _Screen;
                e.Response.Result = true;
            }
        }

        // Callback function of [PanelScreenRequest] event
        private void OnGetScreen(object sender, PanelScreenRequestEventArgs e)
        {
            switch (e.Request.EventSource.ScreenID)
            {
                case "AUTHENTICATION":
                    switch (e.Request.EventSource.ControlID)
                    {
                        case "AUTHMESSAGE":
                            // display Panel Screen
                            e.Response.Result = true;
                            e.Response.PanelScreen = new MessageScreen("MESSAGEAUTH", "Message");
                            break;
                    }
                    break;

                case "ROOTCATEGORY":
                    switch (e.Request.EventSource.ControlID)
                    {
                        // The four department categories share the root job ticket screen, which
                        // OnGetDataJobTicket leaves at default scan settings.
                        case "CATBEU":
                        case "CATBUS":
                        case "CATBSA":
                        case "CATBAU":
                            // display Panel Screen
                            e.Response.Result = true;
                            JobTicketScreen _Screen = new JobTicketScreen("JOBTICKET4ROOT", "JobTicket", false);
                            _Screen.ButtonSize = ButtonSize.SmallSize;
                            e.Response.PanelScreen = _Screen;
                            break;

                        // The ISD category opens the child category list, whose entries
                        // OnGetDataCategory supplies under the CHILDCATEGORY ID.
                        case "CATISD":
                            // display Panel Screen
                            e.Response.Result = true;
                            CategoryScreen _Inside = new CategoryScreen("CHILDCATEGORY", "Child Category", false);
                           _Inside.ButtonSize = ButtonSize.FullSize;
                            e.Response.PanelScreen = _Inside;
                            break;

                        case "CATMESSAGE":
                            // display Panel Screen
                            e.Response.Result = true;
                            MessageScreen _MessageScreen = new MessageScreen("MESSAGECAT", "Message");
                            e.Response.PanelScreen = _MessageScreen;
                            break;
                    }
                    break;

                case "CHILDCATEGORY":
                    switch (e.Request.EventSource.ControlID)
                    {
                        case "CATFNC":
                        case "CATMSG":
                            // display Panel Screen
                            e.Response.Result = true;
                            JobTicketScreen _Screen2 = new JobTicketScreen("JOBTICKET4CHILD", "JobTicket", false);
                            _Screen2.ButtonSize = ButtonSize.FullSize;
                            e.Response.PanelScreen = _Screen2;
                            break;
                    }
                    break;

                case "JOBTICKET4ROOT":
                case "JOBTICKET4CHILD":
                    switch (e.Request.EventSource.ControlID)
                    {
                        // OnGetDataJobTicket only ever creates JOBTICKET2, so that is the ticket
                        // ID the panel can send here.
                        case "JOBTICKET1":
                        case "JOBTICKET2":
                            // display Panel Screen
                            e.Response.Result = true;
                            CustomSettingScreen _Screen3 = new CustomSettingScreen("CUSTOM", "Custom Setting", true);
                            _Screen3.LinkButton.Enable = true;
                            // The link button's ID JTMESSAGE is what the CUSTOM case below reacts
                            // to, opening the MESSAGECUST screen.
                            _Screen3.LinkButton.ID = "JTMESSAGE";
                            _Screen3.LinkButton.Name = "Message";
                            e.Response.PanelScreen = _Screen3;
                            break;
                    }
                    break;

                case "CUSTOM":
                    switch (e.Request.EventSource.ControlID)
                    {
                        case "JTMESSAGE":
                            // display Panel Screen
                            e.Response.Result = true;
                            MessageScreen _MessageScreen2 = new MessageScreen("MESSAGECUST", "Message");
                            e.Response.PanelScreen = _MessageScreen2;
                            break;
                    }
                    break;

                default:
                    break;
            }
        }

        // Callback function of [ApplicationAuthenticateWithScreen] event
        private void OnApplicationAuthenticate(object sender, ApplicationAuthenticateWithScreenEventArgs e)
        {
            // The indexer access assumes both controls are present in the submitted screen.
            string _Username = e.Request.AuthenticationScreen.InputControlValues["USERNAME"].Value;
            string _UserPassword = e.Request.AuthenticationScreen.InputControlValues["USERPASSWORD"].Value;
            bool _DomainAuthenticated, _DomainConnected;
            RightsInfo _RightsInfo;

            // Set response values
            e.Response.Result = UsersBLL.Validate(_Username, _UserPassword, out _DomainAuthenticated, out _DomainConnected, out _RightsInfo, OptionBLL.IsDomainAuth());
        }

        // Callback function of [ImageTransferSettingRequest] event
        private void OnGetApplicationConfiguration(object sender, ImageTransferSettingRequestEventArgs e)
        {
            FtpImageTransferSetting _Ftp = new FtpImageTransferSetting();

            if (PUFtpSettings != null)
            {
                _Ftp.Address = ftpHost;
                _Ftp.Directory = ftpPath;
                // An empty user name in the settings switches the device to anonymous login, and
                // no credentials are sent in that case.
                if (!string.IsNullOrEmpty(ftpUser))
                {
                    _Ftp.UserName = ftpUser;
                    _Ftp.UserPassword = ftpPassword;
                    _Ftp.AllowAnonymous = false;
                }
                else
                {
                    _Ftp.AllowAnonymous = true;
                }
                _Ftp.PortNo = 21;
                _Ftp.UsePassive = false;

                _Ftp.UseProxy = false;

                e.Response.ImageTransferSetting = _Ftp;
                e.Response.Result = true;
            }
            else
            {
                // With no FTP settings the request is refused, so the device has no upload target.
                e.Response.Result = false;
            }
        }

        // Callback function of [AuthenticationScreenItemsRequest] event
        private void OnGetDataAuthenticate(object sender, AuthenticationScreenItemsRequestEventArgs e)
        {
            SearchStringControl _UserName = new SearchStringControl("USERNAME", "Username", "Enter UserName");
            _UserName.MinLength = 1;
            _UserName.MaxLength = 64;
            _UserName.KeyBoardType = KeyBoardType.Ascii;
            _UserName.EditType = EditType.Such;
            _UserName.ButtonSize = ButtonSize.SmallSize;
            // The search button ID is used by the panel when it asks
            // OnGetControlDataSearchSelection for matches on USERNAME.
            _UserName.ListButton.ID = "SEARCHUSER";
            _UserName.ListButton.Name = "Search";

            StringControl _UserPassword = new StringControl("USERPASSWORD", "Userpassword", "Enter UserPassword");
            _UserPassword.MinLength = 0;
            _UserPassword.MaxLength = 64;
            _UserPassword.KeyBoardType = KeyBoardType.Ascii;
            _UserPassword.EditType = EditType.Such;
            _UserName.ButtonSize = ButtonSize.SmallSize;

            e.Response.InputControls.Add(_UserName);
            e.Response.InputControls.Add(_UserPassword);
            e.Response.Result = true;
        }

        // Callback function of [CategoryScreenItemsRequest] event
        private void OnGetDataCategory(object sender, CategoryScreenItemsEventArgs e)
        {
            switch (e.Request.ScreenID)
            {
                case "ROOTCATEGORY":
                    // BEU
                    e.Response.CategoryControls.Add(new CategoryControl("CATBEU", "BEU"));
                    // BUS
                    e.Response.CategoryControls.Add(new CategoryControl("CATBUS", "BUS"));
                    // BSA
                    e.Response.CategoryControls.Add(new CategoryControl("CATBSA", "BSA"));
                    // BAU
                    e.Response.CategoryControls.Add(new CategoryControl("CATBAU", "BAU"));
                    // ISD
                    e.Response.CategoryControls.Add(new CategoryControl("CATISD", "ISD"));
                    break;

                case "CHILDCATEGORY":

                    // Function
                    e.Response.CategoryControls.Add(new CategoryControl("CATFNC", "Function Specifications"));
                    // Message
                    e.Response.CategoryControls.Add(new CategoryControl("CATMSG", "Message Specifications"));
                    break;

                default:
                    break;
            }

            e.Response.Result = true;
        }

        // Callback function of [JobTicketScreenItemsRequest] event
        private void OnGetDataJobTicket(object sender, JobTicketScreenItemsRequestEventArgs e)
        {
            // Get and modify Scan Setting Control
            ScanSetting _ScanSetting = new ScanSetting();
            switch (e.Request.ScreenID)
            {
                // The root ticket keeps a freshly constructed ScanSetting with none of the values
                // set below.
                case "JOBTICKET4ROOT":
                    break;

                case "JOBTICKET4CHILD":
                    _ScanSetting.Enabled = true;

                    // FileType
                    _ScanSetting.FileType.AllowEdit = true;
                    // The defaults offered on the child ticket are TIFF, full color, 400x400 dpi
                    // and A4 with auto standard size; only the file type is set to grayed out.
                    _ScanSetting.FileType.Default = ScanFileType.Tiff;
                    _ScanSetting.FileType.Selectable.Tiff = true;
                    _ScanSetting.FileType.Selectable.Pdf = true;
                    _ScanSetting.FileType.Visible = true;
                    _ScanSetting.FileType.GrayOut = true;

                    // Color
                    _ScanSetting.Color.AllowEdit = true;
                    _ScanSetting.Color.Default = ScanColorType.FullColor;
                    _ScanSetting.Color.Selectable.AutoColor = true;
                    _ScanSetting.Color.Selectable.FullColor = true;
                    _ScanSetting.Color.Selectable.GrayScale = true;
                    _ScanSetting.Color.Selectable.Black = true;
                    _ScanSetting.Color.Visible = true;
                    _ScanSetting.Color.GrayOut = false;

                    // Resolution
                    _ScanSetting.Resolution.AllowEdit = true;
                    _ScanSetting.Resolution.Default = ScanResolutionType.Dpi400x400;
                    _ScanSetting.Resolution.Selectable.Dpi200x200 = true;
                    _ScanSetting.Resolution.Selectable.Dpi300x300 = true;
                    _ScanSetting.Resolution.Selectable.Dpi400x400 = true;
                    _ScanSetting.Resolution.Selectable.Dpi600x600 = true;
                    _ScanSetting.Resolution.Visible = true;
                    _ScanSetting.Resolution.GrayOut = false;

                    // Document Size
                    _ScanSetting.ScanSize.StandardSize = ScanStandardSizeType.Auto;
                    _ScanSetting.ScanSize.Default = ScanSizeType.A4;
                    _ScanSetting.ScanSize.AllowEdit = true;
                    _ScanSetting.ScanSize.Visible = true;
                    _ScanSetting.ScanSize.GrayOut = false;
                    break;
            }

            // This check is done first, so a user without a usable address is refused before the
            // permission lookup runs.
            if (IsCorrectedEmailAddress(m_UserNames[e.IPAddress]) == false)
            {
                e.Response.Ended = true;
                e.Response.ErrorMessage = KMCommonHelper.GetResourceStr(e.Request.Language.ToString(), "AuthService_EmailIncorrect");
                e.Response.Result = false;
            }
            else if (HaveScanPermission(m_UserNames[e.IPAddress], e.IPAddress) == true)
            {
                // Display JobTicket Screen
                String luma = KMCommonHelper.GetResourceStr(e.Request.Language.ToString(), "ScanService_Screen_TicketButton");
                // Only one ticket is ever returned, so TotalLength is 1 and Ended is set to true.
                JobTicket _JobTicket = new JobTicket("JOBTICKET2", luma);

                _JobTicket.ScanSetting = _ScanSetting;
                _JobTicket.CustomSetting.Enabled = false;
                _JobTicket.CustomSetting.LinkCustomSettingScreen = false;

                e.Response.JobTicketObjects.Add(_JobTicket);
                e.Response.TotalLength = e.Response.JobTicketObjects.Count;
                e.Response.Ended = true;
                e.Response.Result = true;
            }
            else
            {
                e.Response.Ended = true;
                e.Response.ErrorMessage = KMCommonHelper.GetResourceStr(e.Request.Language.ToString(), "ScanService_Screen_HaveNotPermission");
                e.Response.Result = false;
            }
        }

        /// <summary>
        /// Returns true only when the user's stored e-mail address is non-empty and
        /// System.Net.Mail.MailAddress can parse it. A null user or an unparseable address raises
        /// an exception inside the try, which the catch turns into false.
        /// </summary>
        private bool IsCorrectedEmailAddress(string userName)
        {
            bool success = false;
            // This lookup is outside the try, so an exception thrown by GetUserByName itself
            // reaches the caller.
            UsersEntity userInfo = UsersBLL.GetUserByName(userName);
            try
            {
                if (!string.IsNullOrEmpty(userInfo.UserEmail))
                {
                    System.Net.Mail.MailAddress to = new System.Net.Mail.MailAddress(userInfo.UserEmail);
                    success = true;
                }
            }
            catch
            {
                success = false;
            }
            return success;
        }

        // Callback function of [MessageScreenItemsRequest] event
        private void OnGetDataMessage(object sender, MessageScreenItemsRequestEventArgs e)
        {
            switch (e.Request.ScreenID)
            {
                case "MESSAGEAUTH":
                    // Set message
                    e.Response.Text = "Message for Application authenication";
                    break;

                case "MESSAGECAT":
                    // Set message
                    e.Response.Text = "Message for Category";
                    break;

                case "MESSAGECUST":
                    // Set message
                    e.Response.Text = "Message for Custome setting";
                    break;

                default:
                    break;
            }

            e.Response.Result = true;
        }

        // Callback function of [CustomSettingScreenItemsRequest] event
        private void OnGetDataCustomSetting(object sender, CustomSettingScreenItemsRequestEventArgs e)
        {
            e.Response.Result = true;

            StringControl _Ctrl = new StringControl("CTRL1", "String", "");

            _Ctrl.MeaningType = MeaningType.Unnecessary;
            _Ctrl.UsageType = UsageType.JobTicket;

            _Ctrl.EditType = EditType.Such;
            _Ctrl.Text = null;

            _Ctrl.KeyBoardType = KeyBoardType.Full;
            _Ctrl.AsteriskDisplayType = AsteriskDisplayType.Show;

            _Ctrl.MinLength = 0;
            _Ctrl.MaxLength = 64;

            e.Response.InputControls.Add(_Ctrl);
        }

        // Callback function of [SelectionListItemsRequest] event
        private void OnGetControlDataSelection(object sender, SelectionListItemsRequestEventArgs e)
        {
            e.Response.Selections.Add(new Selection("SELECTION1", "Selection 1"));
            e.Response.Selections.Add(new Selection("SELECTION2", "Selection 2"));
            e.Response.Selections.Add(new Selection("SELECTION3", "Selection 3"));
            e.Response.Selections.Add(new Selection("SELECTION4", "Selection 4"));
            e.Response.Selections.Add(new Selection("SELECTION5", "Selection 5"));

            e.Response.TotalLength = e.Response.Selections.Count;
            e.Response.Ended = true;
            e.Response.Result = true;
        }

        // Callback function of [SearchSelectionListItemsRequest] event
        private void OnGetControlDataSearchSelection(object sender, SearchSelectionListItemsRequestEventArgs e)
        {
            string _ScreenID = e.Request.EventSource.ScreenID;
            string _ControlID = e.Request.EventSource.ControlID;

            switch (_ScreenID)
            {
                case "AUTHENTICATION":
                    switch (_ControlID)
                    {
                        case "USERNAME":
                            e.Response.TotalLength = e.Response.Selections.Count;
                            e.Response.Ended = true;
                            e.Response.Result = true;
                            break;
                    }

                    break;

                // Error
                default:
                    break;
            }
        }

        // Callback function of [ApplicationAuthenticate] event
        private void OnApplicationAuthenticate(object sender, ApplicationAuthenticateEventArgs e)
        {
            m_UserNames[e.IPAddress] = e.Request.UserName;
            e.Response.Result = true;
            e.Response.UserName = e.Request.UserName;
            LogHelper.WriteLog(string.Format("ScanService entered in. user name:{0}", e.Request.UserName));
        }

        // Callback function of [CustomSettingValidate] event
        private void OnConfirmSetting(object sender, CustomSettingValidateEventArgs e)
        {
            e.Response.Result = true;
        }

        // Callback function of [JobStatusNotify] event
        private void OnJobStatus(object sender, JobStatusNotifyEventArgs e)
        {
            string wSessionIAlwaysSetFor = "None";

            // Use the reported session ID when there is one, otherwise keep "None"
            if (!string.IsNullOrEmpty(e.Report.SessionID))
                wSessionIAlwaysSetFor = e.Report.SessionID;

            string wDeletedSessionID = "None";
            if (m_SessionIDs.ContainsKey(e.IPAddress + e.Report.JobID))
            {
                wDeletedSessionID = m_SessionIDs[e.IPAddress + e.Report.JobID];
                m_SessionIDs.Remove(e.IPAddress + e.Report.JobID);
            }

            switch (e.Report.Status)
            {
                case JobStatusType.Started:
                    // Scanning started, remember the session id for this job
                    m_SessionIDs.Add(e.IPAddress + e.Report.JobID, wSessionIAlwaysSetFor);
                    break;

                case JobStatusType.Error:
                    // Scanning error, log it.
                    LogHelper.WriteLog(string.Format("Scan Job Error,Username:{0},Job ID:{1},Session ID (from Report):{2},Session ID (from Dictionary):{3}"
                                                        , e.Report.UserName
                                                        , e.Report.JobID
                                                        , wSessionIAlwaysSetFor
                                                        , wDeletedSessionID));
                    break;

                case JobStatusType.Completed:
                    // Scanning done, the file was uploaded to the FTP server (which this service is processing).
                    LogHelper.WriteLog(string.Format("Scan Job Completed,Username:{0},Job ID:{1},Session ID (from Report):{2},Session ID (from Dictionary):{3}"
                                                        , e.Report.UserName
                                                        , e.Report.JobID
                                                        , wSessionIAlwaysSetFor
                                                        , wDeletedSessionID));
                    // Runs synchronously inside the notification handler, so this call blocks for
                    // the FTP transfer, the wait for markers of up to about 150 seconds, and the
                    // mail.
                    ProcessJobs(e.IPAddress);
                    break;
            }
        }

        // Callback function of [SessionEnd] event
        private void OnDisconnect(object sender, SessionEndEventArgs e)
        {
        }

        /// <summary>
        /// Collects finished scans in the local download folder and mails their images to the user
        /// of the given device. Each .end marker names a base file. The .tif and .pdf with that
        /// base name are added as attachments, the _2.kmcf ticket is parsed, and then the marker
        /// and ticket files are deleted. All attachments from one call go out in a single
        /// SendEmail. Any exception, including one from the m_UserNames lookup, is caught and
        /// logged.
        /// </summary>
        private void ProcessJobs(string printerIPAddr)
        {
            try
            {
                DownLoadAndDeleteFromFTP();
                List<string> attachments = new List<string>();
                string incomingFolder = ftpLocalPath;
                if (Directory.Exists(incomingFolder))
                {
                    string incomingFolderWithSlash = incomingFolder;
                    // Adds a trailing separator so that plain string concatenation of folder and
                    // file names below forms valid paths.
                    if (!incomingFolderWithSlash.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        incomingFolderWithSlash = incomingFolderWithSlash + Path.DirectorySeparatorChar.ToString();
                    }
                    DirectoryInfo d = new DirectoryInfo(incomingFolderWithSlash);
                    FileInfo[] fis = d.GetFiles("*.end");
                    int tries = 0;
                    // Polls once a second for a marker; after 150 sleeps, about two and a half
                    // minutes, it logs and returns without sending mail.
                    while (fis.Length == 0)
                    {
                        fis = d.GetFiles("*.end");
                        System.Threading.Thread.Sleep(1000);
                        tries += 1;
                        if (tries == 150)
                        {
                            LogHelper.WriteLog("PU Scan: Waited 2 and a half minutes for the scan, but a file never turned up.  Check your paths!");
                            return;
                        }
                    }
                    foreach (FileInfo fi in fis)
                    {
                        string baseName = Path.GetFileNameWithoutExtension(fi.Name);
                        LogHelper.WriteLog(string.Format("PU Scan: Beginning processing file {0}", baseName));
                        if (File.Exists(incomingFolderWithSlash + baseName + ".tif"))
                        {
                            // Images are added before the ticket checks, so when the image exists
                            // but _2.kmcf does not, the image is still in the attachment list that
                            // gets mailed.
                            attachments.Add(incomingFolderWithSlash + baseName + ".tif");
                        }
                        if (File.Exists(incomingFolderWithSlash + baseName + ".pdf"))
                        {
                            attachments.Add(incomingFolderWithSlash + baseName + ".pdf");
                        }

                        // With no image for a marker, only the marker and ticket files are
                        // deleted, so the same marker is not processed again on the next call.
                        if (!File.Exists(incomingFolderWithSlash + baseName + ".tif") && !File.Exists(incomingFolderWithSlash + baseName + ".pdf"))
                        {
                            LogHelper.WriteLog(string.Format("PU Scan: Couldn't find image data file {0}.", incomingFolderWithSlash + baseName));
                            if (File.Exists(incomingFolderWithSlash + baseName + ".end")) File.Delete(incomingFolderWithSlash + baseName + ".end");
                            if (File.Exists(incomingFolderWithSlash + baseName + "_1.kmcf")) File.Delete(incomingFolderWithSlash + baseName + "_1.kmcf");
                            if (File.Exists(incomingFolderWithSlash + baseName + "_2.kmcf")) File.Delete(incomingFolderWithSlash + baseName + "_2.kmcf");
                        } else if (!File.Exists(incomingFolderWithSlash + baseName + "_2.kmcf"))
                        {
                            LogHelper.WriteLog(string.Format("PU Scan: Couldn't find job ticket data ({0}_2.kmcf).", incomingFolderWithSlash + baseName));
                            if (File.Exists(incomingFolderWithSlash + baseName + ".end")) File.Delete(incomingFolderWithSlash + baseName + ".end");
                            if (File.Exists(incomingFolderWithSlash + baseName + "_1.kmcf")) File.Delete(incomingFolderWithSlash + baseName + "_1.kmcf");
                            if (File.Exists(incomingFolderWithSlash + baseName + "_2.kmcf")) File.Delete(incomingFolderWithSlash + baseName + "_2.kmcf");
                        }
                        else
                        {
                            string kmcfName = (incomingFolderWithSlash + baseName + "_2.kmcf");
                            CFParser parser = new CFParser(kmcfName);
                            if (!parser.Success)
                            {
                                LogHelper.WriteLog(string.Format("PU Scan: Unable to read {0} KMCF file! Error: {1}", kmcfName, parser.Error));
                                // On a parse failure the marker and ticket files are left in
                                // place, so the next completed job retries this base name.
                                continue;
                            }

                            string catNode = parser.CategoryNode;
                            string dirOut = incomingFolderWithSlash;
                            // The category node's prefix chooses an output subfolder, for example
                            // a node starting "CAT2" gives the "Completed" subfolder under the
                            // incoming folder; any other prefix keeps the incoming folder itself.
                            if (catNode.StartsWith("CAT1"))
                            {
                                dirOut = dirOut + "Processed" + Path.DirectorySeparatorChar;
                            } else if (catNode.StartsWith("CAT2"))
                            {
                                dirOut = dirOut + "Completed" + Path.DirectorySeparatorChar;
                            }
                            else if (catNode.StartsWith("CAT3"))
                            {
                                dirOut = dirOut + "Finished" + Path.DirectorySeparatorChar;
                            }

                            if (!Directory.Exists(dirOut)) Directory.CreateDirectory(dirOut);
                            if (File.Exists(incomingFolderWithSlash + baseName + ".end")) File.Delete(incomingFolderWithSlash + baseName + ".end");
                            if (File.Exists(incomingFolderWithSlash + baseName + "_1.kmcf")) File.Delete(incomingFolderWithSlash + baseName + "_1.kmcf");
                            if (File.Exists(incomingFolderWithSlash + baseName + "_2.kmcf")) File.Delete(incomingFolderWithSlash + baseName + "_2.kmcf");
                            if (File.Exists(incomingFolderWithSlash + baseName + "_2.kmcfz")) File.Delete(incomingFolderWithSlash + baseName + "_2.kmcfz");
                        }
                    }
                    // Called even when the list is empty, which happens when every marker lacked
                    // image data.
                    SendEmail(attachments, m_UserNames[printerIPAddr]);
                    LogHelper.WriteLog(string.Format("Send Email to {0}", m_UserNames[printerIPAddr]));
                }
                else
                {
                    LogHelper.WriteLog(string.Format("PU Scan: Incoming directory {0} does not exist!", incomingFolder));
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(string.Format("Process jobs error on {0}", m_MFPIpAddress), ex);
            }
        }

        /// <summary>
        /// Moves every file in the remote folder to the local folder by downloading each file and
        /// then deleting it remotely. If a download throws, the delete for that file is skipped,
        /// the loop stops, and the remaining files stay on the server; the error is logged, not
        /// rethrown. Nothing happens when StartService did not create ftpHelper.
        /// </summary>
        private void DownLoadAndDeleteFromFTP()
        {
            try
            {
                if (ftpHelper != null)
                {
                    string[] files = ftpHelper.GetFileList();
                    if (files != null && files.Length > 0)
                    {
                        foreach (var file in files)
                        {
                            ftpHelper.DownloadFile(ftpLocalPath, file);
                            ftpHelper.DeleteFile(file);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(string.Format("Download files from ftp://{0}/{1}/ failed.", ftpHelper.RemoteHost, ftpHelper.RemotePath), ex);
            }
        }

        /// <summary>
        /// Maps the numeric paper codes 1 to 6 onto A-series names: 1 is A3, 2 and 3 are A4, 4 and
        /// 5 are A5, 6 is A6. Any other value, including 0 or a negative code, falls back to A4.
        /// </summary>
        private string ConvertPaperSize(int kmPaperSize)
        {
            string paperSize = string.Empty;
            switch (kmPaperSize)
            {
                case (1):
                    //A3
                    paperSize = "A3";
                    break;

                case (2):
                case (3):
                    //A4
                    paperSize = "A4";
                    break;

                case (4):
                case (5):
                    //A5
                    paperSize = "A5";
                    break;

                case (6):
                    //A6
                    paperSize = "A6";
                    break;

                default:
                    paperSize = "A4";
                    break;
            }

            return paperSize;
        }

        /// <summary>
        /// Maps code 2 to "D" and every other value, including 1, 0 and unknown codes, to "S".
        /// </summary>
        private string ConvertDuplex(int kmDuplex)
        {
            string duplex = string.Empty;
            switch (kmDuplex)
            {
                case (1):
                    duplex = "S";
                    break;

                case (2):
                    duplex = "D";
                    break;

                default:
                    duplex = "S";
                    break;
            }

            return duplex;
        }

        /// <summary>
        /// Grants scanning only when the permission record for this user on this device address has
        /// Scan equal to "Y"; any other value, including lowercase "y", denies it. Exceptions from
        /// either lookup reach the caller.
        /// </summary>
        private bool HaveScanPermission(string userName, string mfpIpAddress)
        {
            bool haveScanPermission = false;
            UsersEntity user = UsersBLL.GetUserByName(userName);
            ConfigFunctionEntity configFunction = KMHelper.GetUserAndPrinterPermissions(user.UserID, mfpIpAddress);
            if (configFunction.Scan == "Y")
            {
                haveScanPermission = true;
            }

            return haveScanPermission;
        }

        /// <summary>
        /// Subjects are built as "ScanFile_" followed by the local time in yyyy-MM-dd hh:mm:ss
        /// form, where hh is the 12-hour clock. NotifyHelper is built from the user name and sends
        /// the attachment paths. A failure is logged and rethrown, so ProcessJobs logs it a second
        /// time.
        /// </summary>
        private void SendEmail(List<string> attachments, string userName)
        {
            try
            {
                string subject = string.Format("ScanFile_{0}", DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"));
                VelveTia.Business.NotifyHelper nh = new NotifyHelper(userName);
                nh.SendScanFiles(attachments, string.Empty, subject);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(string.Format("SendEmail to {0} failed.", userName));
                throw ex;
            }
        }
    }
}
