/*
 * Hosts a pull-print server for one multifunction device. The constructor wires each panel,
 * authentication and job event of a PullPrintServer to a handler, and StartService and StopService
 * run the server on the configured port. After a user authenticates, BindPrintObject loads that
 * user's queued jobs into the static printQueues list and rebuilds m_PrintObjects, whose generated
 * IDs the panel screens echo back. Starting a job releases the chosen queue IDs through the
 * plug-in service on a separate thread, and deleting denies them. Screen and control ID strings
 * must match between OnGetScreen and the item-request handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Screens;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input;
using DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.DevRequests;
using DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade;

using VelveTia.Common;
using VelveTia.Contracts;
using VelveTia.BO;
using VelveTia.Business;
using VelveTia.Entity;
using System.Threading;
using System.Collections.Concurrent;
using DRADEVIO.OpenAPISDK.UtilityLibrary.Convert;
using System.Globalization;

namespace VelveTia.DradeVio
{
    /// <summary>
    /// Each instance is built for the device IP passed to its constructor. m_MFPIpAddress is
    /// overwritten by the IP of every session that begins, so queue lookups, releases and log lines
    /// use the connecting device's address.
    /// </summary>
    public class PrintService
    {
        private PullPrintServer m_PrintServer;
        /// <summary>
        /// User list that OnGetControlDataSelection turns into selection items, using user ID as
        /// the value and user name as the label.
        /// </summary>
        private SortedList<string, PullPrintUser> m_PrintUsers;
        /// <summary>
        /// Panel-facing view of printQueues, keyed by generated IDs such as PrintObject000.
        /// BindPrintObject replaces it wholesale, so any entry removed here reappears on the next
        /// rebind if the queue source still returns it.
        /// </summary>
        private SortedList<string, PrintObject> m_PrintObjects;
        /// <summary>
        /// Static, so every PrintService instance shares this one list. GetPrintQueueList clears it
        /// and then assigns the result for the current user.
        /// </summary>
        private static List<PrintQueueEntity> printQueues = new List<PrintQueueEntity>();
        private int m_AppNo;
        private string m_UserName;
        private string m_MFPIpAddress;
        private string m_PrinterName;
        /// <summary>
        /// Send-to-raw results still in progress. The status screen lists their file names and
        /// keeps polling while any remain, and OnJobStatus removes an entry once its driver job
        /// finishes or is cancelled.
        /// </summary>
        private List<SendToRawResultEventArgs> m_SendToRaw = new List<SendToRawResultEventArgs>();
        /// <summary>
        /// Language taken from the initial panel request and kept as text. OnStartJob uses it to
        /// look up the localized job start message.
        /// </summary>
        private string currentLanguage;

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

        public string AppID {
            get
            {
                return m_AppID;
            }
        }

        public string AppName {
            get
            {
                return m_AppName;
            }
        }

        public string AppNode
        {
            get
            {
                return m_AppNode;
            }
        }

        /// <summary>
        /// Port read from the options store when the object is created; the constructor copies it
        /// to the server.
        /// </summary>
        public int ListenPort {
            get {
                return m_PortNo;
            }
        }

        public bool UseSSL {
            get {
                return m_Ssl;
            }
        }

        private bool m_Ssl = false;

        /// <summary>
        /// Field initializers run before the constructor body, so this value is ready when the
        /// constructor assigns m_PrintServer.Port. A non-numeric option value makes Convert.ToInt32
        /// throw FormatException during construction.
        /// </summary>
        private int m_PortNo = Convert.ToInt32(OptionBLL.GetDradeVioPort(Constant.DradeVioPullPrintPort));
        private string m_AppID = KMCommonHelper.PrintServiceID;
        private string m_AppName = KMCommonHelper.PrintServiceName;
        private string m_AppNode = "ISD03G";

        private string path = "";

        /// <summary>
        /// Looks up the printer registered under the IP only to get a name for log lines, using an
        /// empty name when none is found. It then subscribes every handler and sets SSL off and the
        /// port. Listening itself starts separately, in StartService.
        /// </summary>
        public PrintService(string mfpIP)
        {
            this.m_MFPIpAddress = mfpIP;
            PrintersEntity printers = PrintersBLL.GetPrinterByPrinterIP(m_MFPIpAddress);
            m_PrinterName = printers != null ? printers.PrinterName : "";
            m_PrintServer = new PullPrintServer("_@_ANY_DEVICE_@_");
            m_PrintServer.SessionBegin += new SessionBeginEventHandler(OnConnect);
            m_PrintServer.InitialPanelScreenRequest += new InitialPanelScreenRequestEventHandler(OnGetScreenInit);
            m_PrintServer.PanelScreenRequest += new PanelScreenRequestEventHandler(OnGetScreen);
            m_PrintServer.ApplicationAuthenticate += new ApplicationAuthenticateEventHandler(OnApplicationAuthenticate);    
            m_PrintServer.AuthenticationScreenItemsRequest += new AuthenticationScreenItemsRequestEventHandler(OnGetDataAuthenticate);
            m_PrintServer.DirectoryScreenItemsRequest += new DirectoryScreenItemsRequestEventHandler(OnGetDataDirectory);
            m_PrintServer.PrintObjectScreenItemsRequest += new PrintObjectScreenItemsRequestEventHandler(OnGetDataPrintObject);
            m_PrintServer.CustomSettingScreenItemsRequest += new CustomSettingScreenItemsRequestEventHandler(OnGetDataCustomSetting);
            m_PrintServer.MessageScreenItemsRequest += new MessageScreenItemsRequestEventHandler(OnGetDataMessage);
            m_PrintServer.ServerStatusScreenItemsRequest += new ServerStatusScreenItemsRequestEventHandler(OnGetDataDynamicLink);
            m_PrintServer.ApplicationAuthenticateWithScreen += new ApplicationAuthenticateWithScreenEventHandler(OnAuthenticate);
            m_PrintServer.PrintSettingRequest += new PrintSettingRequestEventHandler(OnGetApplicationConfiguration);
            m_PrintServer.PrintLimitNotify += new PrintLimitNotifyEventHandler(OnSetPrintLimitation);
            m_PrintServer.SelectionListItemsRequest += new SelectionListItemsRequestEventHandler(OnGetControlDataSelection);
            m_PrintServer.JobStart += new JobStartEventHandler(OnStartJob);
            m_PrintServer.PrintObjectDelete += new PrintObjectDeleteEventHandler(OnDeleteObject);
            m_PrintServer.JobStatusNotify += new JobStatusNotifyEventHandler(OnJobStatus);
            m_PrintServer.SessionEnd += new SessionEndEventHandler(OnDisconnect);
            m_PrintServer.BitmapScreenItemsRequest += new BitmapScreenItemsRequestEventHandler(OnBitmapScreenDisplay);

            m_PrintServer.Ssl = false;
            m_PrintServer.Port = m_PortNo;
        }

		#region 註冊到事件 OnConnect(Driver,SessionBegin)
		/// <summary>
		/// Accepts every session and records its IP address. Later queue lookups, releases and log
		/// lines use that address instead of the constructor's.
		/// </summary>
		private void OnConnect(object sender, SessionBeginEventArgs e)
		{
			e.Response.Result = true;
            m_MFPIpAddress = e.IPAddress;
		}
		#endregion

		#region 註冊到事件 OnGetScreenInit(Driver,InitialPanelScreenRequest)
		/// <summary>
		/// Opens the panel on the sales print object screen with select-all and delete enabled and
		/// no info button. The request language is also stored for the job start message.
		/// </summary>
		private void OnGetScreenInit(object sender, InitialPanelScreenRequestEventArgs e)
		{
            PrintObjectScreen screen = new PrintObjectScreen("PRINTOBJECTSALES", "");
            screen.EnableSelectAllButton = true;
            screen.EnableDeleteButton = true;
            screen.EnablePrintObjectInfoButton = false;
            screen.Language = e.Request.Language;
            currentLanguage = e.Request.Language.ToString();
            e.Response.PanelScreen = screen;
			e.Response.Result = true;
		}
		#endregion

		#region 註冊到事件 OnGetScreen(Driver,PanelScreenRequest)
		/// <summary>
		/// Chooses the next screen by matching the source screen ID first and then the control ID.
		/// The screen IDs set here come back in later item requests. For example, pressing a
		/// PrintObject button on PRINTOBJECTISD opens a MessageScreen whose ID is that object's ID,
		/// which OnGetDataMessage then tests with StartsWith. Combinations not listed here leave
		/// the response untouched.
		/// </summary>
		private void OnGetScreen(object sender, PanelScreenRequestEventArgs e)
		{
			switch(e.Request.EventSource.ScreenID)
			{
				case "ROOTDIRECTORY":
					switch(e.Request.EventSource.ControlID)
					{
						case "DIRSALES":
							e.Response.Result = true;
							DirectoryScreen childDirectoryScreen = new DirectoryScreen("CHILDDIRECTORY", "");
							childDirectoryScreen.ButtonSize = ButtonSize.Large;
							e.Response.PanelScreen = childDirectoryScreen;
							break;
						case "DIRISD":
							e.Response.Result = true;
							PrintObjectScreen isdScreen = new PrintObjectScreen("PRINTOBJECTISD", "");
							isdScreen.CustomButton.Enable = true;
							isdScreen.CustomButton.ID = "CUSTOM";
							isdScreen.CustomButton.Name = "Custom";
							isdScreen.EnableSelectAllButton = true;
							isdScreen.EnableDeleteButton = true;
							isdScreen.EnablePrintObjectInfoButton = true;
							e.Response.PanelScreen = isdScreen;
							break;
						case "LINK":
							e.Response.Result = true;
							MessageScreen linkScreen = new MessageScreen("MESSAGE", "Message");
							e.Response.PanelScreen = linkScreen;
							break;
                        // The status screen is refreshed at PollingInterval 10 through
                        // OnGetDataDynamicLink, which sets PollingEnd once no send-to-raw results
                        // remain.
                        case "STATUS":
							e.Response.Result = true;
							ServerStatusScreen rootStatusScreen = new ServerStatusScreen("DYNAMICLINK", "Message");
							rootStatusScreen.PollingInterval = 10;
							e.Response.PanelScreen = rootStatusScreen;
							break;
					}
					break;
				case "CHILDDIRECTORY":
					switch(e.Request.EventSource.ControlID)
					{
						// All four region directories lead to the same sales print object screen,
						// which carries a custom button.
						case "DIRBEU":
                        case "DIRBUS":
						case "DIRBSA":
                        case "DIRBAU":
							e.Response.Result = true;
							PrintObjectScreen salesScreen = new PrintObjectScreen("PRINTOBJECTSALES", "");
							salesScreen.CustomButton.Enable = true;
							salesScreen.CustomButton.ID = "CUSTOM";
							salesScreen.CustomButton.Name = "Custom Settomg";
							salesScreen.EnableSelectAllButton = true;
							salesScreen.EnableDeleteButton = true;
							e.Response.PanelScreen = salesScreen;
							break;
					}
					break;
                // Events from the sales print object screen get no response from this handler.
                case "PRINTOBJECTSALES":
                    break;
                case "PRINTOBJECTISD":
                    // BindPrintObject only generates IDs that start with PrintObject, so an object
                    // ID never equals STATUS or CUSTOM and these branches do not overlap.
                    if (e.Request.EventSource.ControlID.Equals("STATUS"))
                    {
                        e.Response.Result = true;
                        ServerStatusScreen statusScreen = new ServerStatusScreen("DYNAMICLINK", "Message wiz Link");
                        statusScreen.PollingInterval = 10;
                        e.Response.PanelScreen = statusScreen;
                    }
                    else if (e.Request.EventSource.ControlID.StartsWith("PrintObject"))
                    {
                        e.Response.Result = true;
                        MessageScreen messageScreen = new MessageScreen(e.Request.EventSource.ControlID, "Message");
                        e.Response.PanelScreen = messageScreen;
                    }
                    else if (e.Request.EventSource.ControlID.Equals("CUSTOM"))
                    {
                        CustomSettingScreen customScreen = new CustomSettingScreen("CUSTOM", "Custom Setting");
                        customScreen.LinkButton.Enable = false;
                        e.Response.Result = true;
                        e.Response.PanelScreen = customScreen;
                    }
					break;
			}
		}
		#endregion

		#region 註冊到事件 OnApplicationAuthenticate(Driver,ApplicationAuthenticate)
		/// <summary>
		/// Sets Result to true for the given name and stores it in m_UserName. It then loads the
		/// queue right away, because GetPrintQueueList returns nothing while m_UserName is empty.
		/// </summary>
		private void OnApplicationAuthenticate(object sender, ApplicationAuthenticateEventArgs e)
		{
            m_UserName = e.Request.UserName;
			e.Response.Result = true;
            e.Response.UserName = m_UserName;
            BindPrintObject();
		}
		#endregion

		#region 註冊到事件 OnGetDataAuthenticate(Driver,AuthenticationScreenItemsRequest)
		private void OnGetDataAuthenticate(object sender, AuthenticationScreenItemsRequestEventArgs e)
		{
			e.Response.Result = true;
		}
		#endregion

		#region 註冊到事件 OnGetDataDirectory(Driver,DirectoryScreenItemsRequest)
		private void OnGetDataDirectory(object sender, DirectoryScreenItemsRequestEventArgs e)
		{
			e.Response.Result = true;
		}
		#endregion

		#region 註冊到事件 OnGetDataPrintObject(Driver,PrintObjectScreenItemsRequest)
		/// <summary>
		/// Rebuilds the list from the queue source on every request and returns all objects in a
		/// single page. TotalLength equals the count and Ended is true, so three queued jobs come
		/// back as PrintObject000 to PrintObject002 in one response.
		/// </summary>
		private void OnGetDataPrintObject(object sender, PrintObjectScreenItemsRequestEventArgs e)
		{
			e.Response.Result = true;
			BindPrintObject();
			foreach(PrintObject obj in m_PrintObjects.Values)
			{
				e.Response.PrintObjects.Add(obj);
			}
			e.Response.TotalLength = e.Response.PrintObjects.Count;
			e.Response.Ended = true;
		}
        #endregion

        #region Status
        /// <summary>
        /// Builds the status text from the current time in a fixed en-AU format. If any send-to-raw
        /// results are pending, it lists each file name and keeps polling. Otherwise it appends
        /// End. and sets PollingEnd so the panel stops asking.
        /// </summary>
        private void OnGetDataDynamicLink(object sender, ServerStatusScreenItemsRequestEventArgs e)
        {
            DateTime now  = System.DateTime.Now;
            e.Response.Result = true;
            e.Response.Text = now.ToString("yyyy-MM-dd (dddd) HH:mm:ss", new CultureInfo("en-AU"));
            if (m_SendToRaw.Count > 0)
            {
                e.Response.PollingEnd = false;
                e.Response.Text += "\n";
                foreach (var send in m_SendToRaw)
                {
                    e.Response.Text += string.Format("   {0}\n", send.SendToRawRequest.FileName);
                }
                e.Response.Text += "\n\n\nCountinue...";
            }
            else 
            {
                e.Response.PollingEnd = true;
                e.Response.Text += "\n\n\nEnd.";
            }
        }
		#endregion

        #region 註冊到事件 OnGetDataMessage(Driver,MessageScreenItemsRequest)
        /// <summary>
        /// Screens opened from a print object get the StringBuilder's text as their message. Every
        /// other message screen gets the fixed directory text.
        /// </summary>
        private void OnGetDataMessage(object sender, MessageScreenItemsRequestEventArgs e)
		{
			e.Response.Result = true;
            if (e.Request.ScreenID.StartsWith("PrintObject") == true)
			{
				StringBuilder sb = new StringBuilder();

                foreach (var obj in m_PrintObjects.Values)
				{
					if(e.Request.ScreenID.Equals(obj.ID))
					{
						break;
					}
				}

				e.Response.Text = sb.ToString();
			}
			else
			{
				e.Response.Text = "Message for the directory screen";
			}
		}
		#endregion

		#region 註冊到事件 OnGetDataCustomSetting(Driver,CustomSettingScreenItemsRequest)
		/// <summary>
		/// Supplies a single string input, CTRL1, for the custom setting screen. It has no preset
		/// text, accepts any keyboard, allows 0 to 64 characters, and uses the EditWithMemory edit
		/// type.
		/// </summary>
		private void OnGetDataCustomSetting(object sender, CustomSettingScreenItemsRequestEventArgs e)
		{
            e.Response.Result = true;

            StringControl ctrl1 = new StringControl("CTRL1", "String", "");
            ctrl1.MeaningType = DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input.MeaningType.Neutral;
            ctrl1.UsageType = DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input.UsageType.AcceptAndCustom;
            ctrl1.EditType = DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input.EditType.EditWithMemory;
            ctrl1.Text = null;
            ctrl1.KeyBoardType = DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input.KeyBoardType.Any;
            ctrl1.AsteriskDisplayType = AsteriskDisplayType.Display;
            ctrl1.MinLength = 0;
            ctrl1.MaxLength = 64;

            e.Response.InputControls.Add(ctrl1);
		}
		#endregion

		#region 註冊到事件 OnAuthenticate(Driver,ApplicationAuthenticateWithScreen)
		private void OnAuthenticate(object sender, ApplicationAuthenticateWithScreenEventArgs e)
		{
		}
		#endregion

		#region 註冊到事件 OnGetApplicationConfiguration(Driver,PrintSettingRequest)
        /// <summary>
        /// Answers every print setting request with a PrintSetting whose Enabled is false.
        /// </summary>
        private void OnGetApplicationConfiguration(object sender, PrintSettingRequestEventArgs e)
		{
            PrintSetting printSetting = new PrintSetting();
            printSetting.Enabled = false;
            e.Response.PrintSetting = printSetting;
            e.Response.Result = true;
		}
		#endregion

        #region 註冊到事件 OnGetControlDataSelection(PullApplication,SelectionListItemsRequest)
		/// <summary>
		/// Fills the selection list from m_PrintUsers in one page, with TotalLength equal to the
		/// number of users and Ended set to true.
		/// </summary>
		private void OnGetControlDataSelection(object sender, SelectionListItemsRequestEventArgs e)
		{
            e.Response.Result = true;

            foreach (var user in m_PrintUsers.Values)
            {
                e.Response.Selections.Add(new Selection(user.UserID, user.UserName));
            }
            e.Response.TotalLength = e.Response.Selections.Count;
			e.Response.Ended = true;
		}
		#endregion

		#region 註冊到事件 OnSetPrintLimitation(Driver,PrintLimitNotify)
		private void OnSetPrintLimitation(object sender, PrintLimitNotifyEventArgs e)
		{
			e.Response.Result = true;
		}
		#endregion

		#region 註冊到事件 OnStartJob(Driver,JobStart)
		/// <summary>
		/// Moves the chosen objects into a local list, rebinds, and hands the local list to a new
		/// thread so the release calls do not delay the response. With select-all, every object is
		/// taken. Otherwise, each selected ID is matched against the current objects and unmatched
		/// IDs are skipped. Object IDs are positions from the last BindPrintObject, so they map to
		/// the intended queue IDs only while printQueues keeps the same order.
		/// </summary>
		private void OnStartJob(object sender, JobStartEventArgs e)
		{
			e.Response.JobStartMessage = KMCommonHelper.GetResourceStr(currentLanguage, "PrintService_JobStartMessage");
			e.Response.Result = true;
            List<PrintObject> printObjects = new List<PrintObject>();
            if (e.Request.IsSelectAll == true)
			{
				foreach(var obj in m_PrintObjects.Values)
				{
                    printObjects.Add(obj);
				}
                m_PrintObjects.Clear();
			}
			else
			{
				foreach(var id in e.Request.SelectedPrintObjects)
				{
                    foreach (var obj in m_PrintObjects.Values)
                    {
                        if (id.ID.Equals(obj.ID))
                        {
                            printObjects.Add(obj);
                            // The loop breaks right after the removal, so enumeration never
                            // continues over the changed list.
                            m_PrintObjects.Remove(obj.ID);
                            break;
                        }
                    }
				}
			}
            // Rebinding replaces m_PrintObjects. The removals above therefore only decide what
            // goes into the local list, and the refreshed set comes from the queue source.
            BindPrintObject();

            // A foreground thread receives the list as its start parameter, and SendToRaw casts it
            // back.
            Thread sendToRaw = new Thread(new ParameterizedThreadStart(SendToRaw));
            sendToRaw.Start(printObjects);
		}
		#endregion

		#region 註冊到事件 OnDeleteObject(Driver,PrintObjectDelete)
		/// <summary>
		/// Collects the queue IDs to deny. A selected object supplies its FilePath, which
		/// BindPrintObject fills with the queue ID, and select-all takes every entry of
		/// printQueues. Errors are logged, and the finally block always rebinds and reports
		/// success.
		/// </summary>
		private void OnDeleteObject(object sender, PrintObjectDeleteEventArgs e)
		{
            List<string> selectQueueIds = new List<string>();
            try
            {
                if (e.Request.SelectAll == false)
                {
                    foreach (var id in e.Request.SelectedPrintObjects)
                    {
                        foreach (var obj in m_PrintObjects.Values)
                        {
                            if (id.ID.Equals(obj.ID))
                            {
                                selectQueueIds.Add(obj.FilePath);
                                m_PrintObjects.Remove(obj.ID);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    m_PrintObjects.Clear();
                    foreach (PrintQueueEntity printQueueEntity in printQueues)
                    {
                        selectQueueIds.Add(printQueueEntity.QUEUE_ID);
                    }
                }
                DeletePrintQueue(selectQueueIds);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("PrintService OnDeleteObject error.", ex);
            }
            finally
            {
                BindPrintObject();
                e.Response.Result = true;
            }
		}
		#endregion

		#region 註冊到事件 OnJobStatus(Driver,JobStatusNotify)
		/// <summary>
		/// Only a finished or cancelled report removes a send-to-raw result, and then only the
		/// first one with the same driver job ID. Other statuses leave the list unchanged.
		/// </summary>
		private void OnJobStatus(object sender, JobStatusNotifyEventArgs e)
		{
            if (e.Report.Status == JobStatusType.Finished || e.Report.Status == JobStatusType.Cancelled)
            {
                foreach (var send in m_SendToRaw)
                {
                    if (send.DriverJobID == e.Report.DriverJobID)
                    {
                        m_SendToRaw.Remove(send);
                        break;
                    }
                }
            }
		}
		#endregion

		#region 註冊到事件 OnDisconnect(Driver,SessionEnd)
		private void OnDisconnect(object sender, SessionEndEventArgs e)
		{
		}
		#endregion

		#region Start()
		/// <summary>
		/// A start failure is logged with printer name, IP and port and is not propagated, so
		/// callers cannot tell from this call whether the server started.
		/// </summary>
		public void StartService()
		{
			try
			{
				m_PrintServer.StartService();
				LogHelper.WriteLog(string.Format("PullPrintService is started on {0}({1}), port {2}", m_PrinterName, m_MFPIpAddress, m_PortNo));
			}
			catch (Exception ex)
			{
				LogHelper.WriteLog(string.Format("PullPrintService unable to start on {0}({1}), port {2}", m_PrinterName, m_MFPIpAddress, m_PortNo), ex);
			}
		}
		#endregion

		#region Stop()
		/// <summary>
		/// A stop failure is logged with printer name and IP and is not propagated.
		/// </summary>
		public void StopService()
		{
			try
			{
				m_PrintServer.StopService();
				LogHelper.WriteLog(string.Format("PullPrintService Stopped on {0}({1})", m_PrinterName, m_MFPIpAddress));
			}
			catch (Exception ex)
			{
				LogHelper.WriteLog(string.Format("PullPrintService stop failed on {0}({1})", m_PrinterName, m_MFPIpAddress), ex);
			}
		}
        #endregion

        #region SendToRaw
        /// <summary>
        /// Runs on the thread started by OnStartJob and releases each object's queue ID in order.
        /// The try wraps the whole loop, so the first failure is logged and the remaining releases
        /// are skipped.
        /// </summary>
        private void SendToRaw(object param)
        {
            List<PrintObject> printObjects = (List<PrintObject>)param;
            try
            {
                foreach (PrintObject printObject in printObjects)
                {
                    ReleasePrintQueue(printObject.FilePath);
                    LogHelper.WriteLog(string.Format("Release FollowMeQueue {0}", printObject.FilePath));
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Release FollowMeQueue error.", ex);
            }
        }
        #endregion

        #region 閮憪AI㗇]SendToRawResultEventHandler(PullApplication,SendToRawResult)
        /// <summary>
        /// Appends each send-to-raw result so the status screen and OnJobStatus can track it by
        /// driver job ID.
        /// </summary>
        private void SendToRawResultEventHandler(object sender, SendToRawResultEventArgs e)
		{
            m_SendToRaw.Add(e);
		}
		#endregion

        #region OnBitmapScreenDisplay(銝芷蔗嚗?
		/// <summary>
		/// Finds the object whose ID matches the screen and builds text from its file name, its
		/// size with thousands separators, and its creation time. It also keeps the file's path in
		/// the path field. If BitmapConverter accepts that path, the converted image is written to
		/// the path plus .tmp and returned as a read stream.
		/// </summary>
		private void OnBitmapScreenDisplay(object sender, BitmapScreenItemsRequestEventArgs e)
		{
			e.Response.Result = true;
			StringBuilder sb = new StringBuilder();

            foreach (var obj in m_PrintObjects.Values)
			{
				if(e.Request.ScreenID.Equals(obj.ID))
				{
					FileInfo fi = new FileInfo(obj.FilePath);
                    path = obj.FilePath;
					// Each part ends with literal backslash characters: two after the name, and
					// one after the size and after the time.
					sb.Append(string.Format("{0}\\\\", fi.Name));
					sb.Append(string.Format("SIZE : {0:#,0} bytes\\", fi.Length));
					sb.Append(string.Format("CREATE : {0}\\", fi.CreationTime.ToString("yyyy-MM-dd HH:mm:ss")));
					break;
				}
			}

			e.Response.Text = sb.ToString();

            BitmapConverter converter = new BitmapConverter();

            if (converter.CanConvert(path) == true)
            {
                string fileName = path + ".tmp";
                MemoryStream pngMemoryStream = (MemoryStream)converter.Convert(path);

                // The buffer is sized to the whole stream length, and Read fills it before the
                // bytes are saved next to the source file.
                byte[] pngData = new byte[pngMemoryStream.Length];

                pngMemoryStream.Read(pngData, 0, (int)pngMemoryStream.Length);
                File.WriteAllBytes(fileName, pngData);
                // The open stream is handed to the response and is not closed in this method.
                FileStream fl = File.OpenRead(fileName);

                e.Response.FileStream = fl;
            }
		}
		#endregion

		#region BindPrintObject()
		/// <summary>
		/// Refreshes printQueues and builds a new list in queue order. Each ID is the index padded
		/// to three digits, so index 7 gives PrintObject007. Past 999 the IDs grow to four digits,
		/// and PrintObject1000 sorts before PrintObject101 in the SortedList. Each name is the
		/// title plus the submit time, and FilePath carries the queue ID.
		/// </summary>
		private void BindPrintObject()
		{
            GetPrintQueueList();
            m_PrintObjects = new SortedList<string, PrintObject>();
            for (int i = 0; i < printQueues.Count; i++)
            {
                PrintObject obj = new PrintObject();
                obj.ID = string.Format("PrintObject{0:D3}", i);
                obj.Name = printQueues[i].DOCUMENT_TITLE + " (" + printQueues[i].SUBMIT_TIME.ToString("yyyy-MM-dd HH:mm:ss") + ")";
                obj.FilePath = printQueues[i].QUEUE_ID;

                // The info button shares the object ID, so info and bitmap requests identify the
                // same object.
                obj.InfoButton.ID = obj.ID;
                m_PrintObjects.Add(obj.ID, obj);
            }
		}
		#endregion

        #region GetPrintQueueList
        /// <summary>
        /// Clears the shared list first, so it stays empty when there is no user name. Otherwise
        /// the list is replaced by the user's follow-me queue for the current device IP, fetched
        /// with the "F" argument. Exceptions go back to the caller.
        /// </summary>
        private void GetPrintQueueList()
        {
            try
            {
                printQueues.Clear();
                if (!string.IsNullOrEmpty(m_UserName))
                {
                    printQueues = PrintQueueBLL.GetFollowMeQueueWithGroup(m_UserName, this.m_MFPIpAddress, "F");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region ReleasePrintQueue
        /// <summary>
        /// Releases a non-empty queue ID for the current device IP. When the release call runs, the
        /// proxy is closed in finally whether or not it throws, and errors are rethrown to
        /// SendToRaw.
        /// </summary>
        private void ReleasePrintQueue(string selectedQueueID)
        {
            IPlugInService _PlugInService = SvcHepler.GetSvcProxy<IPlugInService>();

            if (string.IsNullOrEmpty(selectedQueueID))
            {
                return;
            }

            try
            {
                
                _PlugInService.ReleaseFollowMeJob(selectedQueueID, m_MFPIpAddress);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SvcHepler.Close<IPlugInService>(_PlugInService);
            }
        }
        #endregion

        #region DeletePrintQueue
        /// <summary>
        /// Denies all given queue IDs in one call with the reason text Manual Delete, even when the
        /// list is empty. The proxy is closed in finally, and errors are rethrown to
        /// OnDeleteObject, which logs them.
        /// </summary>
        private void DeletePrintQueue(List<string> selectedQueueIds)
        {
            IPlugInService _PlugInService = SvcHepler.GetSvcProxy<IPlugInService>();

            try
            {
                /*
                 * Request by PM
                 * ManualDelete 統一為 Manual Delete
                 */
                _PlugInService.DenyPrintQueues(selectedQueueIds, "Manual Delete");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SvcHepler.Close<IPlugInService>(_PlugInService);
            }
        }
        #endregion
    }
}
