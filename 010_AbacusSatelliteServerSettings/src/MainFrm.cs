/*
 * A tray-resident settings window for a satellite server. Loading the form hides it, creates the
 * tray icon, fills the read-only fields from AppSettings, registers with the satellite service
 * synchronously and then requests user and device counts asynchronously. The buttons register
 * again (asynchronously, with a spinner), refresh counts synchronously through
 * AbacusSatelliteWSHandler, submit a cache update request, open a verification window, or pull the
 * cache zip straight from the main server into a temp file. Close only hides the form; the tray
 * menu's Show reveals it and Exit ends the application.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using AbacusSatelliteServerSettings.Properties;
using System.IO;
using AbacusMFPCommonLib;
using LogManagement = MirrorPlus.FrameWork.LogManagement;

namespace AbacusSatelliteServerSettings
{
    /// <summary>
    /// Main class
    /// </summary>
    public partial class MainFrm : Form
    {
        /// <summary>
        /// constructor
        /// </summary>
        public MainFrm()
        {
            // The designer declares trayIcon and trayMenu but never creates them, so they stay
            // null until CreateTrayMenu runs from the Load event.
            InitializeComponent();
        }
        /// <summary>
        /// create try menus
        /// </summary>
        private void CreateTrayMenu()
        {
            // Create a tray menu with an exit and a show item.
            trayMenu = new ContextMenu();
            // Items appear in the order added: Exit, a separator line (a "-" caption makes one),
            // then Show.
            trayMenu.MenuItems.Add("Exit", OnExit);
            trayMenu.MenuItems.Add("-");
            trayMenu.MenuItems.Add("Show", OnShow);
            // Create a tray icon.
            trayIcon = new NotifyIcon();
            trayIcon.Text = "Abacus Satellite Server Settings";
            // The tray image is taken from the stock application icon at a requested 40x40 size
            // rather than from the form's own icon.
            trayIcon.Icon = new System.Drawing.Icon(System.Drawing.SystemIcons.Application, 40, 40);
            // Add menu to the context menu so the user can select it from the tray
            trayIcon.ContextMenu = trayMenu;
            // The tray icon must be visible to appear at all, while the form itself is hidden.
            // Both spinners start hidden; registerStatus is shown again only while a registration
            // request is outstanding.
            trayIcon.Visible = true;
            this.Visible = false;
            registerStatus.Visible = false;
            ctrlProgressBar.Visible = false;
        }
        /// <summary>
        /// overidden onload
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // form has to be visible at startup to display icon in the tray
            base.OnLoad(e);
            // base.OnLoad raises Load, which runs MainFrm_Load and so CreateTrayMenu before this
            // point. The tray icon therefore already exists when InitControls starts its service
            // calls.
            this.Visible = false;
            ShowInTaskbar = true;
            this.Visible = false;
            // InitControls runs on the UI thread, so the synchronous registration call inside it
            // delays the end of loading.
            InitControls();

        }
        /// <summary>
        /// initilize controls
        /// </summary>
        private void InitControls()
        {
            // Ports are stored as numbers in the settings and converted to text here; all three
            // satellite fields are read-only.
            txtName.Text = AppSettings.GetHostName();
            txtIPAddress.Text = AppSettings.GetHostIPAddress();
            txtPort.Text = AppSettings.GetSatelliteServerPort().ToString();
            lblServerAddress.Text = AppSettings.GetAbacusServerAddress();
            txtServerPort.Text = AppSettings.GetAbacusServerPort().ToString();
            // Registration runs first and blocks until the service answers or throws. The counts
            // request then returns at once, and the labels are filled later by
            // oServer_CheckStatusCompleted.
            RegisterClientAtstartup();
            ReadCountsAtStartup();
        }
        /// <summary>
        /// register client
        /// </summary>
        private void RegisterClientAtstartup()
        {
            try
            {
                AbacusSatelliteServerWS.AbacusSatelliteServer server = new AbacusSatelliteServerWS.AbacusSatelliteServer();
                // call the register service 
                AbacusSatelliteServerWS.SatelliteWSResponse response = server.Register();
                // The outcome is logged under the Error category whether or not status is true,
                // and the user is shown nothing.
                LogManagement.LogManager.Trace("RegisterClientAtstartup", LogManagement.TraceCategoryType.Error, "Status =" + response.status.ToString(), "Error=" + response.errormessage, "Info =" + response.info);
            }
            catch (Exception x)
            {
                // A failed registration at startup is only logged, so loading continues to the
                // counts request.
                LogManagement.LogManager.Trace("RegisterClientAtstartup", x);
            }
        }
        /// <summary>
        /// read counts for startup
        /// </summary>
        private void ReadCountsAtStartup()
        {
            try
            {
                AbacusSatelliteServerWS.AbacusSatelliteServer oServer = new AbacusSatelliteServerWS.AbacusSatelliteServer();
                // The handler is attached before the call is started so the completion cannot be
                // missed. The proxy is held only in this local variable.
                oServer.CheckStatusCompleted += new AbacusSatelliteServerWS.CheckStatusCompletedEventHandler(oServer_CheckStatusCompleted);
                oServer.CheckStatusAsync(string.Empty);
            }
            catch (Exception xx)
            {
                LogManagement.LogManager.Trace("ReadCountsAtStartup", xx);
            }
        }
        /// <summary>
        /// callback from the web service
        /// </summary>
        private void oServer_CheckStatusCompleted(object sender, AbacusSatelliteServerWS.CheckStatusCompletedEventArgs e)
        {
            try
            {
                // With generated async event args, reading Result rethrows the call's error when
                // the request failed. That error lands in the catch below and appears as a message
                // box.
                AbacusSatelliteServerWS.SatelliteWSResponse response = e.Result;
                // A null response is ignored silently, leaving the labels at their designer
                // placeholders.
                if (response != null)
                {
                    if (response.status)
                    {
                        AbacusSatelliteWSHandler oHanlder = new AbacusSatelliteWSHandler();
                        int nDevices = 0;
                        int nUsers = 0;
                        // Both counts start at 0 and are written to the labels exactly as the
                        // handler leaves them.
                        oHanlder.ParseAndGetCounts(response.info, ref nDevices, ref nUsers);
                        if (this.txtDevices != null)
                        {
                            this.txtDevices.Text = nDevices.ToString();
                        }
                        if (this.txtUsers != null)
                        {
                            this.txtUsers.Text = nUsers.ToString();
                        }
                    }
                    else
                    {
                        LogManagement.LogManager.Trace("oServer_CheckStatusCompleted",
                        LogManagement.TraceCategoryType.Error, "Failed to read counts at startup");
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// The designer wires this to Load, so it runs inside base.OnLoad.
        /// </summary>
        private void MainFrm_Load(object sender, EventArgs e)
        {
            
            CreateTrayMenu();
        }
        /// <summary>
        /// Event Handler for Exit Menu Item
        /// </summary>
        private void OnExit(object sender, EventArgs ea)
        {
            // Exiting closes the forms, which leads to Dispose and removes the tray icon.
            Application.Exit();
        }
        /// <summary>
        /// handler for show menu item.
        /// </summary>
        private void OnShow(object sender, EventArgs ea)
        {
            // Only visibility is changed; the window is not activated or brought to the front.
            this.Visible = true;
        }
         /// <summary>
        /// override on Dispose and clean up the tray icon
        /// </summary>
        /// <param name="isDisposing"></param>
        protected override void Dispose(bool isDisposing)
        {
            // Disposing the NotifyIcon removes it from the notification area instead of leaving a
            // stale icon behind.
            if (isDisposing)
            {
                // Release the icon resource.
                trayIcon.Dispose();
            }
            base.Dispose(isDisposing);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The form is hidden rather than closed, so the application keeps running in the tray
            // and only the Exit menu item ends it.
            this.Visible = false;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // The status call is synchronous, so the UI is blocked and the wait cursor shows
                // for its duration. The handler returns success as a bool and the error text
                // through strstatus.
                this.Cursor = Cursors.WaitCursor;
                AbacusSatelliteWSHandler oHanlder = new AbacusSatelliteWSHandler();
                int nDevices = 0;
                int nUsers = 0;
                string strstatus = string.Empty;
                bool bResult = oHanlder.Handle_CheckStatus(ref nDevices, ref nUsers, out strstatus);
                if (bResult == true)
                {
                    this.txtDevices.Text = nDevices.ToString();
                    this.txtUsers.Text = nUsers.ToString();
                }
                else
                {
                    // The cursor is reset before the message box so the dialog is not shown with a
                    // wait cursor.
                    this.Cursor = Cursors.Default;
                    System.Windows.Forms.MessageBox.Show("Failed to connect Abacus SatelliteServer Error =" + strstatus);
                }
                this.Cursor = Cursors.Default;   
            }
            catch (Exception ex)
            {
            }
            // Any exception is swallowed silently, so this reset is what restores the cursor on
            // every path.
            this.Cursor = Cursors.Default;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The bool from ProcessDownload is not used; it has already shown its own message
            // either way.
            ProcessDownload();
        }
        private void oService_PublishDataToSatelliteServerCompleted(object sender, AbacusSatelliteServerSettings.AbacusSyncServices.PublishDataToSatelliteServerCompletedEventArgs e)
        {
            try
            {
                // The message stays "Unknown error" when the result is null, so the user still
                // gets a message in that case.
                string strError = "Unknown error";
                AbacusSatelliteServerSettings.AbacusSyncServices.SyncResult result = e.Result;
                {
                    if (result != null)
                    {
                        if (result.Success)
                        {
                            strError = "Successfully downloaded Satellite Cache";
                        }
                        else
                        {
                            strError = "Failed to download cache error=" + result.ErrorMessage;
                        }
                    }
                    MessageBox.Show(strError);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The finally block re-enables the button and hides the spinner even when reading
                // e.Result throws.
                this.btnDownload.Enabled = true;
                this.ctrlProgressBar.Visible = false;
            }
        }
        private bool ProcessDownload()
        {
            try
            {
                AbacusSatelliteServerWS.AbacusSatelliteServer oServer = new AbacusSatelliteServerWS.AbacusSatelliteServer();
                // UpdateCache is synchronous, and its status is only reported. The method returns
                // true whenever the call does not throw, so a status of false still shows
                // "status=False" and returns true.
                bool status = oServer.UpdateCache();
                MessageBox.Show("Download Cache request submitted to satellite server status=" + status.ToString());
                return true;
            }
            catch (Exception x)
            {
                LogManagement.LogManager.Trace("ProcessDownload", x);
                MessageBox.Show("Failed to submit Download Cache request Error =" + x.Message);
            }
            // Any exception is logged and shown to the user, and false is returned.
            return false;
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabling the button and showing the spinner before the async call allows one
                // registration at a time. The finally block in oserver_RegisterCompleted restores
                // both.
                this.btnRegister.Enabled = false;
                this.registerStatus.Visible = true;
                AbacusSatelliteServerWS.AbacusSatelliteServer oserver = new AbacusSatelliteServerWS.AbacusSatelliteServer();
                oserver.RegisterCompleted += new AbacusSatelliteServerWS.RegisterCompletedEventHandler(oserver_RegisterCompleted);
                // The proxy is attached to the handler and started; the completion event returns
                // the result to this form.
                oserver.RegisterAsync();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
        }

        void oserver_RegisterCompleted(object sender, AbacusSatelliteServerWS.RegisterCompletedEventArgs e)
        {
            try
            {
                // Reading Result throws if the request failed; the catch below logs the error and
                // shows it.
                AbacusSatelliteServerWS.SatelliteWSResponse result = e.Result;
                // A null result shows no message, but the finally block still resets the controls.
                if (result != null)
                {
                    string strMessage = string.Empty;
                    if (result.status == true)
                    {
                        strMessage = "Registration Success";
                    }
                    else
                    {
                        strMessage = "Failed to Register Error =" + result.errormessage;
                    }
                    MessageBox.Show(strMessage);
                }
            }
            catch (Exception ex)
            {
                LogManagement.LogManager.Trace("oserver_RegisterCompleted", ex);
                MessageBox.Show("Failed to Register Error =" + ex.Message);
            }
            finally
            {
                this.btnRegister.Enabled = true;
                this.registerStatus.Visible = false;
            }
        }

        private void btnVerify_Click(object sender, EventArgs e)
        {
            try
            {
                // Each click opens a separate non-modal verification window, and any exception
                // while opening it is swallowed.
                VerifySatelliteData ofrm = new VerifySatelliteData();
                ofrm.Show();
            }
            catch (Exception ex)
            {
            }
        }

        private void buttonVerifyDownload_Click(object sender, EventArgs e)
        {
            try
            {
                
                //Abacus Server WS location
                AbacusSatelliteServerSettings.AbacusSyncServices.AbacusSyncService oService = new AbacusSatelliteServerSettings.AbacusSyncServices.AbacusSyncService();
                LogManagement.LogManager.Trace("GetDataCacheforSatelliteServer", LogManagement.TraceCategoryType.Error, "Setting timeout to unlimited");
                // A timeout of -1 means no limit. Because the call is synchronous on the UI
                // thread, the form stays frozen until the whole zip arrives.
                oService.Timeout = -1;
                //Read Main server details
                string strMainServer = AppSettings.GetAbacusServerAddress();
                int nMainServerPort = AppSettings.GetAbacusServerPort();

                //Build the URL        
                string strURL = "http://" + strMainServer;
                if (nMainServerPort != 0 && nMainServerPort != 80)
                {
                    strURL = strURL + ":" + nMainServerPort;
                }
                strURL = strURL + "/AbacusPCR/SyncServices/AbacusSyncServices.asmx";
                oService.Url = strURL;
                //call web servie
                byte[] arrZip = oService.GetDataForSatelliteServer(AppSettings.GetHostName());
                if ((arrZip != null) && (arrZip.Length > 0))
                {
                    LogManagement.LogManager.Trace("buttonVerifyDownload_Click", LogManagement.TraceCategoryType.Error, "Successfully downloaded cache length=" + arrZip.Length);
                    // The name is fixed, so each verify overwrites the zip left by the previous
                    // one in the temp folder.
                    string strFilename = Path.Combine(AbacusHelper.GetTempPath(), "verifydownload_file.zip");
                    System.IO.File.WriteAllBytes(strFilename, arrZip);
                    System.Windows.Forms.MessageBox.Show("Downloaded to " + strFilename);
                }
                else
                {
                    // An empty or null result is only logged, and the user sees no message.
                    LogManagement.LogManager.Trace("buttonVerifyDownload_Click", LogManagement.TraceCategoryType.Error, "faield downloaded cache 0 lengh");
                }
            }
            catch (Exception ex)
            {
                LogManagement.LogManager.Trace("buttonVerifyDownload_Click", ex);
                MessageBox.Show("Failed to download cache Error =" + ex.Message);
            }
        }
    }
}
