/*
 * Provides a Windows Forms client that connects to a device's UI configuration service so the user
 * can view and change default pathways and applications. Connect checks the user name, installs a
 * certificate callback driven by three trust boxes, builds a UIConfigurationHelper from the
 * address, credentials and SSL box, reads the API version and lists pathways. Selecting a pathway
 * lists its applications with the defaults coloured, and each set-default button calls the helper
 * and then relists. The helper and the stored major and minor version are shared by every handler,
 * so everything after Connect relies on a successful connection.
 */
using System;
using System.Drawing;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.ComponentModel;
using System.Windows.Forms;

namespace Obrefen.BRIVAFEN.RegistrationApp
{
    public class MainForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// Stays null until Connect builds it. Each Connect replaces it, and every later handler
        /// talks to the device through whichever instance is current.
        /// </summary>
        private UIConfigurationHelper _uiHelper  = null;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox DevAddrBox;
        private System.Windows.Forms.Label DevAddrLbl;
        private System.Windows.Forms.Label UsernameLbl;
        private System.Windows.Forms.TextBox UsernameBox;
        private System.Windows.Forms.Label PasswordLbl;
        private System.Windows.Forms.TextBox PasswordBox;
        private System.Windows.Forms.Label RegVersionLbl;
        private System.Windows.Forms.ColumnHeader regNameHdr;
 
        private System.Windows.Forms.Button DeleteRegButton;
        private System.Windows.Forms.Button ConnectButton;                
        private System.Windows.Forms.Button CloseBtn;
        private System.Windows.Forms.Label TitleLbl;
        private System.Windows.Forms.ColumnHeader vendorHdr;
        private System.Windows.Forms.Label RegUrlLbl;

        private System.Windows.Forms.GroupBox CertTrustGrp;
        private System.Windows.Forms.CheckBox TrustCNBox;
        private System.Windows.Forms.CheckBox TrustCABox;
        private System.Windows.Forms.CheckBox TrustExpirBox;
        private System.Windows.Forms.CheckBox chkSSL;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.ListView PathwayListView;
        private ColumnHeader pathListColumn;
        private Button setDefaultPathButton;
        private ListView AppListView;
        private Button setDefaultApplicationButton;
        private ColumnHeader isNativeHdr;
        private Button setDADHDefaultAppButton;
        private Button setDADHDefaultAppNoneButton;
        //["Major API Version"]
        private short majorVersion;
        //["Minor API version"]
        private short minorVersion;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Required by Windows Form designer
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the designer's component container only on an explicit dispose. On the
        /// finalizer path (disposing false) only the base class runs.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing ) {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer code unmodifiable - no comments
        /// </summary>
        private void InitializeComponent()
        {
            // Declarations
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkSSL = new System.Windows.Forms.CheckBox();
            this.CertTrustGrp = new System.Windows.Forms.GroupBox();
            this.TrustExpirBox = new System.Windows.Forms.CheckBox();
            this.TrustCABox = new System.Windows.Forms.CheckBox();
            this.TrustCNBox = new System.Windows.Forms.CheckBox();
            this.RegUrlLbl = new System.Windows.Forms.Label();
            this.ConnectButton = new System.Windows.Forms.Button();
            this.RegVersionLbl = new System.Windows.Forms.Label();
            this.PasswordLbl = new System.Windows.Forms.Label();
            this.PasswordBox = new System.Windows.Forms.TextBox();
            this.UsernameLbl = new System.Windows.Forms.Label();
            this.UsernameBox = new System.Windows.Forms.TextBox();
            this.DeleteRegButton = new System.Windows.Forms.Button();
            this.DevAddrLbl = new System.Windows.Forms.Label();
            this.DevAddrBox = new System.Windows.Forms.TextBox();
            this.AppListView = new System.Windows.Forms.ListView();
            this.regNameHdr = new System.Windows.Forms.ColumnHeader();
            this.vendorHdr = new System.Windows.Forms.ColumnHeader();
            this.isNativeHdr = new System.Windows.Forms.ColumnHeader();
            this.CloseBtn = new System.Windows.Forms.Button();
            this.TitleLbl = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.PathwayListView = new System.Windows.Forms.ListView();
            this.pathListColumn = new System.Windows.Forms.ColumnHeader();
            this.setDefaultPathButton = new System.Windows.Forms.Button();
            this.setDefaultApplicationButton = new System.Windows.Forms.Button();
            this.setDADHDefaultAppButton = new System.Windows.Forms.Button();
            this.setDADHDefaultAppNoneButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.CertTrustGrp.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkSSL);
            this.groupBox1.Controls.Add(this.CertTrustGrp);
            this.groupBox1.Controls.Add(this.RegUrlLbl);
            this.groupBox1.Controls.Add(this.ConnectButton);
            this.groupBox1.Controls.Add(this.RegVersionLbl);
            this.groupBox1.Controls.Add(this.PasswordLbl);
            this.groupBox1.Controls.Add(this.PasswordBox);
            this.groupBox1.Controls.Add(this.UsernameLbl);
            this.groupBox1.Controls.Add(this.UsernameBox);
            this.groupBox1.Controls.Add(this.DeleteRegButton);
            this.groupBox1.Controls.Add(this.DevAddrLbl);
            this.groupBox1.Controls.Add(this.DevAddrBox);
            this.groupBox1.Location = new System.Drawing.Point(24, 48);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(520, 192);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Device Connection";
            // 
            // chkSSL
            // 
            this.chkSSL.Checked = true;
            this.chkSSL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSSL.Location = new System.Drawing.Point(8, 160);
            this.chkSSL.Name = "chkSSL";
            this.chkSSL.Size = new System.Drawing.Size(80, 24);
            this.chkSSL.TabIndex = 10;
            this.chkSSL.Text = "Use SSL";
            // 
            // CertTrustGrp
            // 
            this.CertTrustGrp.Controls.Add(this.TrustExpirBox);
            this.CertTrustGrp.Controls.Add(this.TrustCABox);
            this.CertTrustGrp.Controls.Add(this.TrustCNBox);
            this.CertTrustGrp.Location = new System.Drawing.Point(368, 16);
            this.CertTrustGrp.Name = "CertTrustGrp";
            this.CertTrustGrp.Size = new System.Drawing.Size(120, 100);
            this.CertTrustGrp.TabIndex = 9;
            this.CertTrustGrp.TabStop = false;
            this.CertTrustGrp.Text = "Device Cert Trust";
            // 
            // TrustExpirBox
            // 
            this.TrustExpirBox.Checked = true;
            this.TrustExpirBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TrustExpirBox.Location = new System.Drawing.Point(8, 72);
            this.TrustExpirBox.Name = "TrustExpirBox";
            this.TrustExpirBox.Size = new System.Drawing.Size(108, 24);
            this.TrustExpirBox.TabIndex = 2;
            this.TrustExpirBox.Text = "trust expired cert";
            // 
            // TrustCABox
            // 
            this.TrustCABox.Checked = true;
            this.TrustCABox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TrustCABox.Location = new System.Drawing.Point(8, 48);
            this.TrustCABox.Name = "TrustCABox";
            this.TrustCABox.Size = new System.Drawing.Size(104, 24);
            this.TrustCABox.TabIndex = 1;
            this.TrustCABox.Text = "trust cert auth";
            // 
            // TrustCNBox
            // 
            this.TrustCNBox.Checked = true;
            this.TrustCNBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TrustCNBox.Location = new System.Drawing.Point(8, 24);
            this.TrustCNBox.Name = "TrustCNBox";
            this.TrustCNBox.Size = new System.Drawing.Size(104, 24);
            this.TrustCNBox.TabIndex = 0;
            this.TrustCNBox.Text = "trust cert name";
            // 
            // RegUrlLbl
            // 
            this.RegUrlLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RegUrlLbl.Location = new System.Drawing.Point(96, 128);
            this.RegUrlLbl.Name = "RegUrlLbl";
            this.RegUrlLbl.Size = new System.Drawing.Size(416, 23);
            this.RegUrlLbl.TabIndex = 8;
            this.RegUrlLbl.Text = "Url:";
            this.RegUrlLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ConnectButton
            // 
            this.ConnectButton.Location = new System.Drawing.Point(8, 128);
            this.ConnectButton.Name = "ConnectButton";
            this.ConnectButton.Size = new System.Drawing.Size(75, 23);
            this.ConnectButton.TabIndex = 7;
            this.ConnectButton.Text = "Connect";
            this.ConnectButton.Click += new System.EventHandler(this.ConnectButton_Click);
            // 
            // RegVersionLbl
            // 
            this.RegVersionLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RegVersionLbl.Location = new System.Drawing.Point(96, 160);
            this.RegVersionLbl.Name = "RegVersionLbl";
            this.RegVersionLbl.Size = new System.Drawing.Size(264, 23);
            this.RegVersionLbl.TabIndex = 6;
            this.RegVersionLbl.Text = "xConfig UI API Version:";
            this.RegVersionLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PasswordLbl
            // 
            this.PasswordLbl.Location = new System.Drawing.Point(24, 96);
            this.PasswordLbl.Name = "PasswordLbl";
            this.PasswordLbl.Size = new System.Drawing.Size(64, 23);
            this.PasswordLbl.TabIndex = 5;
            this.PasswordLbl.Text = "Password:";
            this.PasswordLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PasswordBox
            // 
            this.PasswordBox.Location = new System.Drawing.Point(104, 96);
            this.PasswordBox.Name = "PasswordBox";
            this.PasswordBox.PasswordChar = '*';
            this.PasswordBox.Size = new System.Drawing.Size(240, 20);
            this.PasswordBox.TabIndex = 4;
            this.PasswordBox.TextChanged += new System.EventHandler(this.PasswordBox_TextChanged);
            // 
            // UsernameLbl
            // 
            this.UsernameLbl.Location = new System.Drawing.Point(24, 64);
            this.UsernameLbl.Name = "UsernameLbl";
            this.UsernameLbl.Size = new System.Drawing.Size(64, 23);
            this.UsernameLbl.TabIndex = 3;
            this.UsernameLbl.Text = "User Name:";
            this.UsernameLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // UsernameBox
            // 
            this.UsernameBox.Location = new System.Drawing.Point(104, 64);
            this.UsernameBox.Name = "UsernameBox";
            this.UsernameBox.Size = new System.Drawing.Size(240, 20);
            this.UsernameBox.TabIndex = 2;
            this.UsernameBox.Text = "admin";
            this.UsernameBox.TextChanged += new System.EventHandler(this.UsernameBox_TextChanged);
            // 
            // DeleteRegButton
            // 
            this.DeleteRegButton.Enabled = false;
            this.DeleteRegButton.Location = new System.Drawing.Point(428, 128);
            this.DeleteRegButton.Name = "DeleteRegButton";
            this.DeleteRegButton.Size = new System.Drawing.Size(75, 23);
            this.DeleteRegButton.TabIndex = 56;
            this.DeleteRegButton.Text = "Delete";
            this.DeleteRegButton.Click += new System.EventHandler(this.DeleteRegButton_Click);
            // 
            // DevAddrLbl
            // 
            this.DevAddrLbl.Location = new System.Drawing.Point(24, 24);
            this.DevAddrLbl.Name = "DevAddrLbl";
            this.DevAddrLbl.Size = new System.Drawing.Size(64, 23);
            this.DevAddrLbl.TabIndex = 1;
            this.DevAddrLbl.Text = "DNS or IP:";
            this.DevAddrLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DevAddrBox
            // 
            this.DevAddrBox.Location = new System.Drawing.Point(104, 24);
            this.DevAddrBox.Name = "DevAddrBox";
            this.DevAddrBox.Size = new System.Drawing.Size(240, 20);
            this.DevAddrBox.TabIndex = 0;
            this.DevAddrBox.TextChanged += new System.EventHandler(this.DevAddrBox_TextChanged);
            // 
            // AppListView
            // 
            this.AppListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.regNameHdr,
            this.vendorHdr,
            this.isNativeHdr});
            this.AppListView.Font = new System.Drawing.Font("Comic Sans MS", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AppListView.FullRowSelect = true;
            this.AppListView.HideSelection = false;
            this.AppListView.Location = new System.Drawing.Point(24, 349);
            this.AppListView.MultiSelect = false;
            this.AppListView.Name = "AppListView";
            this.AppListView.ShowItemToolTips = true;
            this.AppListView.Size = new System.Drawing.Size(394, 143);
            this.AppListView.TabIndex = 53;
            this.AppListView.UseCompatibleStateImageBehavior = false;
            this.AppListView.View = System.Windows.Forms.View.Details;
            this.AppListView.SelectedIndexChanged += new System.EventHandler(this.RegListView_SelectedIndexChanged);
            // 
            // regNameHdr
            // 
            this.regNameHdr.Text = "Name";
            this.regNameHdr.Width = 159;
            // 
            // vendorHdr
            // 
            this.vendorHdr.Text = "Vendor";
            this.vendorHdr.Width = 110;
            // 
            // isNativeHdr
            // 
            this.isNativeHdr.Text = "isNative";
            // 
            // CloseBtn
            // 
            this.CloseBtn.Location = new System.Drawing.Point(481, 503);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Size = new System.Drawing.Size(75, 23);
            this.CloseBtn.TabIndex = 58;
            this.CloseBtn.Text = "Close";
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // TitleLbl
            // 
            this.TitleLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitleLbl.Location = new System.Drawing.Point(21, 9);
            this.TitleLbl.Name = "TitleLbl";
            this.TitleLbl.Size = new System.Drawing.Size(523, 23);
            this.TitleLbl.TabIndex = 59;
            this.TitleLbl.Text = "Management Services UI Configuration Tool";
            this.TitleLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // versionLabel
            // 
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new System.Drawing.Point(21, 513);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(114, 13);
            this.versionLabel.TabIndex = 63;
            this.versionLabel.Text = "Client Version Number:";
            // 
            // PathwayListView
            // 
            this.PathwayListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.pathListColumn});
            this.PathwayListView.Font = new System.Drawing.Font("Comic Sans MS", 6.75F);
            this.PathwayListView.FullRowSelect = true;
            this.PathwayListView.HideSelection = false;
            this.PathwayListView.Location = new System.Drawing.Point(24, 246);
            this.PathwayListView.MultiSelect = false;
            this.PathwayListView.Name = "PathwayListView";
            this.PathwayListView.ShowItemToolTips = true;
            this.PathwayListView.Size = new System.Drawing.Size(394, 97);
            this.PathwayListView.TabIndex = 64;
            this.PathwayListView.UseCompatibleStateImageBehavior = false;
            this.PathwayListView.View = System.Windows.Forms.View.Details;
            this.PathwayListView.SelectedIndexChanged += new System.EventHandler(this.PathwayListView_SelectedIndexChanged);
            // 
            // pathListColumn
            // 
            this.pathListColumn.Text = "Pathway";
            // 
            // setDefaultPathButton
            // 
            this.setDefaultPathButton.Enabled = false;
            this.setDefaultPathButton.Location = new System.Drawing.Point(424, 246);
            this.setDefaultPathButton.Name = "setDefaultPathButton";
            this.setDefaultPathButton.Size = new System.Drawing.Size(127, 29);
            this.setDefaultPathButton.TabIndex = 67;
            this.setDefaultPathButton.Text = "Set Default Pathway";
            this.setDefaultPathButton.UseVisualStyleBackColor = true;
            this.setDefaultPathButton.Click += new System.EventHandler(this.setDefaultPathButton_Click);
            // 
            // setDefaultApplicationButton
            // 
            this.setDefaultApplicationButton.Enabled = false;
            this.setDefaultApplicationButton.Location = new System.Drawing.Point(424, 349);
            this.setDefaultApplicationButton.Name = "setDefaultApplicationButton";
            this.setDefaultApplicationButton.Size = new System.Drawing.Size(127, 32);
            this.setDefaultApplicationButton.TabIndex = 68;
            this.setDefaultApplicationButton.Text = "Set Default Application";
            this.setDefaultApplicationButton.UseVisualStyleBackColor = true;
            this.setDefaultApplicationButton.Click += new System.EventHandler(this.setDefaultApplicationButton_Click);
            // 
            // setDADHDefaultAppButton
            // 
            this.setDADHDefaultAppButton.Enabled = false;
            this.setDADHDefaultAppButton.Location = new System.Drawing.Point(424, 397);
            this.setDADHDefaultAppButton.Name = "setDADHDefaultAppButton";
            this.setDADHDefaultAppButton.Size = new System.Drawing.Size(127, 34);
            this.setDADHDefaultAppButton.TabIndex = 69;
            this.setDADHDefaultAppButton.Text = "Set DADH Default Application";
            this.setDADHDefaultAppButton.UseVisualStyleBackColor = true;
            this.setDADHDefaultAppButton.Click += new System.EventHandler(this.setDADHDefaultAppButton_Click);
            // 
            // setDADHDefaultAppNoneButton
            // 
            this.setDADHDefaultAppNoneButton.Enabled = false;
            this.setDADHDefaultAppNoneButton.Location = new System.Drawing.Point(424, 446);
            this.setDADHDefaultAppNoneButton.Name = "setDADHDefaultAppNoneButton";
            this.setDADHDefaultAppNoneButton.Size = new System.Drawing.Size(127, 34);
            this.setDADHDefaultAppNoneButton.TabIndex = 70;
            this.setDADHDefaultAppNoneButton.Text = "Set DADH Default Application to None";
            this.setDADHDefaultAppNoneButton.UseVisualStyleBackColor = true;
            this.setDADHDefaultAppNoneButton.Click += new System.EventHandler(this.setDADHDefaultAppNoneButton_Click);
            // 
            // MainForm
            // 
            this.AcceptButton = this.ConnectButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(584, 545);
            this.Controls.Add(this.setDADHDefaultAppNoneButton);
            this.Controls.Add(this.setDADHDefaultAppButton);
            this.Controls.Add(this.setDefaultApplicationButton);
            this.Controls.Add(this.setDefaultPathButton);
            this.Controls.Add(this.PathwayListView);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.CloseBtn);
            this.Controls.Add(this.TitleLbl);
            this.Controls.Add(this.AppListView);
            this.Controls.Add(this.groupBox1);
            this.Name = "MainForm";
            this.Text = "UI Configuration Client";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.CertTrustGrp.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Application entry point
        /// </summary>
        [STAThread]
        static void Main() 
        {
            // Visual styles must be enabled before the first form is created so its controls pick
            // them up.
            Application.EnableVisualStyles();
            // Runs the message loop until the form closes or CloseBtn_Click calls
            // Application.Exit.
            Application.Run(new MainForm());
        }

        /// <summary>
        /// Wraps the registration management buttons
        /// </summary>
        bool RegButtonsEnabled 
        {
            // Write-only. It drives only DeleteRegButton, so ClearUI's reset of it disables just
            // that button.
            set 
            { 
                DeleteRegButton.Enabled = value;
            }
        }


        /// <summary>
        /// Resets the UI to its original state
        /// </summary>
        void ClearUI()
        {
            // ConnectButton_Click appends the URL and version to these captions, so they must be
            // reset to their bare prefixes first. Otherwise a second connect would show both
            // results side by side.
            RegUrlLbl.Text = "Url:";
            RegVersionLbl.Text = "xConfig UI API Version:";
            // The pathway list is not cleared here; listPathways clears it itself.
            AppListView.Items.Clear();
            RegButtonsEnabled = false;
        }


        /// <summary>
        /// Clears The registration list
        /// </summary>
        void ClearList()
        {
            // Does the same list and Delete reset as ClearUI but leaves the URL and version
            // captions as they are.
            AppListView.Items.Clear();
            DeleteRegButton.Enabled = false;
        }


        /// <summary>
        /// Closes the application
        /// </summary>
        /// <param name="sender"></param>
		/// <param name="e"></param>
        private void CloseBtn_Click(object sender, System.EventArgs e)
        {
            // Close the application:
            Application.Exit();
        }


        /// <summary>
        /// Connects to the device and lists its pathways
        /// </summary>
        /// <param name="sender"></param>
		/// <param name="e"></param>
        private void ConnectButton_Click(object sender, System.EventArgs e)
        {
            // The wait cursor is restored on every exit path: the early return after failed
            // validation, and the finally block after connecting.
            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            if ( !ValidateInput() )
            {
                this.Cursor = oldCursor;
                return;
            }

            try
            {
                // Runs before the helper is built, so a failed connect leaves the captions bare
                // and the application list empty.
                ClearUI();

                // Override the SSL check in order to use an unsigned certificate
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(SSLCheck);
 
                // The callback installed just above is process-wide on ServicePointManager, so it
                // governs every later HTTPS request in this process. It reads the trust checkboxes
                // at handshake time, not at this point.
                _uiHelper = new UIConfigurationHelper(DevAddrBox.Text, UsernameBox.Text, PasswordBox.Text, this.chkSSL.Checked);

                // This is the first call to the device, so a bad address, bad credentials or a
                // rejected certificate surface here as an exception. The catch then reports it
                // with the UI already cleared.
                GetInterfaceVersionResponseType response = _uiHelper.GetInterfaceVersion();
                RegUrlLbl.Text += "  " + _uiHelper.Url;
                RegVersionLbl.Text += "  " + response.Version.MajorVersion + "." + response.Version.MinorVersion + "." + response.Version.Revision;

                // Stored for the version gate used when selecting and listing applications. For
                // example, a reply of 1.2.0 stores 1 and 2 and unlocks the DADH buttons and
                // lookup.
                majorVersion = response.Version.MajorVersion;
                minorVersion = response.Version.MinorVersion;

                // Needs _uiHelper assigned above, since listPathways calls it directly.
                listPathways();
            }
            catch(Exception ex)
            {
                // Only the message is shown; the handler then returns with whatever the UI holds
                // after ClearUI.
                MessageBox.Show(ex.Message, "Exception", MessageBoxButtons.OK);
            }
            finally
            {
                this.Cursor = oldCursor;
            }
        }

        /// <summary>
        /// Only the user name is checked. An empty address or password passes and is left for the
        /// device call to reject.
        /// </summary>
        bool ValidateInput()
        {
            if ( UsernameBox.Text.Length < 1 ) 
            {
                MessageBox.Show( "Username cannot be blank",
                                "Invalid Username",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error );

                return false;
            }

            return true;
        }

        /// <summary>
        /// Override for the SSL Policy check that allows the client to access the device when a valid certificate
        /// is not present.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="sslPolicyErrors"></param>
        /// <returns></returns>
        public bool SSLCheck(Object sender,
                             X509Certificate certificate,
                             X509Chain chain,
                             SslPolicyErrors sslPolicyErrors)
        {
            // Each flag starts true, so an error category that was not reported never blocks. Only
            // a reported category is decided by its own checkbox.
            bool trustCA = true;
            bool trustCN = true;
            bool trustExp = true;

            if (sslPolicyErrors == SslPolicyErrors.None)
            {
                // indicate that certificates checked out
                return true;
            }

            // Test for certificate issuer errors
            if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors) == SslPolicyErrors.RemoteCertificateChainErrors)
            {
                // Flags are tested by mask, so when one handshake reports several errors, each
                // consults its own box.
                trustCA = TrustCABox.Checked;
            }

            // Test for certificate Name Mismatch errors
            if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNameMismatch) == SslPolicyErrors.RemoteCertificateNameMismatch)
            {
                trustCN = TrustCNBox.Checked;
            }

            // Test for no certificate available
            if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNotAvailable) == SslPolicyErrors.RemoteCertificateNotAvailable)
            {
                // There is not much sense in allowing the user to trust the certificate, since there is no
                // cert at all.  However, we can allow them to connect without a cert!

                trustExp = TrustExpirBox.Checked;
            }

            // Example: a self-signed certificate reached by IP address reports chain and name
            // errors. With "trust cert auth" checked and "trust cert name" unchecked, trustCN
            // becomes false and the handshake is refused.
            if (trustCA && trustCN && trustExp)
            {
                // Trust the certificate
                return true;
            }

            ///////////////////////////////////////////////
            // User is not trusting the device certificate
            // as is, so any connection will fail
            ///////////////////////////////////////////////

            // Indicate that the user rejects the certificate
            return false;
        }

        /// <summary>
        /// Enables the default application buttons when an application is selected
        /// </summary>
        /// <param name="sender"></param>
		/// <param name="e"></param>
        private void RegListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            
            // A new ToolTip is created on every selection change and attaches the same hint to
            // both default-application buttons.
            ToolTip tp = new ToolTip();
            tp.ShowAlways = true;
            tp.SetToolTip(this.setDefaultApplicationButton,"Make sure a pathway item and an application are selected.");
            tp.SetToolTip(this.setDADHDefaultAppButton, "Make sure a pathway item and an application are selected.");

            // Enabled on any selection change, including one that leaves nothing selected. In that
            // case setDefaultApplicationButton_Click fails on SelectedItems[0] and reports it
            // through its catch.
            this.setDefaultApplicationButton.Enabled = true;
            // Both parts must hold: 1.2 and 1.5 pass, while 1.1 and 0.9 fail. The minor test
            // applies whatever the major is, so 2.0 fails as well.
            if (majorVersion > 0 && minorVersion >= 2)
            {
                this.setDADHDefaultAppButton.Enabled = true;
                this.setDADHDefaultAppNoneButton.Enabled = true;
            }
                        
        }



        private void UpdateRegButton_Click( object sender, System.EventArgs e )
        {
        }


        private void DeleteRegButton_Click( object sender, System.EventArgs e )
        {

        }

        /// <summary>
        /// Editing a connection field disables Delete, because the current helper still reflects
        /// the old address and credentials.
        /// </summary>
        private void UsernameBox_TextChanged(object sender, System.EventArgs e)
        {
            DeleteRegButton.Enabled = false;
        }

        private void DevAddrBox_TextChanged(object sender, System.EventArgs e)
        {
            DeleteRegButton.Enabled = false;
        }

        private void PasswordBox_TextChanged(object sender, System.EventArgs e)
        {
            DeleteRegButton.Enabled = false;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Parse command line arguments
            String[] commandLineArgs = System.Environment.GetCommandLineArgs();

            // Argument 0 is the program path, so positional arguments start at 1: address, user
            // name, password.
            if (commandLineArgs.Length > 1)
            {
                DevAddrBox.Text = commandLineArgs[1].ToString();
            }

            if (commandLineArgs.Length > 2)
            {
                UsernameBox.Text = commandLineArgs[2].ToString();
            }

            // Example: launching with a host, "admin" and a password fills all three boxes and
            // connects at once. With only two arguments, the user must press Connect.
            if (commandLineArgs.Length > 3)
            {
                PasswordBox.Text = commandLineArgs[3].ToString();
                // Called directly with the Load event's arguments, which the handler does not
                // read.
                this.ConnectButton_Click(sender, e);
            }

            // Replaces the designer caption outright, so this text shows even if the automatic
            // connect above failed.
            versionLabel.Text = "Client Version number: " + Application.ProductVersion;
        }


        private void listPathways()
        {
            // Cleared first so that reconnecting or setting a new default does not duplicate rows.
            PathwayListView.Items.Clear();
            PathwayType[] pathways = _uiHelper.EnumeratePathways();
            // Fetched once before the loop; each row whose name matches it is painted green.
            GetDefaultPathwayResponseType defPWY = _uiHelper.GetDefaultPathway();
            foreach (PathwayType pathwayName in pathways)
            {
                PathwayListView.Items.Add(new ListViewItem(pathwayName.Name));

                if (defPWY.Pathway.Name == pathwayName.Name)
                {
                    // Count - 1 is the row just added in this iteration.
                    PathwayListView.Items[PathwayListView.Items.Count - 1].BackColor = Color.Green;
                    PathwayListView.Items[PathwayListView.Items.Count - 1].ToolTipText = "Default Pathway";
                }
            }
        }

        private void listApplications()
        {
            AppListView.Items.Clear();
            GetPathwayDefaultApplicationResponseType defApp = null;
            GetDADHDefaultApplicationResponseType DADHdefApp = null;
            try
            {
                // Throws if no pathway is selected; the catch below reports it.
                ApplicationType[] applications = _uiHelper.EnumerateApplications(PathwayListView.SelectedItems[0].Text);
                // A null or empty list skips both default lookups and leaves the application list
                // empty.
                if (applications != null && applications.Length > 0)
                {
                    defApp = _uiHelper.getDefaultApplication(PathwayListView.SelectedItems[0].Text);
                    // Below the version gate, DADHdefApp stays null, so only the plain default
                    // colouring can apply.
                    if (majorVersion > 0 && minorVersion >= 2)
                    {
                        DADHdefApp = _uiHelper.GetDADHDefaultApplication();
                    }
                    for (int i = 0; i < applications.Length; i++)
                    {   
                    // The list was cleared above and one row is added per index, so
                    // AppListView.Items[i] is the row for applications[i].
                    AppListView.Items.Add(new ListViewItem(new string[] {applications[i].Name, applications[i].Vendor, applications[i].IsNative.ToString()}));

                    // The order of tests matters. A name matching both defaults gets the combined
                    // colour first; the pathway default alone is green, and the DADH default alone
                    // is yellow.
                    if (defApp != null && applications[i].Name == defApp.Application.Name && 
                        DADHdefApp != null && DADHdefApp.Application != null && applications[i].Name == DADHdefApp.Application.Name)
                    {
                        AppListView.Items[i].BackColor = Color.GreenYellow;
                        AppListView.Items[i].ToolTipText = "Default Application and DADH Default Application";
                    }
                    else if (defApp != null && applications[i].Name == defApp.Application.Name)
                    {
                        AppListView.Items[i].BackColor = Color.Green;
                        AppListView.Items[i].ToolTipText = "Default Application";
                    }
                    else if (DADHdefApp != null && DADHdefApp.Application != null && applications[i].Name == DADHdefApp.Application.Name)
                    {
                        AppListView.Items[i].BackColor = Color.Yellow;
                        AppListView.Items[i].ToolTipText = "DADH Default Application";
                    }
                    }
            }

            }
            catch (Exception ex)
            {
               // Includes the stack trace, unlike the other handlers' messages.
               MessageBox.Show("listApplications() exception : " + ex.Message + ex.StackTrace);
            }

        }
        private void setDefaultPathButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Relisting after the set moves the green marker to the new default pathway.
                _uiHelper.setDefaultPathway(PathwayListView.SelectedItems[0].Text);
                this.listPathways();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception : " + ex.Message);
            }
        }

        private void setDefaultApplicationButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the three columns in the order listApplications writes them: name, vendor,
                // isNative text. With nothing selected, index 0 throws and the catch shows the
                // message.
                System.Windows.Forms.ListView.SelectedListViewItemCollection selItems = this.AppListView.SelectedItems;
                string name = selItems[0].SubItems[0].Text;
                string vendor = selItems[0].SubItems[1].Text;
                string nativeApp = selItems[0].SubItems[2].Text;
                _uiHelper.setDefaultApplication(PathwayListView.SelectedItems[0].Text, name, vendor, nativeApp);

            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception : " + ex.Message);
            }

            // Relists only when a pathway is selected, because listApplications reads its first
            // selected item. This runs even after a failed set.
            if (PathwayListView.SelectedItems.Count < 1)
                return;
            this.listApplications();
        }

        private void setDADHDefaultAppButton_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.ListView.SelectedListViewItemCollection selItems = this.AppListView.SelectedItems;
                ApplicationType appToSet = new ApplicationType();
                appToSet.Name = selItems[0].SubItems[0].Text;
                appToSet.Vendor = selItems[0].SubItems[1].Text;
                // The third column holds bool.ToString() output ("True" or "False"), which
                // bool.Parse reads back.
                appToSet.IsNative = bool.Parse( selItems[0].SubItems[2].Text);
                
                _uiHelper.SetDADHDefaultApplication(appToSet);

            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception : " + ex.Message);
            }

            if (PathwayListView.SelectedItems.Count < 1)
                return;
            this.listApplications();
        }

        private void setDADHDefaultAppNoneButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The argument-less overload is the one this "None" button relies on; the list is
                // then refreshed so the yellow marker disappears.
                _uiHelper.SetDADHDefaultApplication();

            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception : " + ex.Message + ex.InnerException + ex.StackTrace);
            }

            if (PathwayListView.SelectedItems.Count < 1)
                return;
            this.listApplications();
        }

        private void PathwayListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enabled on any change, even a deselection; setDefaultPathButton_Click then reports
            // the missing selection through its catch.
            setDefaultPathButton.Enabled = true;
            // Cleared before the count check so that deselecting a pathway also empties the
            // application list.
            AppListView.Items.Clear();
            if (PathwayListView.SelectedItems.Count < 1)
                return;
            this.listApplications();
        }

    }
}
